/*
 * A condition that returns true at random, with odds of probability over maxValue, drawn anew each
 * check.
 */
using ParadoxNotion.Design;
using UnityEngine;
using NodeCanvas.Framework;

namespace NodeCanvas.Tasks.Conditions
{
    [Category("✫ Utility")]
    [Description("Return true or false based on the probability settings. Outcome is calculated EACH time this is checked")]
    public class Probability : ConditionTask
    {
        public BBParameter<float> probability = 0.5f;
        public BBParameter<float> maxValue = 1f;

        protected override string info
        {
            // For example, probability 3 and maxValue 4 display as 75%.
            get { return probability.value/maxValue.value*100 + "%"; }
        }

        protected override bool OnCheck()
        {
            var randomValue = Random.Range(0f, maxValue.value);
            // Unity's float Random.Range includes both ends, so a probability at or above maxValue
            // is always true.
            return randomValue <= probability.value;
        }
    }
}
