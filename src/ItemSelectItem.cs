/*
 * Shows one owned item looked up by its uid: sprite, rarity-colored background and a star row. A
 * click adds a UI entity carrying the uid and dispatches the item-selected event.
 */
using BrataRen.Prototype;
using BrataRen.RaidNation.Services;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ItemSelectItem : MonoBehaviour
{
    [SerializeField] private Button selectButton;
    [SerializeField] private Image itemImage;
    [SerializeField] private Image itemBackground;
    [SerializeField] private Image[] itemStars;
    [SerializeField] private TextMeshProUGUI amount;

    private string itemUid;

    private void Awake()
    {
        selectButton.onClick.AddListener(OnSelectButtonClicked);
    }

    private void OnDestroy()
    {
        selectButton.onClick.RemoveAllListeners();
    }

    private void OnSelectButtonClicked()
    {
        var entity = Contexts.sharedInstance.ui.CreateEntity();
        entity.AddSelectItemUi(itemUid);
        GameEvents.OnItemSelected.Dispatch(null);
    }

    public virtual void Set(string itemUid)
    {
        this.itemUid = itemUid;
        var itemData = Contexts.sharedInstance.player.playerDataEntity.items.dict[itemUid];
        var configEntity = ConfigManager.GetConfigEntity(itemData.id);
        amount.gameObject.SetActive(false);
        
        itemImage.sprite = SpriteManager.GetSprite(configEntity.info.image);
        itemBackground.color = GameUtils.GetRarityColor(configEntity.itemConfig.rarity);

        // One star is colored per level up to the config's max level, so itemStars needs at least
        // maxLevel entries. Example: level 2 of max 5 makes stars 0 and 1 yellow and stars 2 to 4
        // white.
        for (int i = 0; i < configEntity.itemConfig.maxLevel; i ++)
        {
            var color = Color.white;
            if (i <= itemData.level - 1)
            {
                color = Color.yellow;
            }
            
            itemStars[i].color = color;
        }
    }
}
