using Entitas;
using UnityEngine;

//you can extend these classes with your own scripts
namespace Game.Data.Export
{
	[Config]
	public class ElixirRewardConfig : IComponent
	{
		/// <summary>
		/// Rewards for a battle that is won or lost.
		/// </summary>
		public int win;
		public int lose;
	}
}
