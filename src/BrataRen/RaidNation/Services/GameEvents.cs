/*
 * Provides a minimal named-event mechanism and a static table of the game's events. A GameEvent
 * keeps an ordered list of callbacks. Dispatch calls each callback with the event name and an
 * optional dictionary payload. Publishers such as the summon and upgrade systems call Dispatch on
 * the shared static instances, and listeners subscribe to those instances. All calls run
 * synchronously on the caller's thread; the list has no locking.
 */
using System;
using System.Collections.Generic;

namespace BrataRen.RaidNation.Services
{
    /// <summary>
    /// One named game event. Listeners get the event name and the payload, which may be null.
    /// </summary>
    public class GameEvent
    {
        /// <summary>
        /// The name is passed to every listener, so one callback can serve several events and tell
        /// them apart.
        /// </summary>
        private readonly string name;
        /// <summary>
        /// A plain list: adding the same delegate twice makes it run twice per dispatch.
        /// </summary>
        private readonly List<Action<string, Dictionary<string, object>>> listeners = new List<Action<string, Dictionary<string, object>>>();

        public GameEvent(string name)
        {
            this.name = name;
        }

        public void Dispatch()
        {
            // With no payload, listeners receive null and must check for it before reading keys.
            Dispatch(null);
        }

        /// <summary>
        /// Calls the listeners present when the dispatch starts, in the order they were added.
        /// </summary>
        public void Dispatch(Dictionary<string, object> payload)
        {
            // The copy taken here lets listeners add or remove listeners, even themselves, during
            // a dispatch. Those changes apply from the next dispatch on. An exception from one
            // listener stops the rest and reaches the caller.
            foreach (var listener in listeners.ToArray())
            {
                listener(name, payload);
            }
        }

        public void AddListener(Action<string, Dictionary<string, object>> listener)
        {
            // Adding performs no duplicate check.
            listeners.Add(listener);
        }

        public void RemoveListener(Action<string, Dictionary<string, object>> listener)
        {
            // List.Remove drops only the first matching delegate, so one added twice needs two
            // removals. Removing a listener that was never added does nothing.
            listeners.Remove(listener);
        }
    }

    /// <summary>
    /// The game's events, mostly listened to by the TutorialManager.
    /// </summary>
    public static class GameEvents
    {
        /// <summary>
        /// Each event's name string equals its field name. Payload keys are set by each dispatcher,
        /// for example "unitUid" and "unit_id" for OnSummoned and "unitUid" for OnUnitUpgraded.
        /// </summary>
        public static readonly GameEvent OnGameStarted = new GameEvent("OnGameStarted");
        public static readonly GameEvent OnUsernameEntered = new GameEvent("OnUsernameEntered");
        public static readonly GameEvent OnWin = new GameEvent("OnWin");
        public static readonly GameEvent OnSummonerPopupOpened = new GameEvent("OnSummonerPopupOpened");
        public static readonly GameEvent OnSummonerPopupClosed = new GameEvent("OnSummonerPopupClosed");
        public static readonly GameEvent OnSummoned = new GameEvent("OnSummoned");
        public static readonly GameEvent OnWalletChanged = new GameEvent("OnWalletChanged");
        public static readonly GameEvent OnCampLoaded = new GameEvent("OnCampLoaded");
        public static readonly GameEvent OnBarracksOpened = new GameEvent("OnBarracksOpened");
        public static readonly GameEvent OnBarracksClosed = new GameEvent("OnBarracksClosed");
        public static readonly GameEvent OnDragComplete = new GameEvent("OnDragComplete");
        public static readonly GameEvent OnSwipedToBattle = new GameEvent("OnSwipedToBattle");
        public static readonly GameEvent OnChestUnlocked = new GameEvent("OnChestUnlocked");
        public static readonly GameEvent OnBuildingTileSelected = new GameEvent("OnBuildingTileSelected");
        public static readonly GameEvent OnBuildingPurchased = new GameEvent("OnBuildingPurchased");
        public static readonly GameEvent OnBuildingSelected = new GameEvent("OnBuildingSelected");
        public static readonly GameEvent OnBuildingUpgraded = new GameEvent("OnBuildingUpgraded");
        public static readonly GameEvent OnUnitSelected = new GameEvent("OnUnitSelected");
        public static readonly GameEvent OnUnitUpgraded = new GameEvent("OnUnitUpgraded");
        public static readonly GameEvent OnUnitInfoPopupClosed = new GameEvent("OnUnitInfoPopupClosed");
        public static readonly GameEvent OnItemPopupOpened = new GameEvent("OnItemPopupOpened");
        public static readonly GameEvent OnItemSlotSelected = new GameEvent("OnItemSlotSelected");
        public static readonly GameEvent OnItemSelected = new GameEvent("OnItemSelected");
        public static readonly GameEvent OnItemEquipped = new GameEvent("OnItemEquipped");
        public static readonly GameEvent OnItemUpgradePopupOpened = new GameEvent("OnItemUpgradePopupOpened");
        public static readonly GameEvent OnItemToUpgradeSelected = new GameEvent("OnItemToUpgradeSelected");
        public static readonly GameEvent OnItemUpgraded = new GameEvent("OnItemUpgraded");
    }
}
