/*
 * A list item that shows a unit's level and its config image, and keeps its type, level and placed
 * flag; SetUpgrade fills them all from one config id.
 */
using BrataRen.RaidNation.Services.Backend;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class EditorSelectItem : MonoBehaviour
{

    [SerializeField]
    private Image heroSprite;
    [SerializeField]
    private TextMeshProUGUI levelText;

    public string unitType;
    public int unitLevel;
    bool isUpgrade = false;
    public bool IsPlaced { get; private set; }


    public virtual void SetUpgrade(string unitId, int level, bool isPlaced)
    {
        // The id must name an existing config entity, because its info.image selects the sprite.
        ConfigEntity config = ConfigManager.GetConfigEntity(unitId);

        unitType = unitId;
        unitLevel = level;
        IsPlaced = isPlaced;
        levelText.text = string.Format("Level {0}", level);
        heroSprite.sprite = SpriteManager.GetSprite(config.info.image);
    }

}
