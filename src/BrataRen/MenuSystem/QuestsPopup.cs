using System.Collections.Generic;
using System.Linq;
using BrataRen.Prototype;
using BrataRen.RaidNation.Features.Quest;
using DefaultNamespace;
using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.MenuSystem
{
    /// <summary>
    /// Lists the player's quests, one QuestElement row per quest not yet collected, in the order
    /// of their chains in the quest config. A row's Collect button sends the QuestCollectCmd; the
    /// list is rebuilt whenever a quest changes or goes while the popup is shown.
    /// </summary>
    public class QuestsPopup : Menu, IQuestListener, IQuestRemovedListener
    {
        public ListController QuestListController;

        [SerializeField] private Button closeButton;

        private void Awake()
        {
            closeButton.onClick.AddListener(OnCloseButton);

            // Quest events are broadcast, so a fresh entity carries the listeners.
            QuestEntity questEntity = Contexts.sharedInstance.quest.CreateEntity();
            questEntity.AddQuestListener(this);
            questEntity.AddQuestRemovedListener(this);
        }

        private void OnDestroy()
        {
            closeButton.onClick.RemoveAllListeners();
        }

        protected override void OnBeforeAppear()
        {
            base.OnBeforeAppear();
            UpdateList();
        }

        public void OnQuest(QuestEntity entity, QuestData data)
        {
            if (gameObject.activeSelf)
                UpdateList();
        }

        public void OnQuestRemoved(QuestEntity entity)
        {
            if (gameObject.activeSelf)
                UpdateList();
        }

        private void OnCloseButton()
        {
            AppServices.Audio.PlayEffect("tap");
            menuManager.Close<QuestsPopup>();
        }

        private void UpdateList()
        {
            List<string> chains = QuestHelper.GetChainTypes();
            List<string> questIds = Contexts.sharedInstance.quest.GetEntities(QuestMatcher.Quest)
                .Where(q => !q.quest.data.isCollected)
                .OrderBy(q => chains.IndexOf(ConfigManager.GetConfigEntity(q.id.value).questConfig.chain))
                .Select(q => q.id.value)
                .ToList();

            QuestListController.CreateList(questIds.Count, (i, go) => go.GetComponent<QuestElement>().Set(questIds[i]));
        }
    }
}
