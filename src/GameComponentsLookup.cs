/// <summary>
/// Gives every game-context component a fixed integer index from 0 to 185. It also lists each
/// component's short name and its type in that same index order. The constants, componentNames and
/// componentTypes form three parallel views of one table, so entry i of each array belongs to the
/// constant whose value is i. Order is by full type name within three runs, with the
/// BrataRen.RaidNation types as the middle run. Any insertion must shift the later constants, both
/// arrays and TotalComponents together.
/// </summary>
public static class GameComponentsLookup {

    /// <summary>
    /// Values start at 0 and rise by exactly one per constant through Warrior (185), with no gaps
    /// or repeats, because each value is read directly as a position in componentNames and
    /// componentTypes; index 0 therefore pairs with "AcademyHeroSelect" and
    /// AcademyHeroSelectComponent.
    /// </summary>
    public const int AcademyHeroSelect = 0;
    public const int AcademyHeroSelectListener = 1;
    public const int AllyListener = 2;
    public const int Area = 3;
    public const int AreaListener = 4;
    public const int Arena = 5;
    public const int ArenaListener = 6;
    /// <summary>
    /// AssignedGroupListener (7) and AssignedGroupRemovedListener (8) sit in the first run, while
    /// AssignedGroup itself is 60 in the middle run. Entries sharing a name stem need not be
    /// neighbours, so look each index up rather than deriving it from another.
    /// </summary>
    public const int AssignedGroupListener = 7;
    public const int AssignedGroupRemovedListener = 8;
    /// <summary>
    /// The Attacking listeners (9, 10) come before AttackListener (11). After the shared "Attack",
    /// 'i' is compared with 'L' and comes first, which only holds if letters are compared
    /// alphabetically regardless of case; an ordinal comparison would put 'L' first. Use the same
    /// rule when slotting in a new name.
    /// </summary>
    public const int AttackingListener = 9;
    public const int AttackingRemovedListener = 10;
    public const int AttackListener = 11;
    /// <summary>
    /// The type here is AttackSpeedModifier itself, with no "Component" suffix, so its name entry
    /// equals the type name; the same holds for CheckAutoBattle (23) and MoveSpeedModifier (143).
    /// </summary>
    public const int AttackSpeedModifier = 12;
    public const int BattleCompletedListener = 13;
    public const int BattleStartCountdownListener = 14;
    public const int BattleStartCountdownRemovedListener = 15;
    public const int Building = 16;
    public const int BuildingListener = 17;
    public const int BurningListener = 18;
    public const int BurningRemovedListener = 19;
    /// <summary>
    /// CameraBounds (20) comes before Camera (21) because sorting uses the full type name:
    /// "CameraBoundsComponent" against "CameraComponent" compares 'B' with 'C'. Sorting the short
    /// names alone would have put Camera first.
    /// </summary>
    public const int CameraBounds = 20;
    public const int Camera = 21;
    public const int CampArea = 22;
    public const int CheckAutoBattle = 23;
    public const int ChestArea = 24;
    public const int Chest = 25;
    public const int ChestListener = 26;
    public const int ChestRemovedListener = 27;
    public const int CollectListener = 28;
    public const int CollectResourceListener = 29;
    public const int CollectResourceRemovedListener = 30;
    public const int CreateChest = 31;
    public const int DamageListener = 32;
    public const int DeadListener = 33;
    /// <summary>
    /// Destroyed (34) and DestroyedListener (35) end up adjacent because both types are in the same
    /// run and "DestroyedComponent" differs from "DestroyedListenerComponent" at 'C' against 'L'.
    /// Compare Burning at 108, whose listeners sit at 18 and 19.
    /// </summary>
    public const int Destroyed = 34;
    public const int DestroyedListener = 35;
    /// <summary>
    /// From here through Upgrade (132) the types come from the BrataRen.RaidNation namespaces.
    /// Within that block, entries follow the ordinal order of the full type name. For example,
    /// Ability.AddAbilityCmd precedes AssignedGroupComponent because 'b' sorts before 's'.
    /// </summary>
    public const int Draggable = 36;
    public const int DraggableListener = 37;
    public const int DropChestListener = 38;
    public const int EffectAddedListener = 39;
    public const int EffectRemovedListener = 40;
    public const int EnemyListener = 41;
    public const int EquipmentListener = 42;
    public const int ExecutedEffectsListener = 43;
    public const int FinaliseMerge = 44;
    public const int FlyingListener = 45;
    public const int FlyingRemovedListener = 46;
    /// <summary>
    /// The types of Tapable (47) and CollectResource (48) are in the Game.Features namespaces, so
    /// they sort under "Game.Features." rather than under their own names. They land after
    /// FlyingRemovedListener (46) and before GameStationaryListener (49), since '.' sorts before
    /// 'S'; their name entries drop the namespace.
    /// </summary>
    public const int Tapable = 47;
    public const int CollectResource = 48;
    public const int GameStationaryListener = 49;
    public const int GameStationaryRemovedListener = 50;
    /// <summary>
    /// AddAbilityCmd (51) opens the run of BrataRen.RaidNation types, which ends at Upgrade (132).
    /// Inside that run the order follows the remainder of the full name, so the nine Ability.*
    /// entries (51–59) come first and the Battle.* types span Ally (62) to Unit (102).
    /// </summary>
    public const int AddAbilityCmd = 51;
    public const int ExecuteAbilityEffectCmd = 52;
    public const int ExecutedEffects = 53;
    public const int OnAttackTrigger = 54;
    public const int OnDamagedTrigger = 55;
    public const int OnDeathTrigger = 56;
    public const int OnKillTrigger = 57;
    public const int OnPassiveTrigger = 58;
    public const int OnStartTrigger = 59;
    public const int AssignedGroup = 60;
    public const int Barrack = 61;
    public const int Ally = 62;
    public const int Attack = 63;
    public const int Attacker = 64;
    /// <summary>
    /// Attacking (65) precedes AttackTimer (66) by the same case-free letter order, 'i' before 't'.
    /// Attack (63) and Attacker (64) lead because at the first differing letter "AttackComponent"
    /// has 'C' and "AttackerComponent" has 'e'.
    /// </summary>
    public const int Attacking = 65;
    public const int AttackTimer = 66;
    public const int AutoBattled = 67;
    public const int BattleActive = 68;
    public const int BattleCompleted = 69;
    public const int BattleInfo = 70;
    public const int BattleNumber = 71;
    public const int BattleSession = 72;
    /// <summary>
    /// BattleStartCountdown, like NextBattleTimer (94), names a type without the "Component"
    /// suffix, and its name entry matches the type name.
    /// </summary>
    public const int BattleStartCountdown = 73;
    public const int BlockAttacking = 74;
    public const int BlockMovement = 75;
    public const int Damage = 76;
    public const int DamageModifier = 77;
    public const int Dead = 78;
    public const int DroppedGold = 79;
    public const int Enemy = 80;
    public const int EnterBattleCmd = 81;
    public const int Health = 82;
    public const int HealthResistance = 83;
    public const int Hit = 84;
    public const int InBattle = 85;
    public const int Killed = 86;
    public const int LoadBattle = 87;
    public const int MeleeAttack = 88;
    public const int Movement = 89;
    public const int MoveToArea = 90;
    public const int MoveToAreaSpeed = 91;
    public const int Moving = 92;
    public const int MultiTargetProjectile = 93;
    public const int NextBattleTimer = 94;
    public const int NormalProjectile = 95;
    public const int PiercingProjectile = 96;
    public const int Projectile = 97;
    public const int RangedAttack = 98;
    public const int SpeedUp = 99;
    public const int Stationary = 100;
    public const int Target = 101;
    public const int Unit = 102;
    /// <summary>
    /// BattleGroup (103) follows Unit (102) because Battle.UnitComponent is compared as "Battle."
    /// and '.' sorts before the 'G' of "BattleGroupComponent". As a result, all Battle.* types
    /// finish before BattleGroup starts.
    /// </summary>
    public const int BattleGroup = 103;
    public const int BattleGroupMember = 104;
    public const int BuildingTile = 105;
    public const int Collect = 106;
    /// <summary>
    /// Level's type sits in a Data namespace, and Burning through Poisoned (108–114) sit in an
    /// Effect namespace; each sorts by that namespace segment first.
    /// </summary>
    public const int Level = 107;
    public const int Burning = 108;
    public const int EffectAdded = 109;
    public const int EffectRemoved = 110;
    public const int Effects = 111;
    public const int Flying = 112;
    public const int Healed = 113;
    public const int Poisoned = 114;
    public const int Farm = 115;
    /// <summary>
    /// Cloud (116) comes after Farm (115) even though 'C' precedes 'F', because its type sits under
    /// Features.Camera.Components and "FarmComponent" sorts before "Features" ('a' before 'e'). The
    /// Features.* entries continue through VisualEffectMove (124).
    /// </summary>
    public const int Cloud = 116;
    public const int DropChest = 117;
    /// <summary>
    /// After the BrataRen.RaidNation block, global types resume in name order from HealedListener to
    /// Warrior. A new global type belongs in whichever of the two global runs its name fits,
    /// matching its position in componentTypes.
    /// </summary>
    public const int AutoEquipCmd = 118;
    public const int EquipItemCmd = 119;
    public const int Equipment = 120;
    public const int UnEquipAllCmd = 121;
    public const int UnEquipItemCmd = 122;
    public const int UpgradeItemsCmd = 123;
    /// <summary>
    /// VisualEffectMove (124) belongs to the BrataRen.RaidNation run, whereas VisualEffect (184) is
    /// a separate type near the end; their positions are unrelated.
    /// </summary>
    public const int VisualEffectMove = 124;
    public const int PurchaseTile = 125;
    public const int ResourceFactory = 126;
    public const int SelectedBuilding = 127;
    public const int SelectedUnitGroup = 128;
    /// <summary>
    /// VFXTime (129) sorts by its Services namespace, so it falls between SelectedUnitGroup (128)
    /// and Summoner (130). "SelectedUnitGroupComponent" against "Services" compares 'l' with 'r',
    /// and "Services" against "SummonerComponent" compares 'e' with 'u'.
    /// </summary>
    public const int VFXTime = 129;
    public const int Summoner = 130;
    public const int UnitGroup = 131;
    /// <summary>
    /// Upgrade (132) closes the BrataRen.RaidNation run; UpgradeItemsCmdListener at 182 is a
    /// separate entry in the last run.
    /// </summary>
    public const int Upgrade = 132;
    public const int HealedListener = 133;
    public const int HealthListener = 134;
    public const int Hero = 135;
    public const int Id = 136;
    public const int InBattleListener = 137;
    public const int InBattleRemovedListener = 138;
    public const int LevelListener = 139;
    public const int LoadBattleListener = 140;
    /// <summary>
    /// Mergeable (141) precedes MergeId (142) because 'a' is compared with 'I' and comes first only
    /// when case is ignored, the same rule seen at AttackingListener.
    /// </summary>
    public const int Mergeable = 141;
    public const int MergeId = 142;
    public const int MoveSpeedModifier = 143;
    public const int MoveSpeedModifierListener = 144;
    public const int MoveSpeedModifierRemovedListener = 145;
    public const int MovingListener = 146;
    public const int MovingRemovedListener = 147;
    public const int NextBattleTimerListener = 148;
    public const int NextBattleTimerRemovedListener = 149;
    public const int Orthographic = 150;
    public const int PickUp = 151;
    public const int PickUpListener = 152;
    public const int PickUpRemovedListener = 153;
    public const int PoisonedListener = 154;
    public const int PoisonedRemovedListener = 155;
    public const int Position = 156;
    public const int PositionListener = 157;
    public const int Prefab = 158;
    public const int PutDown = 159;
    public const int PutDownListener = 160;
    public const int RemainingTime = 161;
    public const int RemainingTimeListener = 162;
    public const int RemainingTimeRemovedListener = 163;
    public const int ResourceFactoryListener = 164;
    public const int Rotation = 165;
    public const int RotationListener = 166;
    public const int Scale = 167;
    public const int ScaleListener = 168;
    public const int SelectedBuildingListener = 169;
    public const int SelectedBuildingRemovedListener = 170;
    public const int SelectedUnitGroupListener = 171;
    public const int SelectedUnitGroupRemovedListener = 172;
    public const int SpeedUpListener = 173;
    public const int SpeedUpRemovedListener = 174;
    public const int TryMerge = 175;
    public const int UnitInfoSelect = 176;
    public const int UnitInfoSelectListener = 177;
    public const int UnitItemSelect = 178;
    public const int UnitItemSelectListener = 179;
    public const int UnitSelect = 180;
    public const int UnlockChest = 181;
    public const int UpgradeItemsCmdListener = 182;
    public const int View = 183;
    public const int VisualEffect = 184;
    /// <summary>
    /// Warrior holds the last index, 185, one less than TotalComponents; a component appended after
    /// it would take 186 and TotalComponents would become 187.
    /// </summary>
    public const int Warrior = 185;

