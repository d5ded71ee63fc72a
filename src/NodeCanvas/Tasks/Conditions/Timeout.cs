/*
 * A condition that adds up frame time and returns true once the set timeout is reached, then
 * starts counting again from zero.
 */
using ParadoxNotion.Design;
using UnityEngine;
using NodeCanvas.Framework;

namespace NodeCanvas.Tasks.Conditions
{
    [Category("✫ Utility")]
    [Description("Will return true after a specific amount of time has passed and false while still counting down")]
    public class Timeout : ConditionTask
    {

        public BBParameter<float> timeout = 1f;
        private float currentTime;

        protected override string info
        {
            get { return string.Format("Timeout {0}/{1}", currentTime.ToString("0.00"), timeout.ToString()); }
        }

        protected override void OnEnable()
        {
            currentTime = 0f;
        }

        protected override bool OnCheck()
        {
            // With timeout 1 and 0.25-second frames, four checks add up to 1.0 and return false;
            // the fifth returns true and resets. A timeout of 0 is true on every check.
            if (currentTime >= timeout.value)
            {
                currentTime = 0f;
                return true;
            }
            currentTime += Time.deltaTime;
            return false;
        }
    }
}
