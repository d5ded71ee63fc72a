using Entitas;
using UnityEngine;


namespace Game.Data.Export
{
	[Config]
	public class ItemRewardConfig : IComponent
	{
		/// <summary>
		/// Inclusive-style bounds for how many items are rewarded.
		/// </summary>
		public int winMin;
		public int winMax;
		public int loseMin;
		public int loseMax;
	}
}
