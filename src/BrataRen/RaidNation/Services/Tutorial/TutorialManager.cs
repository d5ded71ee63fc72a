/*
 * Drives the tutorial by listening to game events and advancing or starting tutorial groups
 * through the injected tutorial service. The constructor subscribes every handler to GameEvents
 * and to the "step_changed" dispatcher event, and the finalizer removes the same subscriptions.
 * Most handlers call TriggerNextStepIfCurrentStepIs, so a step moves forward only when the player
 * does the matching action while that exact step is current. OnCampLoaded starts at most one new
 * group, in a fixed priority order, based on wallet balances and entity state. Public query
 * methods let other code ask whether an action is allowed, or changed, while a given step or group
 * is active.
 */
using BrataRen.Framework.Core.EventSystem;
using BrataRen.Framework.Services.Tutorial;
using BrataRen.MenuSystem;
using BrataRen.Prototype;
using BrataRen.RaidNation.Services.Backend;
using System;
using System.Collections.Generic;
using UI.Menus;

namespace BrataRen.RaidNation.Services.Tutorial
{
	public class TutorialManager
	{
		private ITutorialService tutorialService;
		/// <summary>
		/// Used only by OnCampLoaded to check whether the player can afford the first summon, a
		/// farm tile, a farm upgrade or a unit upgrade.
		/// </summary>
		private WalletService wallet;

		/// <summary>
		/// Subscribes all handlers at once, so the manager reacts to events as soon as it is built.
		/// Both services must be set before any event fires, because the handlers call them
		/// directly.
		/// </summary>
		public TutorialManager( ITutorialService tutorialService, WalletService wallet )
		{
			this.tutorialService = tutorialService;
			this.wallet = wallet;

			GameEvents.OnGameStarted.AddListener( OnGameStarted );
			GameEvents.OnUsernameEntered.AddListener( OnUsernameEntered );
			GameEvents.OnWin.AddListener( OnWin );
			GameEvents.OnSummonerPopupClosed.AddListener( OnSummonerPopupClosed );
			GameEvents.OnWalletChanged.AddListener( OnWalletChanged );
			GameEvents.OnCampLoaded.AddListener( OnCampLoaded );
			GameEvents.OnBarracksOpened.AddListener( OnBarracksOpened );
			GameEvents.OnBarracksClosed.AddListener( OnBarracksClosed );
			GameEvents.OnDragComplete.AddListener( OnDragComplete );
			GameEvents.OnSwipedToBattle.AddListener( OnSwipedToBattle );
			GameEvents.OnChestUnlocked.AddListener( OnChestUnlocked );
			GameEvents.OnSummonerPopupOpened.AddListener( OnSummonPopupOpened );
			GameEvents.OnSummoned.AddListener( OnSummoned );
			GameEvents.OnBuildingTileSelected.AddListener( OnBuildingTileSelected );
			GameEvents.OnBuildingPurchased.AddListener( OnBuildingPurchased );
			GameEvents.OnBuildingSelected.AddListener( OnBuildingSelected );
			GameEvents.OnBuildingUpgraded.AddListener( OnBuildingUpgraded );
			GameEvents.OnUnitSelected.AddListener( OnUnitSelected );
			GameEvents.OnUnitUpgraded.AddListener( OnUnitUpgraded );
			GameEvents.OnItemPopupOpened.AddListener( OnItemPopupOpened );
			GameEvents.OnItemSlotSelected.AddListener( OnItemSlotSelected );
			GameEvents.OnItemSelected.AddListener( OnItemSelected );
			GameEvents.OnItemEquipped.AddListener( OnItemEquipped );
			GameEvents.OnItemUpgradePopupOpened.AddListener( OnItemUpgradePopupOpened );
			GameEvents.OnItemToUpgradeSelected.AddListener( OnItemToUpgradeSelected );
			GameEvents.OnItemUpgraded.AddListener( OnItemUpgraded );
			GameEvents.OnUnitInfoPopupClosed.AddListener( OnUnitInfoPopupClosed );
			// Unlike the others, this listener is keyed by the string "step_changed", and the
			// finalizer must remove it with the identical string.
			EventDispatcher.AddEventListener( "step_changed", OnTutorialStepChanged, false );
		}

