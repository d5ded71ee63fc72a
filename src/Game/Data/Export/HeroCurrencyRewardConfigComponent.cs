using Entitas;
using UnityEngine;

//you can extend these classes with your own scripts
namespace Game.Data.Export
{
	[Config]
	public class HeroCurrencyRewardConfigComponent : IComponent
	{
		/// <summary>
		/// Hero currency granted for a win or a loss.
		/// </summary>
		public int win;
		public int lose;
	}
}
