/*
 * A condition whose check always returns true; its description attribute points to inverting it
 * for false.
 */
using ParadoxNotion.Design;
using UnityEngine;
using NodeCanvas.Framework;

namespace NodeCanvas.Tasks.Conditions
{
    [Category("✫ Utility")]
    [Description("Simply use to debug return true or false by inverting the condition if needed")]
    public class DebugCondition : ConditionTask
    {
        protected override bool OnCheck() { return true; }
    }
}
