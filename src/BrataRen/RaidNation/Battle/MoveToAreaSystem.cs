/*
 * Animates the trip between camp and battle area each frame while a MoveToArea entity exists. The
 * camera x and every cloud move linearly over a time that grows with distance. When the timer
 * reaches that time, a trip to battle gets its session, its start countdown and the fight popup.
 * The move entities are then destroyed, and the camera and clouds snap to their end positions.
 * Clouds flagged as up move faster when a speed entity exists.
 */
using UnityEngine;
using Entitas;
using BrataRen.RaidNation.Services;
using BrataRen.MenuSystem;

namespace BrataRen.RaidNation.Battle
{
    public class MoveToAreaSystem : IInitializeSystem, IExecuteSystem
    {
        GameContext gameContext;

        IGroup<GameEntity> moveToAreaGroup;
        IGroup<GameEntity> cloudGroup;

        public MoveToAreaSystem(Contexts contexts)
        {
            this.gameContext = contexts.game;
        }

        public void Initialize()
        {
            moveToAreaGroup = gameContext.GetGroup(GameMatcher.MoveToArea);
            cloudGroup = gameContext.GetGroup(GameMatcher.Cloud);
        }

        public void Execute()
        {
            if (moveToAreaGroup.count > 0)
            {
                GameEntity moveToAreaEntity = gameContext.moveToAreaEntity;
                GameEntity camera = gameContext.cameraEntity;

                Vector2 from, to;
                Vector2 cloudFrom;
                Vector2 cloudTo;
                float moveRate = 0.7f;
                if (moveToAreaEntity.moveToArea.isFight)
                {
                    // Movement runs from the to value toward the from value, so a fight trip pans
                    // from camp to battle and moves clouds from the camp position to the fight
                    // position.
                    from = Constants.Game.BATTLE_AREA_ORIGIN;
                    to = Constants.Game.CAMP_AREA_ORIGIN;
                    cloudFrom = Constants.Game.CLOUD_FIGHT_POS;
                    cloudTo = Constants.Game.CLOUD_CAMP_POS;
                }
                else
                {
                    to = Constants.Game.BATTLE_AREA_ORIGIN;
                    // Back to camp, the pan ends at the camp camera spot.
                    from = new Vector3(0, 0, -10);
                    cloudFrom = Constants.Game.CLOUD_CAMP_POS;
                    cloudTo = Constants.Game.CLOUD_FIGHT_POS;
                    // A smaller rate makes the way back to camp shorter than the trip to battle at
                    // the same distance.
                    moveRate = 0.1f;

                    // This runs on every frame of the camp trip, so a chest keeps being flagged
                    // until it reports dropped.
                    GameEntity[] chestEntities = gameContext.GetEntities(GameMatcher.Chest);
                    foreach(GameEntity entity in chestEntities)
                    {
                        if (!entity.chest.isDropped)
                        {
                            // Chests not yet dropped are dropped on the way back to camp.
                            entity.isDropChest = true;
                        }
                    }
                }

                // Duration scales with distance. Example: a 100-unit gap takes 70 s to battle or
                // 10 s back to camp.
                float duration = (from - to).magnitude * moveRate;
                // A zero distance gives a zero duration, which ends the trip at once here and
                // avoids dividing by zero below.
                if (moveToAreaEntity.moveToArea.timer >= duration)
                {
                    GameEntity loadEntity = gameContext.loadBattleEntity;
                    if (moveToAreaEntity.moveToArea.isFight)
                    {
                        // The loaded battle entity must exist here, because the session and
                        // countdown are added to it.
                        loadEntity.AddBattleSession(new BattleSessionData());
                        loadEntity.AddBattleStartCountdown(3.5f);

                        Main.Instance.menuManager.Close<FightLoadingPopup>();
                        Main.Instance.menuManager.Present<FightPopup>();
                    }

                    //Destroy moveToAreaSpeed
                    if (gameContext.hasMoveToAreaSpeed)
                    {
                        gameContext.moveToAreaSpeedEntity.Destroy();
                    }
                    moveToAreaEntity.Destroy();

                    // Snaps to the end point, since the last interpolated frame may stop short of
                    // it.
                    camera.ReplacePosition(new Vector3(from.x, 0, -10));

                    foreach(GameEntity cloud in cloudGroup)
                    {
                        cloud.ReplacePosition(cloudFrom);
                    }
                }
                else
                {
                    // At timer zero this is the to position and at duration it is the from
                    // position. The timer advances after it is used, with scaled game time, so the
                    // first frame shows the start.
                    Vector2 pos = (from - to) / duration * moveToAreaEntity.moveToArea.timer + to;
                    moveToAreaEntity.moveToArea.timer += GameServices.Time.DeltaTime;

                    camera.ReplacePosition(new Vector3(pos.x, 0, -10));

                    foreach(GameEntity cloud in cloudGroup)
                    {
                        float cloudDuration = duration;
                        if (cloud.cloud.isUp && gameContext.hasMoveToAreaSpeed)
                        {
                            float speed = gameContext.moveToAreaSpeedEntity.moveToAreaSpeed.speed;

                            // Speed is clamped between 1 and 3 and divides the cloud duration.
                            // Example: a 30-second trip with speed 5 is clamped to 3, so up clouds
                            // use 10 seconds.
                            speed = Mathf.Max(1, speed);
                            speed = Mathf.Min(3, speed);

                            //if 3 times is enough for cloud to pass through don't use it for ascend
                            cloudDuration *= 1 / (speed); 
                        }
                        // Same formula as the camera, but a shorter cloud duration moves the cloud
                        // along its path faster.
                        Vector2 cloudPos = (cloudFrom - cloudTo) / cloudDuration * moveToAreaEntity.moveToArea.timer + cloudTo;
                        cloud.ReplacePosition(cloudPos);
                    }
                }
            }
        }
    }
}
