using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.Framework.Services.Tutorial
{
    /// <summary>
    /// On the display of a dialog step, which no game event ends: a tap on its Button ends the step.
    /// </summary>
    public class TutorialStep : MonoBehaviour
    {
        private void Awake()
        {
            GetComponent<Button>().onClick.AddListener(OnTap);
        }

        private void OnTap()
        {
            ITutorialService tutorialService = ServiceLocator.Instance.GetService<ITutorialService>();
            // A display closing at the end of this frame may be tapped once more after its step ended.
            if (tutorialService.GetCurrentStepId() == name)
            {
                tutorialService.TriggerNextStep();
            }
        }
    }
}