    /// <summary>
    /// Equals the number of constants and the length of both arrays, 186 entries each. Inserting a
    /// component in the middle means raising every later constant by one and putting its name and
    /// type at the same position in both arrays. It also means raising this count.
    /// </summary>
    public const int TotalComponents = 186;

    /// <summary>
    /// Entry i holds the short name for index i, which is the type name without namespace and
    /// without a trailing "Component". For example, index 47 is "Tapable" for
    /// Game.Features.Move.Component.TapableComponent, and index 51 is "AddAbilityCmd" for a type
    /// that already lacks the suffix.
    /// </summary>
    public static readonly string[] componentNames = {
        "AcademyHeroSelect",
        "AcademyHeroSelectListener",
        "AllyListener",
        "Area",
        "AreaListener",
        "Arena",
        "ArenaListener",
        "AssignedGroupListener",
        "AssignedGroupRemovedListener",
        "AttackingListener",
        "AttackingRemovedListener",
        "AttackListener",
        "AttackSpeedModifier",
        "BattleCompletedListener",
        "BattleStartCountdownListener",
        "BattleStartCountdownRemovedListener",
        "Building",
        "BuildingListener",
        "BurningListener",
        "BurningRemovedListener",
        "CameraBounds",
        "Camera",
        "CampArea",
        "CheckAutoBattle",
        "ChestArea",
        "Chest",
        "ChestListener",
        "ChestRemovedListener",
        "CollectListener",
        "CollectResourceListener",
        "CollectResourceRemovedListener",
        "CreateChest",
        "DamageListener",
        "DeadListener",
        "Destroyed",
        "DestroyedListener",
        "Draggable",
        "DraggableListener",
        "DropChestListener",
        "EffectAddedListener",
        "EffectRemovedListener",
        "EnemyListener",
        "EquipmentListener",
        "ExecutedEffectsListener",
        "FinaliseMerge",
        "FlyingListener",
        "FlyingRemovedListener",
        "Tapable",
        "CollectResource",
        "GameStationaryListener",
        "GameStationaryRemovedListener",
        "AddAbilityCmd",
        "ExecuteAbilityEffectCmd",
        "ExecutedEffects",
        "OnAttackTrigger",
        "OnDamagedTrigger",
        "OnDeathTrigger",
        "OnKillTrigger",
        "OnPassiveTrigger",
        "OnStartTrigger",
        "AssignedGroup",
        "Barrack",
        "Ally",
        "Attack",
        "Attacker",
        "Attacking",
        "AttackTimer",
        "AutoBattled",
        "BattleActive",
        "BattleCompleted",
        "BattleInfo",
        "BattleNumber",
        "BattleSession",
        "BattleStartCountdown",
        "BlockAttacking",
        "BlockMovement",
        "Damage",
        "DamageModifier",
        "Dead",
        "DroppedGold",
        "Enemy",
        "EnterBattleCmd",
        "Health",
        "HealthResistance",
        "Hit",
        "InBattle",
        "Killed",
        "LoadBattle",
        "MeleeAttack",
        "Movement",
        "MoveToArea",
        "MoveToAreaSpeed",
        "Moving",
        "MultiTargetProjectile",
        "NextBattleTimer",
        "NormalProjectile",
        "PiercingProjectile",
        "Projectile",
        "RangedAttack",
        "SpeedUp",
        "Stationary",
        "Target",
        "Unit",
        "BattleGroup",
        "BattleGroupMember",
        "BuildingTile",
        "Collect",
        "Level",
        "Burning",
        "EffectAdded",
        "EffectRemoved",
        "Effects",
        "Flying",
        "Healed",
        "Poisoned",
        "Farm",
        "Cloud",
        "DropChest",
        "AutoEquipCmd",
        "EquipItemCmd",
        "Equipment",
        "UnEquipAllCmd",
        "UnEquipItemCmd",
        "UpgradeItemsCmd",
        "VisualEffectMove",
        "PurchaseTile",
        "ResourceFactory",
        "SelectedBuilding",
        "SelectedUnitGroup",
        "VFXTime",
        "Summoner",
        "UnitGroup",
        "Upgrade",
        "HealedListener",
        "HealthListener",
        "Hero",
        "Id",
        "InBattleListener",
        "InBattleRemovedListener",
        "LevelListener",
        "LoadBattleListener",
        "Mergeable",
        "MergeId",
        "MoveSpeedModifier",
        "MoveSpeedModifierListener",
        "MoveSpeedModifierRemovedListener",
        "MovingListener",
        "MovingRemovedListener",
        "NextBattleTimerListener",
        "NextBattleTimerRemovedListener",
        "Orthographic",
        "PickUp",
        "PickUpListener",
        "PickUpRemovedListener",
        "PoisonedListener",
        "PoisonedRemovedListener",
        "Position",
        "PositionListener",
        "Prefab",
        "PutDown",
        "PutDownListener",
        "RemainingTime",
        "RemainingTimeListener",
        "RemainingTimeRemovedListener",
        "ResourceFactoryListener",
        "Rotation",
        "RotationListener",
        "Scale",
        "ScaleListener",
        "SelectedBuildingListener",
        "SelectedBuildingRemovedListener",
        "SelectedUnitGroupListener",
        "SelectedUnitGroupRemovedListener",
        "SpeedUpListener",
        "SpeedUpRemovedListener",
        "TryMerge",
        "UnitInfoSelect",
        "UnitInfoSelectListener",
        "UnitItemSelect",
        "UnitItemSelectListener",
        "UnitSelect",
        "UnlockChest",
        "UpgradeItemsCmdListener",
        "View",
        "VisualEffect",
        "Warrior"
    };

