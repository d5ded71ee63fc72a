using System;
using Entitas;
using UnityEngine;

//you can extend these classes with your own scripts
namespace Game.Data.Export
{
	[Config]
	public class QuestConfigComponent : IComponent
	{
		public String name;
		public String description;
		public String questType;
		public int goalAmount;
		public String collectType;
		public int collectAmount;
		/// <summary>
		/// Quests sharing a chain are ordered by orderInChain.
		/// </summary>
		public String chain;
		public int orderInChain;

	}
}
