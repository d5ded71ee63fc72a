/*
 * Drives the camp screen's HUD and buttons. Awake attaches this menu as an Entitas event listener
 * to the player data entity and to new UI, quest and game entities, so player level, XP, currency,
 * arena, timers, profile and quest changes are pushed into text and image widgets as they happen.
 * OnBeforeAppear refreshes the values that are not pushed (win ratio, name, avatar, leaderboard
 * visibility, quest badge) and presents any pending level-up or new-arena popup. OnAfterAppear
 * signals camp loaded only if neither popup came up. Button handlers wired in Start open popups,
 * show tooltips, toggle the auto-battle flag or start a battle, and Update paces the periodic
 * shake animations.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Entitas;
using System;

using BrataRen.RaidNation;
using BrataRen.RaidNation.Services;
using BrataRen.RaidNation.Services.Backend;
using BrataRen.RaidNation.Player;
using BrataRen.RaidNation.Battle;
using BrataRen.RaidNation.Features.Quest;
using BrataRen.Prototype;
using UI.Menus;

namespace BrataRen.MenuSystem
{
    /// <summary>
    /// Each listener interface's callback updates one area of the HUD, driven by the entity it was
    /// attached to in Awake.
    /// </summary>
    public class InGameMenu : Menu, IPlayerLevelListener, IXPListener, ICampListener, IAutoBattleEnabledListener, IArenaListener, IAutoBattleEnabledRemovedListener, IHeroPopupUiListener, ICurrencyListener, INextBattleTimerListener, INextBattleTimerRemovedListener, IBattleKeyTimeListener, IPlayerInfoListener, ILevelUpUiListener, INewArenaUiListener, IQuestListener, IQuestRemovedListener
    {
        public Button fight;
        public Button heroesButton;
        public Button profileImageButton;
        public Button trophyButton;
        public Button settingsButton;
        public Button leaderboardButton;
        public Button questsButton;

        public TextMeshProUGUI armyPower, levelText;

        [SerializeField] private TextMeshProUGUI trophyText;

        public TextMeshProUGUI battleKeyText;
        public Image battleKeyBar;

        public TextMeshProUGUI goldText;
        public TextMeshProUGUI meatText;
        public TextMeshProUGUI arenaText;
        public TextMeshProUGUI battleKeyTimerText;

        /// <summary>
        /// These widgets are switched between their no-token, auto-on and auto-off looks by
        /// UpdateAutoBattleButton.
        /// </summary>
        [Header("AutoBattle")] [SerializeField]
        private Button autoBattleButton;

        [SerializeField] private TextMeshProUGUI autoBattleText;
        [SerializeField] private TextMeshProUGUI battleText;
        [SerializeField] private Sprite autoBattleOnSprite;
        [SerializeField] private Sprite autoBattleOffSprite;
        [SerializeField] private GameObject autoBattleAmountContainer;
        [SerializeField] private TextMeshProUGUI autoBattleAmountText;

        [SerializeField] private TextMeshProUGUI nameText;
        /// <summary>
        /// While a NextBattleTimer component exists, nextMatchText shows its countdown and
        /// battleText is hidden in its place.
        /// </summary>
        [SerializeField] private TextMeshProUGUI nextMatchText;
        [SerializeField] private Button cancelNextMatchButton;
        [SerializeField] private WinLoseRatioUI playerRatioUI;
        [SerializeField] private UISwipeFinger finger;

        [SerializeField] private Button levelTooltipButton;
        [SerializeField] private Button goldTooltipButton;

        /// <summary>
        /// Visible only while at least one quest is complete but not yet collected; the text shows
        /// that count.
        /// </summary>
        public GameObject questCollectBadge;
        public TextMeshProUGUI questCollectText;
        public Image xpBar;

        public Image profileImage;

        /// <summary>
        /// Cached in Awake and used by the auto-battle methods to read and flip
        /// isAutoBattleEnabled.
        /// </summary>
        private PlayerEntity playerEntity;
        private UiContext _uiContext;
        private QuestContext _questContext;
        private Animator chestAnimator;
        private bool hasChest;
        /// <summary>
        /// Seconds left until the next chest shake; it is reset to CHEST_SHAKE_TIME each time it
        /// fires.
        /// </summary>
        private float chestShakeTimer;
        private Animator autoAnimator;
        /// <summary>
        /// Set by UpdateAutoBattleButton: true only while the player holds at least one auto-battle
        /// token, which lets Update shake the button.
        /// </summary>
        private bool hasAutoBattle;
        private float autoBattleShakeTimer;
        private Camera mainCamera;


        /// <summary>
        /// Runs before Start and before the menu appears, so every listener is in place before
        /// OnBeforeAppear reads the current state.
        /// </summary>
        private void Awake()
        {
            mainCamera = Camera.main;
            this.playerEntity = Contexts.sharedInstance.player.playerDataEntity;
            _uiContext = Contexts.sharedInstance.ui;
            _questContext = Contexts.sharedInstance.quest;


            // This new UI entity exists only to carry the popup-request listeners.
            var uiEntity = _uiContext.CreateEntity();
            uiEntity.AddHeroPopupUiListener(this);
            uiEntity.AddLevelUpUiListener(this);
            uiEntity.AddNewArenaUiListener(this);

            // The local variable hides the field but reads the same player data entity from the
            // shared contexts.
            var playerEntity = Contexts.sharedInstance.player.playerDataEntity;
            playerEntity.AddCurrencyListener(this);
            playerEntity.AddXPListener(this);
            playerEntity.AddPlayerLevelListener(this);
            playerEntity.AddCampListener(this);
            playerEntity.AddBattleKeyTimeListener(this);

            // The quest and game listeners are likewise attached to newly created entities rather
            // than to the entities holding the data.
            var questEntity = _questContext.CreateEntity();
            questEntity.AddQuestListener(this);
            questEntity.AddQuestRemovedListener(this);

            // Cached here because Update needs the animator whenever hasAutoBattle is true, and
            // that flag can be set by any currency or auto-battle callback.
            autoAnimator = autoBattleButton.GetComponent<Animator>();
            this.playerEntity.AddAutoBattleEnabledListener(this);
            this.playerEntity.AddAutoBattleEnabledRemovedListener(this);
            this.playerEntity.AddPlayerInfoListener(this);

            var gameEntity = Contexts.sharedInstance.game.CreateEntity();
            gameEntity.AddNextBattleTimerListener(this);
            gameEntity.AddNextBattleTimerRemovedListener(this);
            gameEntity.AddArenaListener(this);
        }

        protected override void OnBeforeAppear()
        {
            base.OnBeforeAppear();
            AppServices.Audio.PlayMusic("background_music", 1, 1);

            var playerStats = Contexts.sharedInstance.player.playerDataEntity.playerStats;
            // Adding one to both counts keeps the ratio defined with no matches played: 0 wins and
            // 0 losses gives 1/2 = 0.5, and 3 wins with 1 loss gives 4/(2+4) ≈ 0.67.
            float win = playerStats.data.winCount + 1;       
            float lose = playerStats.data.loseCount + 1;
            float ratio = win / (lose + win);   //Totla win/lose calculation
            playerRatioUI.SetRatio(ratio);
            
            var playerInfo = Contexts.sharedInstance.player.playerInfoEntity.playerInfo;
            nameText.text = playerInfo.displayName;

            // avatarUrl must hold a decimal index into the configured profile image list; it is
            // converted to an int and used to look up the sprite name.
            string imageName =ConfigManager.GetConfigEntity("profile_images").profileImageDataConfig.images[System.Convert.ToInt32(playerInfo.avatarUrl)];
            profileImage.sprite = SpriteManager.GetSprite(imageName);
            

            // Check new level UI
            if (Contexts.sharedInstance.ui.hasLevelUpUi)
            {
                menuManager.Present<LevelUpPopup>();
            }

            // Check new arena UI
            if (Contexts.sharedInstance.ui.hasNewArenaUi)
            {
                menuManager.Present<NewArenaPopup>();
            }

            // Re-evaluated on every appearance so the button shows up as soon as the tutorial
            // allows it.
            leaderboardButton.gameObject.SetActive(GameServices.TutorialManager.CanShowLeaderboard());
            UpdateQuestBadge();

            // The swipe-finger hint starts its timer over each time the screen appears.
            finger.ResetTimer();
        }

        /// <summary>
        /// Fires after OnBeforeAppear, so it can see whether that method opened a level-up or
        /// new-arena popup over the camp.
        /// </summary>
        protected override void OnAfterAppear()
        {
            base.OnAfterAppear();
            // Dispatch camp loaded for some tutorial step
            if (!menuManager.IsPresentingPopup<LevelUpPopup>() && !menuManager.IsPresentingPopup<NewArenaPopup>())
            {
                GameEvents.OnCampLoaded.Dispatch(null);
            }
        }

        /// <summary>
        /// The auto-battle button starts hidden; UpdateAutoBattleButton changes its sprite and
        /// interactable state but never its active state.
        /// </summary>
        private void Start()
        {
            autoBattleButton.gameObject.SetActive(false);
            fight.onClick.AddListener(OnClickFightButton);
            heroesButton.onClick.AddListener(OnHeroesButton);
            settingsButton.onClick.AddListener(OnSettingsButton);
            autoBattleButton.onClick.AddListener(OnAutoBattleButton);
            cancelNextMatchButton.onClick.AddListener(OnClickCancelNextButton);
            profileImageButton.onClick.AddListener(OnClickProfileImageButton);
            trophyButton.onClick.AddListener(OnClickTrophyButton);
            leaderboardButton.onClick.AddListener(OnClickLeaderboardButton);
            questsButton.onClick.AddListener(OnClickQuestButton);
            goldTooltipButton.onClick.AddListener(OnClickGold);
            levelTooltipButton.onClick.AddListener(OnClickLevel);
        }

        /// <summary>
        /// Turns the button's world position into screen pixels with the camera cached in Awake,
        /// then asks for a tooltip below the button, offset by the button's rect size.
        /// </summary>
        private void OnClickLevel()
        {
            Vector3 buttonWorldPosition = levelTooltipButton.transform.position;
            Vector3 screenPoint = mainCamera.WorldToScreenPoint(buttonWorldPosition);

            var tooltipData = new TooltipData
            {
                text = "Current user level",
                width = 320,
                offsetSize = levelTooltipButton.GetComponent<RectTransform>().sizeDelta,
                screenPosition = screenPoint,
                preferredDirection = PositionDirection.Bottom
            };

            UITooltipManager.Instance.Show(tooltipData);
        }

        /// <summary>
        /// Same placement as the level tooltip, but with a narrower tooltip width.
        /// </summary>
        private void OnClickGold()
        {
            Vector3 buttonWorldPosition = goldTooltipButton.transform.position;
            Vector3 screenPoint = mainCamera.WorldToScreenPoint(buttonWorldPosition);
            
            var tooltipData = new TooltipData
            {
                text = "Gold",
                width = 260,
                offsetSize =  goldTooltipButton.GetComponent<RectTransform>().sizeDelta,
                screenPosition = screenPoint,
                preferredDirection = PositionDirection.Bottom
            };

            UITooltipManager.Instance.Show(tooltipData);
        }

        private void OnClickQuestButton()
        {
            AppServices.Audio.PlayEffect("tap", 1, 1f);
            menuManager.Present<QuestsPopup>();
        }

        private void OnClickLeaderboardButton()
        {
            AppServices.Audio.PlayEffect("tap", 1, 1f);
            menuManager.Present<LeaderboardPopup>();
        }

        private void OnClickTrophyButton()
        {
            AppServices.Audio.PlayEffect("tap", 1, 1f);
            menuManager.Present<TrophiesPopup>();
        }

        private void OnSettingsButton()
        {
            AppServices.Audio.PlayEffect("tap", 1, 1f);
            menuManager.Present<SettingsPopup>();
        }

        /// <summary>
        /// Hashed once so SetTrigger does not look up the trigger name by string on every shake.
        /// </summary>
        private static readonly int Shake = Animator.StringToHash("shake");

        /// <summary>
        /// Each countdown uses the game time service's delta and runs only while its animator's
        /// object is active in the hierarchy, so it pauses while hidden. When a countdown reaches
        /// zero it restarts at its full interval and fires the shake trigger.
        /// </summary>
        private void Update()
        {
            if (hasChest && chestAnimator.gameObject.activeInHierarchy)
            {
                chestShakeTimer -= GameServices.Time.DeltaTime;
                if (chestShakeTimer <= 0)
                {
                    chestShakeTimer = Constants.Game.CHEST_SHAKE_TIME;
                    chestAnimator.SetTrigger(Shake);
                }
            }
            
            if (hasAutoBattle && autoAnimator.gameObject.activeInHierarchy)
            {
                autoBattleShakeTimer -= GameServices.Time.DeltaTime;
                if (autoBattleShakeTimer <= 0)
                {
                    autoBattleShakeTimer = Constants.Game.AUTO_BATTLE_SHAKE_TIME;
                    autoAnimator.SetTrigger(Shake);
                }
            }
        }

        /// <summary>
        /// Sends the analytics event and closes every menu before checking whether a raid can
        /// start, so the menus close even when the raid is refused.
        /// </summary>
        private void OnClickFightButton()
        {
            AnalyticsUtils.SendUIEvent("play", (GetType().Name));
            Main.Instance.menuManager.CloseAll();

            // Placed camp units are those with a Unit component that are neither Ally nor Enemy;
            // at least one is required.
            var matchables = Contexts.sharedInstance.game.GetGroup(
                GameMatcher.AllOf(GameMatcher.Unit).NoneOf(GameMatcher.Ally, GameMatcher.Enemy));

            if (matchables.count > 0)
            {
                // This only checks that one token is affordable. The entity flagged as an
                // enter-battle command and the queued army sync carry the request onward.
                if (GameServices.Wallet.CanAfford("auto_battle_token", 1d))
                {
                    var combatEntity = Contexts.sharedInstance.game.CreateEntity();
                    combatEntity.isEnterBattleCmd = true;

                    AppServices.Audio.PlayEffect("swipe_to_battle", 1, 1);

                    GameServices.Sync.Add(new ArmySync());
                }
                else
                {
                    GameUtils.CreateFloatingText(Constants.Game.CAMP_AREA_ORIGIN, Color.red,
                        "Out of Tokens!");
                }
            }
            else
            {
                GameUtils.CreateFloatingText(Constants.Game.CAMP_AREA_ORIGIN, Color.red, "Place Unit to Raid!");
            }
        }

        private void OnHeroesButton()
        {
            menuManager.Present<HeroesPopup>();
        }

        /// <summary>
        /// Removes the click handlers from the buttons wired in Start.
        /// </summary>
        private void OnDestroy()
        {
            fight.onClick.RemoveAllListeners();
            autoBattleButton.onClick.RemoveAllListeners();
            heroesButton.onClick.RemoveAllListeners();
            settingsButton.onClick.RemoveAllListeners();
            cancelNextMatchButton.onClick.RemoveAllListeners();
            profileImageButton.onClick.RemoveAllListeners();
            trophyButton.onClick.RemoveAllListeners();
            questsButton.onClick.RemoveAllListeners();
            leaderboardButton.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// Hides the countdown, destroys the unique checkAutoBattle entity and turns auto battle
        /// off.
        /// </summary>
        private void OnClickCancelNextButton()
        {
            AppServices.Audio.PlayEffect("tap", 1, 1f);
            nextMatchText.gameObject.SetActive(false);
            var playerContext = Contexts.sharedInstance.player;
            var gameContext = Contexts.sharedInstance.game;
            gameContext.checkAutoBattleEntity.Destroy();
            // Clearing the flag is what the AutoBattleEnabledRemoved listener reacts to, which
            // refreshes the button's look.
            if (playerContext.playerDataEntity.isAutoBattleEnabled)
                playerContext.playerDataEntity.isAutoBattleEnabled = false;
        }

        private void OnClickProfileImageButton()
        {
            AppServices.Audio.PlayEffect("tap", 1, 1f);
            menuManager.Present<ProfileImagePopup>();
        }

        /// <summary>
        /// On the first tick the countdown takes battleText's place. Seconds are rounded up, so 2.1
        /// shows "3" and 0.4 shows "1".
        /// </summary>
        public void OnNextBattleTimer(GameEntity entity, float value)
        {
            if (!nextMatchText.gameObject.activeInHierarchy)
            {
                nextMatchText.gameObject.SetActive(true);
                battleText.gameObject.SetActive(false);
            }

            nextMatchText.text = String.Format("{0}", Mathf.CeilToInt(value));
        }

        /// <summary>
        /// Puts battleText back once the timer component is removed.
        /// </summary>
        public void OnNextBattleTimerRemoved(GameEntity entity)
        {
            nextMatchText.gameObject.SetActive(false);
            battleText.gameObject.SetActive(true);
        }

        public void OnPlayerLevel(PlayerEntity entity, int level)
        {
            levelText.text = level.ToString();
        }

        /// <summary>
        /// The fill is current XP over the threshold for the current level, with the level capped
        /// at 25 so levels above 25 reuse the level-25 threshold. For example, at level 3 with 150
        /// XP and xpToPass[2] = 300 the bar is half full.
        /// </summary>
        public void OnXP(PlayerEntity entity, int value)
        {
            var levelConfig = ConfigManager.GetConfigEntity("leveling_data");
            int playerLevel = Contexts.sharedInstance.player.playerDataEntity.playerLevel.level;
            playerLevel = Mathf.Min(25, playerLevel);
            int maxXP = levelConfig.levelDataConfig.xpToPass[playerLevel - 1];
            xpBar.fillAmount = (float) value / (float) maxXP;
        }
        
        /// <summary>
        /// Has three outcomes: no tokens (disabled, off sprite, amount hidden), auto on, or auto
        /// off. The currency and auto-battle listeners both call it, so the button follows token
        /// and flag changes.
        /// </summary>
        private void UpdateAutoBattleButton()
        {
            double tokens = GameServices.Wallet.GetCurrency("auto_battle_token");
            if (tokens <= 0)
            {
                autoBattleButton.interactable = false;
                autoBattleButton.image.sprite = autoBattleOffSprite;
                autoBattleText.text = "NO\nTOKEN";
                autoBattleAmountContainer.SetActive(false);
                hasAutoBattle = false;
                return;
            }
            
            autoBattleAmountContainer.SetActive(true);
            hasAutoBattle = true;
            // The token count is shown as the wallet's double converted to text, so 3 shows as
            // "3".
            autoBattleAmountText.text = tokens.ToString();

            if (playerEntity.isAutoBattleEnabled)
            {
                autoBattleButton.interactable = true;
                autoBattleButton.image.sprite = autoBattleOnSprite;
                autoBattleText.text = "AUTO\nON";
            }
            else
            {
                autoBattleButton.interactable = true;
                autoBattleButton.image.sprite = autoBattleOffSprite;
                autoBattleText.text = "AUTO\nOFF";
            }
        }

        public void OnAutoBattleEnabled(PlayerEntity entity)
        {
            UpdateAutoBattleButton();
        }

        public void OnAutoBattleEnabledRemoved(PlayerEntity entity)
        {
            UpdateAutoBattleButton();
        }

        /// <summary>
        /// Only flips the flag; the enabled and removed listeners then redraw the button.
        /// </summary>
        private void OnAutoBattleButton()
        {
            if (playerEntity.isAutoBattleEnabled)
                playerEntity.isAutoBattleEnabled = false;
            else
                playerEntity.isAutoBattleEnabled = true;
        }

        /// <summary>
        /// The request entity is destroyed after opening the heroes popup, so each request is
        /// handled once.
        /// </summary>
        public void OnHeroPopupUi(UiEntity entity)
        {
            OnHeroesButton();
            entity.Destroy();
        }

        /// <summary>
        /// The army power is recomputed from BattleUtils; the heroes dictionary passed in is not
        /// read.
        /// </summary>
        public void OnCamp(PlayerEntity entity, Dictionary<string, CampUnitData> heroes)
        {
            armyPower.text = BattleUtils.GetPlayerArmyPower().ToString();
        }

        /// <summary>
        /// Every value is read back from the wallet instead of the passed dictionary. With 3 tokens
        /// and a maximum of 5, the bar is 0.6 full and the text reads "3/5"; trophies are shown
        /// raw, while gold and meat go through FormatNumber.
        /// </summary>
        public void OnCurrency(PlayerEntity entity, Dictionary<string, double> dict)
        {
            var wallet = GameServices.Wallet;
            double trophies = wallet.GetCurrency("trophy");
            double gold = wallet.GetCurrency("gold");
            double meat = wallet.GetCurrency("meat");
            double autoBattleToken = wallet.GetCurrency("auto_battle_token");
            
            battleKeyBar.fillAmount = (float) (autoBattleToken / Constants.Currencies.MAX_BATTLE_TOKEN);

            battleKeyText.text = autoBattleToken + "/" + Constants.Currencies.MAX_BATTLE_TOKEN;
            trophyText.text = trophies.ToString();
            goldText.text = UIUtils.FormatNumber(gold);
            meatText.text = UIUtils.FormatNumber(meat);

            UpdateAutoBattleButton();
        }

        /// <summary>
        /// The cast applies before the division, so 125.7 seconds remaining becomes 125, which
        /// shows "IN 2:05"; the ":00" format pads the seconds to two digits.
        /// </summary>
        public void OnBattleKeyTime(PlayerEntity entity, float time)
        {
            float remainingTime = Constants.Game.BATTLE_KEY_TIME - time;
            
            var formattedTime = $"{(int) remainingTime / 60}:{(int) remainingTime % 60:00}";
            battleKeyTimerText.text = $"IN {formattedTime}";
        }

        /// <summary>
        /// Only the arena level is shown; the id and trophy requirement are not used here.
        /// </summary>
        public void OnArena(GameEntity entity, string currentId, int currentLevel, int requiredTrophyForNextLevel)
        {
            arenaText.text = currentLevel.ToString();
        }

        /// <summary>
        /// Uses the same index-into-config avatar lookup as OnBeforeAppear.
        /// </summary>
        public void OnPlayerInfo(PlayerEntity entity, string displayName, string avatarUrl)
        {
            nameText.text = displayName;
            string imageName =ConfigManager.GetConfigEntity("profile_images").profileImageDataConfig.images[System.Convert.ToInt32(avatarUrl)];
            profileImage.sprite = SpriteManager.GetSprite(imageName);
        }

        /// <summary>
        /// If the camp screen is not current or a tutorial step is active, nothing is shown now;
        /// the hasLevelUpUi check in OnBeforeAppear presents the popup later.
        /// </summary>
        public void OnLevelUpUi(UiEntity entity, long gold, int meat, int token)
        {
            // Skip if tutorial is running
            if (menuManager.IsPresentingMenu<InGameMenu>() && AppServices.TutorialService.GetCurrentStepId() == null)
            {
                menuManager.Present<LevelUpPopup>();
            }
        }

        /// <summary>
        /// Same deferral as the level-up popup but without the tutorial check; OnBeforeAppear
        /// covers the case where another menu is current.
        /// </summary>
        public void OnNewArenaUi(UiEntity entity, int heart)
        {
            if (menuManager.IsPresentingMenu<InGameMenu>())
            {
                menuManager.Present<NewArenaPopup>();
            }
        }

        /// <summary>
        /// Counts completed, uncollected quests from scratch on every call. For example, two
        /// complete quests with one already collected show "1", and a count of zero hides the
        /// badge.
        /// </summary>
        private void UpdateQuestBadge()
        {
            var questEntities = _questContext.GetEntities(QuestMatcher.Quest);
            int badgeCount = 0;

            foreach (var questEntity in questEntities)
            {
                var questData = questEntity.quest.data;
                if (questData.isComplete && !questData.isCollected)
                {
                    badgeCount++;
                }
            }

            questCollectBadge.gameObject.SetActive(badgeCount > 0);
            questCollectText.text = badgeCount.ToString();
        }

        /// <summary>
        /// Any quest change or removal triggers a full recount rather than an incremental update.
        /// </summary>
        public void OnQuest(QuestEntity entity, QuestData data)
        {
            UpdateQuestBadge();
        }

        public void OnQuestRemoved(QuestEntity entity)
        {
            UpdateQuestBadge();
        }
    }
}
