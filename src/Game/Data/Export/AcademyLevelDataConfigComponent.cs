using System;
using Entitas;
using UnityEngine;

//you can extend these classes with your own scripts
namespace Game.Data.Export
{
	[Config]
	public class AcademyLevelDataConfigComponent : IComponent
	{
		/// <summary>
		/// Jagged array: each inner array is one group of unit types.
		/// </summary>
		public String[][] unitTypes;
	}
}
