/*
 * Fills one quest row from config and live quest state: reward amount, description, collect-type
 * icon, progress text and bar, and a collect button. Set must run before any click, because it
 * stores the quest id and quest context that the click handler uses. Static text and the icon come
 * from the config entity. Visibility and progress come from the quest entity returned by
 * QuestHelper. If no quest entity is found, the progress widgets and button keep whatever state
 * they had.
 */
using BrataRen.Prototype;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace DefaultNamespace
{
    public class QuestElement : MonoBehaviour {
        [SerializeField]
        private TextMeshProUGUI rewardText;

        [SerializeField]
        private TextMeshProUGUI infoText;

        [SerializeField]
        private TextMeshProUGUI progressText;

        [SerializeField]
        private Image progressImage;
        
        [SerializeField]
        private Image collectTypeImage;

        [SerializeField]
        private GameObject progressContainer;

        [SerializeField]
        private Button collectButton;

        [SerializeField]
        private Sprite[] collectTypeSprites;
        
        private string _questId;
        private QuestContext _questContext;

        private void Start()
        {
            collectButton.onClick.AddListener(OnClickCollectButton);
        }

        private void OnClickCollectButton()
        {
            // The click does not change the quest itself; it creates an entity carrying a collect
            // command for this quest id, for the quest context's systems to handle.
            _questContext.CreateEntity().AddQuestCollectCmd(_questId);
            AppServices.Audio.PlayEffect("tap", 1f, 1f);
        }

        public virtual void Set(string questId)
        {
            _questContext = Contexts.sharedInstance.quest;
            _questId = questId;
            ConfigEntity configEntity = ConfigManager.GetConfigEntity(questId);
            rewardText.text = configEntity.questConfig.collectAmount.ToString();
            infoText.text = configEntity.questConfig.description;
            //icon
            var collectTypeSprite = collectTypeSprites[0];
            // Any collect type other than the two listed keeps the first sprite.
            switch (configEntity.questConfig.collectType)
            {
                case "collectGold":
                    collectTypeSprite = collectTypeSprites[0];
                    break;
                case "collectMeat":
                    collectTypeSprite = collectTypeSprites[1];
                    break;
            }
            collectTypeImage.sprite = collectTypeSprite;
            
            int goalAmount = configEntity.questConfig.goalAmount;
            var questEntity = QuestHelper.GetQuestEntity(_questId);
            if (questEntity != null)
            {
                QuestEntity quest = (QuestEntity) questEntity;
                var questData = quest.quest.data;
                string questType = questData.questType;
                bool isComplete = questData.isComplete;
                // Progress is hidden once the quest is complete. The button shows only when the
                // quest is complete and not yet collected.
                progressContainer.SetActive(!isComplete);
                bool isCollected = questData.isCollected;
                collectButton.gameObject.SetActive(isComplete && !isCollected);
                // A complete quest leaves current at 0, so the hidden bar reads "0/goal" with an
                // empty fill.
                int current = 0;
                if (!isComplete)
                {
                    current = questData.current;
                }

                progressText.text = current + "/" + goalAmount;
                // Both operands are cast to float so the division is not integer division; for
                // example, 3 of 10 gives 0.3 instead of 0.
                progressImage.fillAmount = (float) current / (float) goalAmount;
            }
        }
    }
}
