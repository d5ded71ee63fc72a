/*
 * Shows one owned hero in a selection list: its sprite, level, a gray overlay when placed, and a
 * level badge that tells whether the next level's meat cost can be paid. Set fills the fields and
 * draws the badge, and the badge is redrawn on each currency report through the listener added in
 * Awake. A click, when the tutorial allows unit upgrades, creates a game entity naming the unit,
 * presents UnitInfoPopup, dispatches the unit-selected event and plays a tap sound.
 */
using BrataRen.MenuSystem;
using BrataRen.RaidNation.Services;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HeroSelectItem : MonoBehaviour, ICurrencyListener
{
    [SerializeField] private Button selectButton;
    [SerializeField] private Image heroSprite;
    [SerializeField] private TextMeshProUGUI levelText;
    [SerializeField] private Image levelSprite;
    [SerializeField] private Sprite UpgradeableLevelSprite;
    [SerializeField] private Sprite NotUpgradeableLevelSprite;
    [SerializeField] private GameObject grayOut;

    public bool IsPlaced { get; private set; }
    public string unitUid;
    public string unitId;
    public int unitLevel;
    public string[] unitEquipment;

    private void Awake()
    {
        selectButton.onClick.AddListener(OnSelectButtonClicked);
        Contexts.sharedInstance.player.playerDataEntity.AddCurrencyListener(this);
    }

    private void OnDestroy()
    {
        selectButton.onClick.RemoveAllListeners();
        Contexts.sharedInstance.player.playerDataEntity.RemoveCurrencyListener(this);
    }

    private void OnSelectButtonClicked()
    {
        // Clicks are ignored while the tutorial manager says units cannot be upgraded.
        if (GameServices.TutorialManager.CanUpgradeUnit() == false)
        {
            return;
        }
        
        var entity = Contexts.sharedInstance.game.CreateEntity();
        // The unit is passed along as a component on a new entity, not handed to the popup
        // directly.
        entity.AddUnitInfoSelect(unitUid, false);
        Main.Instance.menuManager.Present<UnitInfoPopup>();
        GameEvents.OnUnitSelected.Dispatch(null);
        AppServices.Audio.PlayEffect("tap");
    }

    public virtual void Set(string unitUid, string unitId, int unitLevel, string[] equipment, bool isPlaced)
    {
        if (isPlaced)
        {
            grayOut.gameObject.SetActive(true);
            IsPlaced = true;
        }
        else
        {
            grayOut.gameObject.SetActive(false);
            IsPlaced = false;
        }
        
        var configEntity = ConfigManager.GetConfigEntity(unitId);

        this.unitId = unitId;
        this.unitUid = unitUid;
        unitEquipment = equipment;
        this.unitLevel = unitLevel;

        levelText.text = $"{unitLevel}";
        
        heroSprite.sprite = SpriteManager.GetSprite(configEntity.info.image);
        UpdateUpgradeUi();
    }

    private void UpdateUpgradeUi()
    {
        var isUpgradeable = false;
        
        // Cost is asked for the level after the current one; for example, unitLevel 4 asks for the
        // cost of level 5.
        var cost = GameServices.Stat.GetUpgradeMeatCost(unitId, unitLevel + 1);
        bool canAfford = GameServices.Wallet.CanAfford("meat", cost);
        
        // A negative cost counts as not upgradeable even when CanAfford returns true.
        if (canAfford && cost >= 0)
        {
            isUpgradeable = true;
        }

        levelSprite.sprite = isUpgradeable ? UpgradeableLevelSprite : NotUpgradeableLevelSprite;
    }

    public void OnCurrency(PlayerEntity entity, System.Collections.Generic.Dictionary<string, double> dict)
    {
        UpdateUpgradeUi();
    }
}
