/*
 * On each appearance, fills the opponent's name from the loaded battle's match data and refreshes
 * the speed-up button's display.
 */
using TMPro;
using UnityEngine;

namespace BrataRen.MenuSystem
{
    /// <summary>
    /// The battle HUD: the opponent's name and the speed-up button.
    /// </summary>
    public class FightPopup : Menu
    {
        [SerializeField] private TextMeshProUGUI opponentNameText;
        [SerializeField] private UISpeedUpButton speedUpButton;

        protected override void OnBeforeAppear()
        {
            base.OnBeforeAppear();
            GameContext gameContext = Contexts.sharedInstance.game;
            // Without a loaded battle the name is blanked, so an earlier opponent's name is not
            // left showing.
            opponentNameText.text = gameContext.hasLoadBattle ? gameContext.loadBattle.data.opponentName : "";
            speedUpButton.UpdateUI();
        }
    }
}
