using System.Collections.Generic;
using BrataRen.Framework.Core.EventSystem;
using BrataRen.Framework.Core.Pattern;
using BrataRen.Framework.Core.Pattern.Interface;
using BrataRen.Framework.Services.Database;
using Newtonsoft.Json;
using UnityEngine;

namespace BrataRen.Framework.Services.Tutorial
{
    /// <summary>
    /// Runs the tutorial groups listed in the graph resource ({"root step id": [ordered step ids]}).
    /// Triggering a group makes its root step current; each next step completes the current one,
    /// and passing the last step ends the group (the current step becomes null, the group id
    /// stays). Every change of the current step raises "step_changed" with "step_id". Completed
    /// steps and the group in progress are saved as one string under the tutorial key. The current
    /// step's display (Resources/Tutorial/TutorialSteps/&lt;step id&gt;) is shown on the tutorial canvas.
    /// </summary>
    public class TutorialService : AbstractService, ITutorialService
    {
        private class TutorialData
        {
            public HashSet<string> completedSteps = new HashSet<string>();
            public string lastGroup;
        }

        [ServiceDependency(typeof(IPersistencyService))]
        private readonly IPersistencyService persistencyService;

        private Dictionary<string, List<string>> groups;
        private TutorialData data;
        private string currentGroupId;
        private string currentStepId;
        private GameObject stepDisplay;

        public TutorialService() : base(null)
        {
        }

        public void Awake()
        {
            var graph = Resources.Load<TextAsset>(TutorialServiceConsts.TUTORIAL_GRAPH_RESOURCE_PATH);
            groups = JsonConvert.DeserializeObject<Dictionary<string, List<string>>>(graph.text);
            data = Parse(persistencyService.GetString(TutorialServiceConsts.PERSISTENCY__TUTORIAL_KEY, null));
        }

        public void Start() { }

        public void Destroy() { }

        public bool IsStepCompleted(string i_stepId)
        {
            return IsByPassed() || data.completedSteps.Contains(i_stepId);
        }

        public bool IsGroupCompleted(string i_rootStepId)
        {
            return IsByPassed() ||
                (groups.TryGetValue(i_rootStepId, out List<string> steps) && steps.TrueForAll(data.completedSteps.Contains));
        }

        /// <summary>
        /// Starts the group at its root step; does nothing for an unknown or completed group or
        /// while bypassed.
        /// </summary>
        public void TriggerGroup(string i_rootStepId)
        {
            if (!groups.TryGetValue(i_rootStepId, out List<string> steps) || IsGroupCompleted(i_rootStepId))
            {
                return;
            }
            currentGroupId = i_rootStepId;
            data.lastGroup = i_rootStepId;
            Save();
            ChangeStep(steps[0]);
        }

        public void TriggerNextStep()
        {
            if (currentStepId == null)
            {
                return;
            }
            List<string> steps = groups[currentGroupId];
            int next = steps.IndexOf(currentStepId) + 1;
            data.completedSteps.Add(currentStepId);
            if (next == steps.Count)
            {
                data.lastGroup = null;
            }
            Save();
            ChangeStep(next < steps.Count ? steps[next] : null);
        }

        /// <summary>
        /// Restarts the group that was in progress when the progress was last saved.
        /// </summary>
        public void TriggerLastGroup()
        {
            if (data.lastGroup != null)
            {
                TriggerGroup(data.lastGroup);
            }
        }

        public void SetCompletedStep(string i_stepId)
        {
            data.completedSteps.Add(i_stepId);
            Save();
        }

        public void SetCompletedAllSteps()
        {
            foreach (List<string> steps in groups.Values)
            {
                data.completedSteps.UnionWith(steps);
            }
            Save();
        }

        public void ClearCurrentStep()
        {
            ChangeStep(null);
        }

        public void SetLastGroup(string i_rootStepId)
        {
            data.lastGroup = i_rootStepId;
            Save();
        }

        public string GetLastGroup()
        {
            return data.lastGroup;
        }

        /// <summary>
        /// Marks every step of the group completed; the current step is left as it is.
        /// </summary>
        public void SetCompletedGroupSteps(string i_rootStepId)
        {
            if (groups.TryGetValue(i_rootStepId, out List<string> steps))
            {
                data.completedSteps.UnionWith(steps);
                Save();
            }
        }

        /// <summary>
        /// While bypassed every step counts as completed and no group starts; bypassing ends the
        /// current step.
        /// </summary>
        public void SetByPass(bool i_bypassed)
        {
            persistencyService.SetBool(TutorialServiceConsts.PERSISTENCY__TUTORIAL_BYPASS, i_bypassed, true);
            if (i_bypassed && currentStepId != null)
            {
                ChangeStep(null);
            }
        }

        public bool IsByPassed()
        {
            return persistencyService.GetBool(TutorialServiceConsts.PERSISTENCY__TUTORIAL_BYPASS, false);
        }

        public string GetCurrentGroupId()
        {
            return currentGroupId;
        }

        public string GetCurrentStepId()
        {
            return currentStepId;
        }

        /// <summary>
        /// JSON of the completed steps and the group in progress.
        /// </summary>
        public string GetTutorialData()
        {
            return JsonConvert.SerializeObject(data);
        }

        /// <summary>
        /// Replaces the progress with a string from GetTutorialData; null or empty means none.
        /// </summary>
        public void SetTutorialData(string i_newData)
        {
            data = Parse(i_newData);
            Save();
        }

        private static TutorialData Parse(string i_data)
        {
            return string.IsNullOrEmpty(i_data) ? new TutorialData() : JsonConvert.DeserializeObject<TutorialData>(i_data);
        }

        private void Save()
        {
            persistencyService.SetString(TutorialServiceConsts.PERSISTENCY__TUTORIAL_KEY, GetTutorialData(), true);
        }

        /// <summary>
        /// Replaces the shown step with the display of the given step, if it has one, placed under
        /// the canvas tagged TUTORIAL_CANVAS (made when the scene has none) and named after the step.
        /// </summary>
        private void ShowStep(string i_stepId)
        {
            if (stepDisplay != null)
            {
                Object.Destroy(stepDisplay);
            }
            GameObject prefab = i_stepId == null ? null : Resources.Load<GameObject>(TutorialServiceConsts.TUTORIAL_STEPS_RESOURCE_PATH + i_stepId);
            if (prefab == null)
            {
                return;
            }
            GameObject canvas = GameObject.FindWithTag(TutorialServiceConsts.TAG__TUTORIAL_CANVAS);
            if (canvas == null)
            {
                canvas = new GameObject("TutorialCanvas", typeof(Canvas));
                canvas.tag = TutorialServiceConsts.TAG__TUTORIAL_CANVAS;
            }
            stepDisplay = Object.Instantiate(prefab, canvas.transform);
            stepDisplay.name = i_stepId;
        }

        private void ChangeStep(string i_stepId)
        {
            currentStepId = i_stepId;
            logger.Info("Tutorial step: " + (i_stepId ?? "none"));
            ShowStep(i_stepId);
            EventDispatcher.DispatchEvent(TutorialServiceConsts.EVENT__STEP_CHANGED,
                new Dictionary<string, object> { { TutorialServiceConsts.EVENT_KEY__STEP_ID, i_stepId } });
        }
    }
}