		/// <summary>
		/// Mirrors the constructor's subscriptions one for one, so a handler added there must also
		/// be removed here.
		/// </summary>
		~TutorialManager()
		{
			GameEvents.OnGameStarted.RemoveListener( OnGameStarted );
			GameEvents.OnUsernameEntered.RemoveListener( OnUsernameEntered );
			GameEvents.OnWin.RemoveListener( OnWin );
			GameEvents.OnSummonerPopupClosed.RemoveListener( OnSummonerPopupClosed );
			GameEvents.OnWalletChanged.RemoveListener( OnWalletChanged );
			GameEvents.OnCampLoaded.RemoveListener( OnCampLoaded );
			GameEvents.OnBarracksOpened.RemoveListener( OnBarracksOpened );
			GameEvents.OnBarracksClosed.RemoveListener( OnBarracksClosed );
			GameEvents.OnDragComplete.RemoveListener( OnDragComplete );
			GameEvents.OnSwipedToBattle.RemoveListener( OnSwipedToBattle );
			GameEvents.OnChestUnlocked.RemoveListener( OnChestUnlocked );
			GameEvents.OnSummonerPopupOpened.RemoveListener( OnSummonPopupOpened );
			GameEvents.OnSummoned.RemoveListener( OnSummoned );
			GameEvents.OnBuildingTileSelected.RemoveListener( OnBuildingTileSelected );
			GameEvents.OnBuildingPurchased.RemoveListener( OnBuildingPurchased );
			GameEvents.OnBuildingSelected.RemoveListener( OnBuildingSelected );
			GameEvents.OnBuildingUpgraded.RemoveListener( OnBuildingUpgraded );
			GameEvents.OnUnitSelected.RemoveListener( OnUnitSelected );
			GameEvents.OnUnitUpgraded.RemoveListener( OnUnitUpgraded );
			GameEvents.OnItemPopupOpened.RemoveListener( OnItemPopupOpened );
			GameEvents.OnItemSlotSelected.RemoveListener( OnItemSlotSelected );
			GameEvents.OnItemSelected.RemoveListener( OnItemSelected );
			GameEvents.OnItemEquipped.RemoveListener( OnItemEquipped );
			GameEvents.OnItemUpgradePopupOpened.RemoveListener( OnItemUpgradePopupOpened );
			GameEvents.OnItemToUpgradeSelected.RemoveListener( OnItemToUpgradeSelected );
			GameEvents.OnItemUpgraded.RemoveListener( OnItemUpgraded );
			GameEvents.OnUnitInfoPopupClosed.RemoveListener( OnUnitInfoPopupClosed );
			EventDispatcher.RemoveEventListener( "step_changed", OnTutorialStepChanged );
		}

