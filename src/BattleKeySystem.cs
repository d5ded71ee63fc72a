using Entitas;
using UnityEngine;
using BrataRen.RaidNation;
using BrataRen.RaidNation.Services;

public class BattleKeySystem : IInitializeSystem, IExecuteSystem
{
    private PlayerContext context;

    private PlayerEntity keyTimeEntity;

    public BattleKeySystem(Contexts contexts)
    {
        context = contexts.player;
    }

    public void Initialize()
    {
        keyTimeEntity = context.battleKeyTimeEntity;
    }

    public void Execute()
    {
        var currentTime = keyTimeEntity.battleKeyTime.time;
        var oldTime = currentTime;
        currentTime += GameServices.Time.UnscaledDeltaTime;
        // Whole key periods are granted at once, for example 125 s with a 60 s period gives 2
        // keys; the timer then restarts at zero.
        if (currentTime > Constants.Game.BATTLE_KEY_TIME)
        {
            var numOfKeys = (int)(currentTime / Constants.Game.BATTLE_KEY_TIME);
            GameServices.Wallet.AddCurrency("auto_battle_token", numOfKeys * Constants.Game.BATTLE_KEY_MULTIPLIER);
            currentTime = 0;
        }

        // The time is written straight to the component on every frame without raising an event.
        keyTimeEntity.battleKeyTime.time = currentTime;

        // The replace event fires only when the whole second changes (a second passes or the timer
        // restarts), which keeps listeners from updating every frame.
        if (Mathf.FloorToInt(currentTime) != Mathf.FloorToInt(oldTime))
            keyTimeEntity.ReplaceBattleKeyTime(currentTime);
    }
}
