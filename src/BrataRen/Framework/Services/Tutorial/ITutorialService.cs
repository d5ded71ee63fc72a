/*
 * Tutorial progress service. Steps are identified by string IDs, and a group is named by its root
 * step ID. Callers trigger groups or the next step, mark steps, groups or everything complete,
 * track the last and current group, toggle a bypass flag, and read or replace all progress as one
 * string.
 */
namespace BrataRen.Framework.Services.Tutorial
{
    public interface ITutorialService : IService
    {
        bool IsStepCompleted(string i_stepId);
        bool IsGroupCompleted(string i_rootStepId);
        void TriggerGroup(string i_rootStepId);
        void TriggerNextStep();
        void TriggerLastGroup();

        void SetCompletedStep(string i_stepId);
        void SetCompletedAllSteps();

        void ClearCurrentStep();
        
        void SetLastGroup(string i_rootStepId);
        string GetLastGroup();
        void SetCompletedGroupSteps(string i_rootStepId);
        void SetByPass(bool i_bypassed);
        bool IsByPassed();
        string GetCurrentGroupId();
        string GetCurrentStepId();
        string GetTutorialData();
        void SetTutorialData(string i_newData);
    }
}