		/// <summary>
		/// Advances the tutorial by one step when the current step id equals any of the given ids,
		/// and reports whether it did. A null current step (no tutorial running) or no match
		/// returns false without touching the service. Only the first match triggers, so at most
		/// one step advances per call. For example, with current step "items_8", a call with
		/// ("items_3", "items_8") triggers once and returns true.
		/// </summary>
		private bool TriggerNextStepIfCurrentStepIs( params string[] currentSteps )
		{
			string currentStepId = tutorialService.GetCurrentStepId();
			if( currentStepId != null )
			{
				foreach( var currentStep in currentSteps )
				{
					// String.Equals is ordinal here, so ids must match exactly, including case.
					if( currentStepId.Equals( currentStep ) )
					{
						tutorialService.TriggerNextStep();
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Queues a TutorialSync on every "step_changed" event, so each change of step is pushed
		/// through GameServices.Sync.
		/// </summary>
		private void OnTutorialStepChanged( string eventType, Dictionary<string, object> eventPayload )
		{
			GameServices.Sync.Add( new TutorialSync() );
		}

		/// <summary>
		/// On game start, resumes the last stored group. If that group is "items_8", it is first
		/// cleared and the change is synced, so the stored last group is null when TriggerLastGroup
		/// runs.
		/// </summary>
		private void OnGameStarted( string type, Dictionary<string, object> payload )
		{
			string lastGroup = tutorialService.GetLastGroup();
			if( lastGroup != null && lastGroup.Equals( "items_8" ) )
			{
				tutorialService.SetLastGroup( null );
				GameServices.Sync.Add( new TutorialSync() );
			}
			tutorialService.TriggerLastGroup();
		}

		private void OnUsernameEntered( string type, Dictionary<string, object> payload )
		{
			tutorialService.TriggerGroup( "intro_1" );
		}

		/// <summary>
		/// Starts the "rewards" group on every win. Its steps are marked completed and synced only
		/// while the "rewards" step is not yet completed, so the sync is skipped after the first
		/// win. IsFirstMatch reads the completion of this group.
		/// </summary>
		private void OnWin( string type, Dictionary<string, object> payload )
		{
			tutorialService.TriggerGroup( "rewards" );
			if( !tutorialService.IsStepCompleted( "rewards" ) )
			{
				tutorialService.SetCompletedGroupSteps( "rewards" );
				GameServices.Sync.Add( new TutorialSync() );
			}
		}

		/// <summary>
		/// Returns early while step "new_unit_4" is current, so closing the popup during that step
		/// does not restart "new_unit". Otherwise "new_unit" starts once "summon_1" is completed.
		/// </summary>
		private void OnSummonerPopupClosed( string type, Dictionary<string, object> payload )
		{
			string currentStepId = tutorialService.GetCurrentStepId();
			if( currentStepId != null && currentStepId.Equals( "new_unit_4" ) )
			{
				return;
			}
			if( tutorialService.IsGroupCompleted( "summon_1" ) )
			{
				tutorialService.TriggerGroup( "new_unit" );
			}
		}

		/// <summary>
		/// Treats any wallet change like a camp load, so a group whose cost has just become
		/// affordable can start right away.
		/// </summary>
		private void OnWalletChanged( string type, Dictionary<string, object> payload )
		{
			OnCampLoaded( type, payload );
		}

		/// <summary>
		/// Chooses at most one tutorial group to start while the player is idle in the camp. It
		/// does nothing unless the in-game menu is showing with no level-up or new-arena popup and
		/// no level-up UI. The else-if chain sets the priority: chest, summon_1, farm_1, farm_3,
		/// upgrade_1, items_1, item_upgrades_1. The first group that is not yet completed and whose
		/// condition holds wins. For example, a player with a chest and enough hero currency gets
		/// "chest" now and "summon_1" only on a later call.
		/// </summary>
		private void OnCampLoaded( string type, Dictionary<string, object> payload )
		{
			MenuManager menuManager = Main.Instance.menuManager;
			if( !menuManager.IsPresentingMenu<InGameMenu>() || menuManager.IsPresentingPopup<LevelUpPopup>() || menuManager.IsPresentingPopup<NewArenaPopup>() )
			{
				return;
			}

			if( Contexts.sharedInstance.ui.hasLevelUpUi )
			{
				return;
			}

			// A running step blocks new groups, so calls from OnWalletChanged or OnBarracksClosed
			// in the middle of a tutorial are ignored.
			if( tutorialService.GetCurrentStepId() != null )
			{
				return;
			}
			if( !tutorialService.IsStepCompleted( "chest" ) && HasChest() )
			{
				tutorialService.TriggerGroup( "chest" );
			}
			else if( !tutorialService.IsStepCompleted( "summon_1" ) &&
				wallet.CanAfford( "hero_currency", GetMinimumHeroCost() ) )
			{
				tutorialService.TriggerGroup( "summon_1" );
			}
			else if( !tutorialService.IsStepCompleted( "farm_1" ) &&
				wallet.CanAfford( "gold", GetMinimumTileCost() ) && !HasFarm() )
			{
				// farm_1 requires that no farm exists, while farm_3 below requires a farm, so a
				// player meets farm_1 before farm_3.
				tutorialService.TriggerGroup( "farm_1" );
				// Closes these popups before the group's first step. The chest and summon_1
				// branches leave popups open.
				menuManager.CloseIfPresenting<UnitInfoPopup>();
				menuManager.CloseIfPresenting<HeroesPopup>();
				menuManager.CloseIfPresenting<QuestsPopup>();
				menuManager.CloseIfPresenting<ChangeLogPopup>();
			}
			else if( !tutorialService.IsStepCompleted( "farm_3" ) &&
				wallet.CanAfford( "gold", GetMinimumFarmUpgradeCost() ) && HasFarm() )
			{
				tutorialService.TriggerGroup( "farm_3" );
				menuManager.CloseIfPresenting<UnitInfoPopup>();
				menuManager.CloseIfPresenting<HeroesPopup>();
				menuManager.CloseIfPresenting<QuestsPopup>();
				menuManager.CloseIfPresenting<ChangeLogPopup>();
			}
			else if( !tutorialService.IsStepCompleted( "upgrade_1" ) &&
				wallet.CanAfford( "meat", GetMinimumUnitUpgradeCost() ) )
			{
				tutorialService.TriggerGroup( "upgrade_1" );
				menuManager.CloseIfPresenting<UnitInfoPopup>();
				menuManager.CloseIfPresenting<HeroesPopup>();
				menuManager.CloseIfPresenting<QuestsPopup>();
				menuManager.CloseIfPresenting<ChangeLogPopup>();
			}
			else if( !tutorialService.IsStepCompleted( "items_1" ) && HasUnequipedItem() )
			{
				tutorialService.TriggerGroup( "items_1" );
				menuManager.CloseIfPresenting<UnitInfoPopup>();
				menuManager.CloseIfPresenting<HeroesPopup>();
				menuManager.CloseIfPresenting<QuestsPopup>();
				menuManager.CloseIfPresenting<ChangeLogPopup>();
			}
			else if( !tutorialService.IsStepCompleted( "item_upgrades_1" ) && CanUpgradeItem() )
			{
				tutorialService.TriggerGroup( "item_upgrades_1" );
				menuManager.CloseIfPresenting<UnitInfoPopup>();
				menuManager.CloseIfPresenting<HeroesPopup>();
				menuManager.CloseIfPresenting<QuestsPopup>();
				menuManager.CloseIfPresenting<ChangeLogPopup>();
			}
		}

		/// <summary>
		/// One handler serves several groups, because each of these steps waits for the same action
		/// of opening the barracks.
		/// </summary>
		private void OnBarracksOpened( string type, Dictionary<string, object> payload )
		{
			TriggerNextStepIfCurrentStepIs( "intro_3", "new_unit", "upgrade_1", "items_1", "item_upgrades_1" );
		}

		/// <summary>
		/// If no step advanced, re-runs the camp check so that a new group can start once the
		/// barracks closes.
		/// </summary>
		private void OnBarracksClosed( string type, Dictionary<string, object> payload )
		{
			bool triggered = TriggerNextStepIfCurrentStepIs( "intro_3c", "new_unit_3" );
			if( !triggered )
			{
				OnCampLoaded( type, payload );
			}
		}

		/// <summary>
		/// Expects payload key "unit_id" to hold a string; a missing key throws. "intro_3b"
		/// advances only when the dragged unit is "archer_group", while "new_unit_2" advances on
		/// any drag.
		/// </summary>
		private void OnDragComplete( string type, Dictionary<string, object> payload )
		{
			var unitId = (string) payload[ "unit_id" ];
			if( unitId.Equals( "archer_group" ) )
			{
				TriggerNextStepIfCurrentStepIs( "intro_3b" );
			}
			TriggerNextStepIfCurrentStepIs( "new_unit_2" );
		}

		private void OnSwipedToBattle( string type, Dictionary<string, object> payload )
		{
			TriggerNextStepIfCurrentStepIs( "intro_4", "new_unit_4" );
		}

		private void OnChestUnlocked( string type, Dictionary<string, object> payload )
		{
			TriggerNextStepIfCurrentStepIs( "chest" );
		}

		private void OnSummonPopupOpened( string type, Dictionary<string, object> payload )
		{
			TriggerNextStepIfCurrentStepIs( "summon_1" );
		}

		private void OnSummoned( string type, Dictionary<string, object> payload )
		{
			TriggerNextStepIfCurrentStepIs( "summon_2" );
		}

		private void OnBuildingTileSelected( string type, Dictionary<string, object> payload )
		{
			TriggerNextStepIfCurrentStepIs( "farm_1" );
		}

		private void OnBuildingPurchased( string type, Dictionary<string, object> payload )
		{
			TriggerNextStepIfCurrentStepIs( "farm_2" );
		}

		private void OnBuildingSelected( string type, Dictionary<string, object> payload )
		{
			TriggerNextStepIfCurrentStepIs( "farm_3" );
		}

		private void OnBuildingUpgraded( string type, Dictionary<string, object> payload )
		{
			TriggerNextStepIfCurrentStepIs( "farm_4" );
		}

		private void OnUnitSelected( string type, Dictionary<string, object> payload )
		{
			TriggerNextStepIfCurrentStepIs( "upgrade_2", "items_2", "item_upgrades_2" );
		}

		private void OnItemPopupOpened( string type, Dictionary<string, object> payload )
		{
			TriggerNextStepIfCurrentStepIs( "items_3", "items_8", "item_upgrades_3" );
		}

		private void OnItemSlotSelected( string type, Dictionary<string, object> payload )
		{
			TriggerNextStepIfCurrentStepIs( "items_4", "items_9", "item_upgrades_4" );
		}

		private void OnItemSelected( string type, Dictionary<string, object> payload )
		{
			TriggerNextStepIfCurrentStepIs( "items_5" );
		}

		/// <summary>
		/// When "items_6" advances, the whole "items_1" group is marked completed and synced, so
		/// the group counts as done from the first equip on.
		/// </summary>
		private void OnItemEquipped( string type, Dictionary<string, object> payload )
		{
			var triggered = TriggerNextStepIfCurrentStepIs( "items_6" );
			if( triggered )
			{
				tutorialService.SetCompletedGroupSteps( "items_1" );
				GameServices.Sync.Add( new TutorialSync() );
			}
		}

		/// <summary>
		/// After any unit upgrade, advances "upgrade_3" and then may start the one-time "items_8"
		/// group. That needs "items_1" completed and "items_8" not completed. The upgraded unit,
		/// looked up by payload "unitUid", must also have exactly one unlocked slot that is still
		/// empty. For example, slotCount 1 with itemCount 0 qualifies, but slotCount 2 or itemCount
		/// 1 does not.
		/// </summary>
		private void OnUnitUpgraded( string type, Dictionary<string, object> payload )
		{
			TriggerNextStepIfCurrentStepIs( "upgrade_3" );

			if( tutorialService.IsGroupCompleted( "items_1" ) && !tutorialService.IsGroupCompleted( "items_8" ) )
			{
				var unitUid = payload[ "unitUid" ].ToString();
				var unit = Contexts.sharedInstance.player.playerDataEntity.playerUnits.units[ unitUid ];
				var unitId = unit.id;
				var level = unit.level;
				var slotCount = ItemHelper.GetUnlockSlotCount( unitId, level );
				var itemCount = unit.equipment.Count;

				if( slotCount == 1 && slotCount > itemCount )
				{
					// Grants one "item1" when the player has no usable item, so the group has an
					// item to equip.
					if( ItemHelper.GetUsableItems().Count == 0 )
					{
						GameUtils.AddItem( "item1", 1 );
					}
					tutorialService.TriggerGroup( "items_8" );
					// Marked completed right after it starts, so this branch runs at most once.
					tutorialService.SetCompletedGroupSteps( "items_8" );
					GameServices.Sync.Add( new TutorialSync() );
				}
			}
		}

		private void OnItemUpgradePopupOpened( string type, Dictionary<string, object> payload )
		{
			TriggerNextStepIfCurrentStepIs( "item_upgrades_5" );
		}

		/// <summary>
		/// Payload "is_upgrade" must hold a bool. True advances "item_upgrades_7" and false
		/// advances "item_upgrades_6".
		/// </summary>
		private void OnItemToUpgradeSelected( string type, Dictionary<string, object> payload )
		{
			var isUpgrade = (bool) payload[ "is_upgrade" ];

			if( isUpgrade )
			{
				TriggerNextStepIfCurrentStepIs( "item_upgrades_7" );
			}
			else
			{
				TriggerNextStepIfCurrentStepIs( "item_upgrades_6" );
			}
		}

		private void OnUnitInfoPopupClosed( string type, Dictionary<string, object> payload )
		{
			TriggerNextStepIfCurrentStepIs( "items_7" );
		}

		/// <summary>
		/// Only a successful upgrade, with "is_upgraded" true, advances "item_upgrades_8".
		/// </summary>
		private void OnItemUpgraded( string type, Dictionary<string, object> payload )
		{
			var isUpgraded = (bool) payload[ "is_upgraded" ];

			if( isUpgraded )
			{
				TriggerNextStepIfCurrentStepIs( "item_upgrades_8" );
			}
		}

		/// <summary>
		/// True when at least one entity in the game context matches GameMatcher.Chest.
		/// </summary>
		private bool HasChest()
		{
			var group = Contexts.sharedInstance.game.GetGroup( GameMatcher.Chest );
			return !( group.count == 0 );
		}

		/// <summary>
		/// True when at least one entity in the game context matches GameMatcher.ResourceFactory.
		/// </summary>
		private bool HasFarm()
		{
			var group = Contexts.sharedInstance.game.GetGroup( GameMatcher.ResourceFactory );
			return !( group.count == 0 );
		}

		/// <summary>
		/// Returns true on the first owned item whose inUse flag is false. An empty dictionary
		/// gives false.
		/// </summary>
		private bool HasUnequipedItem()
		{
			var itemDict = Contexts.sharedInstance.player.playerDataEntity.items.dict;
			foreach( var kv in itemDict )
			{
				var item = kv.Value;
				if( !item.inUse )
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Scans the equipment keys of every unit and returns true on the first key that ItemHelper
		/// reports as upgradeable.
		/// </summary>
		private bool CanUpgradeItem()
		{
			var unitDict = Contexts.sharedInstance.player.playerDataEntity.playerUnits.units;
			foreach( var kv in unitDict )
			{
				var unit = kv.Value;
				var equipmentDict = unit.equipment;
				foreach( var kv2 in equipmentDict )
				{
					var itemKey = kv2.Key;
					if( ItemHelper.IsItemUpgradeable( itemKey, true ) )
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// These cost helpers give the thresholds that OnCampLoaded compares with the wallet.
		/// </summary>
		private int GetMinimumHeroCost()
		{
			return GameUtils.GetSummonCost( -1 );
		}

		private int GetMinimumTileCost()
		{
			return GameUtils.GetFarmTileCost();
		}

		private int GetMinimumFarmUpgradeCost()
		{
			return BuildingHelper.GetUpgradeCost( "farm", 2 );
		}

		/// <summary>
		/// Returns double, unlike the int cost helpers, to match the stat service's meat cost.
		/// </summary>
		private double GetMinimumUnitUpgradeCost()
		{
			return GameServices.Stat.GetUpgradeMeatCost( "archer_group", 2 );
		}

		/// <summary>
		/// Returns if the current game is match played by a new player or not.
		/// </summary>
		public bool IsFirstMatch()
		{
			return !tutorialService.IsGroupCompleted( "rewards" );
		}

		/// <summary>
		/// Swiping is allowed when no step is running, or when the current step is one that
		/// OnSwipedToBattle advances ("intro_4", "new_unit_4"). Any other step blocks it.
		/// </summary>
		public bool CanSwipe()
		{
			switch( tutorialService.GetCurrentStepId() )
			{
				case "intro_4":
				case "new_unit_4":
				case null:
					return true;
			}
			return false;
		}

		/// <summary>
		/// Unit upgrades stay blocked during "new_unit_2" and until "intro_1" is completed.
		/// </summary>
		public bool CanUpgradeUnit()
		{
			var currentStep = tutorialService.GetCurrentStepId();
			if( currentStep != null && currentStep.Equals( "new_unit_2" ) )
			{
				return false;
			}
			return tutorialService.IsGroupCompleted( "intro_1" );
		}

		public bool ShouldHighlightUnitsWithoutItems()
		{
			var stepId = tutorialService.GetCurrentStepId();
			return stepId != null && stepId.Equals( "items_2" );
		}

		public bool ShouldHighlightUnitsWithUpgradableItems()
		{
			var stepId = tutorialService.GetCurrentStepId();
			return stepId != null && stepId.Equals( "item_upgrades_2" );
		}

		/// <summary>
		/// Blocks upgrading from the bar only during "upgrade_3", the step that OnUnitUpgraded
		/// advances.
		/// </summary>
		public bool CanUpgradeUnitFromBar()
		{
			var stepId = tutorialService.GetCurrentStepId();
			return stepId == null || !stepId.Equals( "upgrade_3" );
		}

		public bool CanChangeSortTypeOfHeroesPopup()
		{
			return tutorialService.IsGroupCompleted( "new_unit" );
		}

		public bool CanShowTutorialFingers()
		{
			return tutorialService.GetCurrentStepId() == null;
		}

		public bool CanShowLeaderboard()
		{
			return tutorialService.IsGroupCompleted( "summon_1" );
		}

		/// <summary>
		/// Returns 1 until "item_upgrades_1" is completed, and -1 afterwards.
		/// </summary>
		public int GetForcedItemCount()
		{
			if( !tutorialService.IsGroupCompleted( "item_upgrades_1" ) )
			{
				return 1;
			}
			return -1;
		}

		/// <summary>
		/// Returns { "item6" } while "items_1" is incomplete. It returns { "item1", "item6" } after
		/// that, until "item_upgrades_1" is completed. It returns null once both groups are
		/// completed.
		/// </summary>
		public string[] GetTutorialItems()
		{
			string[] items = null;
			if( !tutorialService.IsGroupCompleted( "items_1" ) )
			{
				items = new string[] { "item6" };
			}
			else if( !tutorialService.IsGroupCompleted( "item_upgrades_1" ) )
			{
				items = new string[] { "item1", "item6" };
			}
			return items;
		}

		/// <summary>
		/// Before "item_upgrades_1" is completed, returns the sum of the first xpAddition entries
		/// of the "item1" and "item2" configs, for example 10 and 15 give 25. Afterwards it returns
		/// -1.
		/// </summary>
		public float GetFirstUpgradePoint()
		{
			if( tutorialService.IsGroupCompleted( "item_upgrades_1" ) )
			{
				return -1;
			}
			var clawXpAmount = ConfigManager.GetConfigEntity( "item1" ).itemConfig.xpAddition[ 0 ];
			var arrowXpAmount = ConfigManager.GetConfigEntity( "item2" ).itemConfig.xpAddition[ 0 ];
			return clawXpAmount + arrowXpAmount;
		}

		public bool CanUnequipItem()
		{
			return tutorialService.IsGroupCompleted( "item_upgrades_1" );
		}

		/// <summary>
		/// Units that you can't summon
		/// </summary>
		public List<string> GetNonSummonableUnits()
		{
			// Returns a list only while "new_unit" is incomplete, and null rather than an empty
			// list once it is done.
			return !tutorialService.IsGroupCompleted( "new_unit" ) ? new List<string>() { "foot_soldiers", "archer_group" } : null;
		}

		public string GetForcedChest()
		{
			return !tutorialService.IsGroupCompleted( "new_unit" ) ? "small_chest" : null;
		}

		/// <summary>
		/// Item upgrade is free while the item upgrade tutorial is running
		/// </summary>
		public bool IsItemUpgradeFree()
		{
			// Needs both an active step and the current group "item_upgrades_1". Here == compares
			// string values.
			return tutorialService.GetCurrentStepId() != null && tutorialService.GetCurrentGroupId() == "item_upgrades_1";
		}
	}
}
