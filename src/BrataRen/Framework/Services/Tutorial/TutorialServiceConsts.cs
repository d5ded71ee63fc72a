/*
 * Constants for the tutorial service: stored-progress keys, editor asset paths, Resources load
 * paths, UI resource names, the step-changed event with its key, and funnel analytics names.
 */
using BrataRen.Framework.Core.Persistency;

namespace BrataRen.Framework.Services.Tutorial
{
    public static class TutorialServiceConsts
    {
        public const string SDK_VERSION = "1.0.0";

        internal const string PERSISTENCY__TUTORIAL_KEY = "tutorial/completed_data";
        internal const string PERSISTENCY__TUTORIAL_BYPASS = "tutorial_bypass";
        internal const string TAG__TUTORIAL_CANVAS = "TUTORIAL_CANVAS";

        // Resource path of tutorial assets folder
        public const string TUTORIAL_GRAPH_RESOURCE_PARENT_FOLDER_PATH   = "Assets/Resources/Tutorial";
        /// <summary>
        /// Points to a C# source file outside any Resources folder, so it is an editor path only
        /// and cannot be loaded through Resources at runtime.
        /// </summary>
        public const string TUTORIAL_STEP_IDS_FILE_RESOURCE_PATH   = "Assets/Scripts/Tutorial/TutorialStepID.cs";
        public const string TUTORIAL_STEPS_RESOURCE_PARENT_FOLDER_PATH   = "Assets/Resources/Tutorial/TutorialSteps";
        public const string TUTORIAL_GRAPH_ASSET_PATH = "Assets/Resources/Tutorial/TutorialGraph.asset";
        /// <summary>
        /// Matches TUTORIAL_GRAPH_ASSET_PATH once the Assets/Resources/ prefix and the .asset
        /// extension are dropped, which is the form Unity's Resources loading expects, so change
        /// both together.
        /// </summary>
        internal const string TUTORIAL_GRAPH_RESOURCE_PATH = "Tutorial/TutorialGraph";
        /// <summary>
        /// Resource folder of the step displays, each named after its step ID.
        /// </summary>
        internal const string TUTORIAL_STEPS_RESOURCE_PATH = "Tutorial/TutorialSteps/";


        internal const string EDIT_CANVAS_RESOURCE = "TutorialEditCanvas";
        internal const string STEP_TEMPLATE = "TutorialStepTemplate";
        
        /// <summary>
        /// Event name that goes with the payload key EVENT_KEY__STEP_ID.
        /// </summary>
        public const string EVENT__STEP_CHANGED = "step_changed";
        
        public const string EVENT_KEY__STEP_ID = "step_id";

        internal static class Analytics
        {
            internal const string TUTORIAL_FUNNEL = "tutorial_funnel";
            internal const string STEP = "step";
        }

        public static class Context
        {
            public const string NAME                = "TutorialService";
        }
    }
}
