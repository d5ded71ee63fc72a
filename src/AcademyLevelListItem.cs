/*
 * Academy level row. Set labels the level, shows the level-required marker and rebuilds a child
 * list, with one AcademyHeroSelectItem for each unit id that the AcademyLevelData config lists for
 * that level.
 */
using TMPro;
using UnityEngine;

public class AcademyLevelListItem : MonoBehaviour
{
    [SerializeField]
    private ListController AcademyHeroSelectListController;
    [SerializeField]
    private TextMeshProUGUI LevelText;
    [SerializeField]
    private GameObject levelRequired;

    public virtual void Set(int currentLevel)
    {
        // currentLevel is zero-based and also indexes unitTypes, so level 0 displays "LEVEL 1".
        LevelText.text = "LEVEL " + (currentLevel + 1);
        levelRequired.SetActive(true);
        AcademyHeroSelectListController.ClearList();
        ConfigEntity config = ConfigManager.GetConfigEntity("AcademyLevelData");
        var unitTypes = config.academyLevelDataConfig.unitTypes[currentLevel];
        AcademyHeroSelectListController.CreateList(unitTypes.Length, (i, go)=> {
            go.GetComponent<AcademyHeroSelectItem>().Set(unitTypes[i]);
        });
    }
}
