/*
 * Academy hero tile. Set stores a unit id and shows the sprite named by that unit's config image.
 * Each button click creates a new game entity that carries the stored id as an AcademyHeroSelect
 * component.
 */
using UnityEngine;
using UnityEngine.UI;

public class AcademyHeroSelectItem : MonoBehaviour
{
    [SerializeField]
    private Button selectButton;
    [SerializeField]
    private Image heroSprite;

    private string unitType;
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
        // If the button is clicked before Set has run, unitType is still null, so the new
        // component gets a null type.
        var entity = Contexts.sharedInstance.game.CreateEntity();
        entity.AddAcademyHeroSelect(this.unitType);

    }

    public virtual void Set(string unitId)
    {
        unitType = unitId;
        ConfigEntity config = ConfigManager.GetConfigEntity(unitId);
        heroSprite.sprite = SpriteManager.GetSprite(config.info.image);
    }
}