    /// <summary>
    /// Entry i is the component type for index i, written fully qualified when it has a namespace.
    /// Index 82 is BrataRen.RaidNation.Battle.HealthComponent, matching Health = 82, and index 156
    /// is the unqualified PositionComponent, matching Position = 156.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(AcademyHeroSelectComponent),
        typeof(AcademyHeroSelectListenerComponent),
        typeof(AllyListenerComponent),
        typeof(AreaComponent),
        typeof(AreaListenerComponent),
        typeof(ArenaComponent),
        typeof(ArenaListenerComponent),
        typeof(AssignedGroupListenerComponent),
        typeof(AssignedGroupRemovedListenerComponent),
        typeof(AttackingListenerComponent),
        typeof(AttackingRemovedListenerComponent),
        typeof(AttackListenerComponent),
        typeof(AttackSpeedModifier),
        typeof(BattleCompletedListenerComponent),
        typeof(BattleStartCountdownListenerComponent),
        typeof(BattleStartCountdownRemovedListenerComponent),
        typeof(BuildingComponent),
        typeof(BuildingListenerComponent),
        typeof(BurningListenerComponent),
        typeof(BurningRemovedListenerComponent),
        typeof(CameraBoundsComponent),
        typeof(CameraComponent),
        typeof(CampAreaComponent),
        typeof(CheckAutoBattle),
        typeof(ChestAreaComponent),
        typeof(ChestComponent),
        typeof(ChestListenerComponent),
        typeof(ChestRemovedListenerComponent),
        typeof(CollectListenerComponent),
        typeof(CollectResourceListenerComponent),
        typeof(CollectResourceRemovedListenerComponent),
        typeof(CreateChestComponent),
        typeof(DamageListenerComponent),
        typeof(DeadListenerComponent),
        typeof(DestroyedComponent),
        typeof(DestroyedListenerComponent),
        typeof(DraggableComponent),
        typeof(DraggableListenerComponent),
        typeof(DropChestListenerComponent),
        typeof(EffectAddedListenerComponent),
        typeof(EffectRemovedListenerComponent),
        typeof(EnemyListenerComponent),
        typeof(EquipmentListenerComponent),
        typeof(ExecutedEffectsListenerComponent),
        typeof(FinaliseMergeComponent),
        typeof(FlyingListenerComponent),
        typeof(FlyingRemovedListenerComponent),
        typeof(Game.Features.Move.Component.TapableComponent),
        typeof(Game.Features.UI.Components.CollectResourceComponent),
        typeof(GameStationaryListenerComponent),
        typeof(GameStationaryRemovedListenerComponent),
        typeof(BrataRen.RaidNation.Ability.AddAbilityCmd),
        typeof(BrataRen.RaidNation.Ability.ExecuteAbilityEffectCmd),
        typeof(BrataRen.RaidNation.Ability.ExecutedEffectsComponent),
        typeof(BrataRen.RaidNation.Ability.OnAttackTriggerComponent),
        typeof(BrataRen.RaidNation.Ability.OnDamagedTriggerComponent),
        typeof(BrataRen.RaidNation.Ability.OnDeathTriggerComponent),
        typeof(BrataRen.RaidNation.Ability.OnKillTriggerComponent),
        typeof(BrataRen.RaidNation.Ability.OnPassiveTriggerComponent),
        typeof(BrataRen.RaidNation.Ability.OnStartTriggerComponent),
        typeof(BrataRen.RaidNation.AssignedGroupComponent),
        typeof(BrataRen.RaidNation.BarrackComponent),
        typeof(BrataRen.RaidNation.Battle.AllyComponent),
        typeof(BrataRen.RaidNation.Battle.AttackComponent),
        typeof(BrataRen.RaidNation.Battle.AttackerComponent),
        typeof(BrataRen.RaidNation.Battle.AttackingComponent),
        typeof(BrataRen.RaidNation.Battle.AttackTimerComponent),
        typeof(BrataRen.RaidNation.Battle.AutoBattledComponent),
        typeof(BrataRen.RaidNation.Battle.BattleActiveComponent),
        typeof(BrataRen.RaidNation.Battle.BattleCompletedComponent),
        typeof(BrataRen.RaidNation.Battle.BattleInfoComponent),
        typeof(BrataRen.RaidNation.Battle.BattleNumberComponent),
        typeof(BrataRen.RaidNation.Battle.BattleSessionComponent),
        typeof(BrataRen.RaidNation.Battle.BattleStartCountdown),
        typeof(BrataRen.RaidNation.Battle.BlockAttackingComponent),
        typeof(BrataRen.RaidNation.Battle.BlockMovementComponent),
        typeof(BrataRen.RaidNation.Battle.DamageComponent),
        typeof(BrataRen.RaidNation.Battle.DamageModifierComponent),
        typeof(BrataRen.RaidNation.Battle.DeadComponent),
        typeof(BrataRen.RaidNation.Battle.DroppedGoldComponent),
        typeof(BrataRen.RaidNation.Battle.EnemyComponent),
        typeof(BrataRen.RaidNation.Battle.EnterBattleCmd),
        typeof(BrataRen.RaidNation.Battle.HealthComponent),
        typeof(BrataRen.RaidNation.Battle.HealthResistanceComponent),
        typeof(BrataRen.RaidNation.Battle.HitComponent),
        typeof(BrataRen.RaidNation.Battle.InBattleComponent),
        typeof(BrataRen.RaidNation.Battle.KilledComponent),
        typeof(BrataRen.RaidNation.Battle.LoadBattleComponent),
        typeof(BrataRen.RaidNation.Battle.MeleeAttackComponent),
        typeof(BrataRen.RaidNation.Battle.MovementComponent),
        typeof(BrataRen.RaidNation.Battle.MoveToAreaComponent),
        typeof(BrataRen.RaidNation.Battle.MoveToAreaSpeedComponent),
        typeof(BrataRen.RaidNation.Battle.MovingComponent),
        typeof(BrataRen.RaidNation.Battle.MultiTargetProjectileComponent),
        typeof(BrataRen.RaidNation.Battle.NextBattleTimer),
        typeof(BrataRen.RaidNation.Battle.NormalProjectileComponent),
        typeof(BrataRen.RaidNation.Battle.PiercingProjectileComponent),
        typeof(BrataRen.RaidNation.Battle.ProjectileComponent),
        typeof(BrataRen.RaidNation.Battle.RangedAttackComponent),
        typeof(BrataRen.RaidNation.Battle.SpeedUpComponent),
        typeof(BrataRen.RaidNation.Battle.StationaryComponent),
        typeof(BrataRen.RaidNation.Battle.TargetComponent),
        typeof(BrataRen.RaidNation.Battle.UnitComponent),
        typeof(BrataRen.RaidNation.BattleGroupComponent),
        typeof(BrataRen.RaidNation.BattleGroupMemberComponent),
        typeof(BrataRen.RaidNation.BuildingTileComponent),
        typeof(BrataRen.RaidNation.CollectComponent),
        typeof(BrataRen.RaidNation.Data.LevelComponent),
        typeof(BrataRen.RaidNation.Effect.BurningComponent),
        typeof(BrataRen.RaidNation.Effect.EffectAddedComponent),
        typeof(BrataRen.RaidNation.Effect.EffectRemovedComponent),
        typeof(BrataRen.RaidNation.Effect.EffectsComponent),
        typeof(BrataRen.RaidNation.Effect.FlyingComponent),
        typeof(BrataRen.RaidNation.Effect.HealedComponent),
        typeof(BrataRen.RaidNation.Effect.PoisonedComponent),
        typeof(BrataRen.RaidNation.FarmComponent),
        typeof(BrataRen.RaidNation.Features.Camera.Components.CloudComponent),
        typeof(BrataRen.RaidNation.Features.Chest.DropChestComponent),
        typeof(BrataRen.RaidNation.Features.Item.Components.AutoEquipCmdComponent),
        typeof(BrataRen.RaidNation.Features.Item.Components.EquipItemCmdComponent),
        typeof(BrataRen.RaidNation.Features.Item.Components.EquipmentComponent),
        typeof(BrataRen.RaidNation.Features.Item.Components.UnEquipAllCmdComponent),
        typeof(BrataRen.RaidNation.Features.Item.Components.UnEquipItemCmdComponent),
        typeof(BrataRen.RaidNation.Features.Item.Components.UpgradeItemsCmdComponent),
        typeof(BrataRen.RaidNation.Features.VisualEffect.Component.VisualEffectMoveComponent),
        typeof(BrataRen.RaidNation.PurchaseTileComponent),
        typeof(BrataRen.RaidNation.ResourceFactoryComponent),
        typeof(BrataRen.RaidNation.SelectedBuildingComponent),
        typeof(BrataRen.RaidNation.SelectedUnitGroupComponent),
        typeof(BrataRen.RaidNation.Services.VFXTimeComponent),
        typeof(BrataRen.RaidNation.SummonerComponent),
        typeof(BrataRen.RaidNation.UnitGroupComponent),
        typeof(BrataRen.RaidNation.UpgradeComponent),
        typeof(HealedListenerComponent),
        typeof(HealthListenerComponent),
        typeof(HeroComponent),
        typeof(IdComponent),
        typeof(InBattleListenerComponent),
        typeof(InBattleRemovedListenerComponent),
        typeof(LevelListenerComponent),
        typeof(LoadBattleListenerComponent),
        typeof(MergeableComponent),
        typeof(MergeIdComponent),
        typeof(MoveSpeedModifier),
        typeof(MoveSpeedModifierListenerComponent),
        typeof(MoveSpeedModifierRemovedListenerComponent),
        typeof(MovingListenerComponent),
        typeof(MovingRemovedListenerComponent),
        typeof(NextBattleTimerListenerComponent),
        typeof(NextBattleTimerRemovedListenerComponent),
        typeof(OrthographicComponent),
        typeof(PickUpComponent),
        typeof(PickUpListenerComponent),
        typeof(PickUpRemovedListenerComponent),
        typeof(PoisonedListenerComponent),
        typeof(PoisonedRemovedListenerComponent),
        typeof(PositionComponent),
        typeof(PositionListenerComponent),
        typeof(PrefabComponent),
        typeof(PutDownComponent),
        typeof(PutDownListenerComponent),
        typeof(RemainingTimeComponent),
        typeof(RemainingTimeListenerComponent),
        typeof(RemainingTimeRemovedListenerComponent),
        typeof(ResourceFactoryListenerComponent),
        typeof(RotationComponent),
        typeof(RotationListenerComponent),
        typeof(ScaleComponent),
        typeof(ScaleListenerComponent),
        typeof(SelectedBuildingListenerComponent),
        typeof(SelectedBuildingRemovedListenerComponent),
        typeof(SelectedUnitGroupListenerComponent),
        typeof(SelectedUnitGroupRemovedListenerComponent),
        typeof(SpeedUpListenerComponent),
        typeof(SpeedUpRemovedListenerComponent),
        typeof(TryMergeComponent),
        typeof(UnitInfoSelectComponent),
        typeof(UnitInfoSelectListenerComponent),
        typeof(UnitItemSelectComponent),
        typeof(UnitItemSelectListenerComponent),
        typeof(UnitSelectComponent),
        typeof(UnlockChestComponent),
        typeof(UpgradeItemsCmdListenerComponent),
        typeof(ViewComponent),
        typeof(VisualEffectComponent),
        typeof(WarriorComponent)
    };
}
