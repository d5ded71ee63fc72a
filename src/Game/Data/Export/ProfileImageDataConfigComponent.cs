using System;
using Entitas;
using UnityEngine;

//you can extend these classes with your own scripts
namespace Game.Data.Export
{
	[Config]
	public class ProfileImageDataConfigComponent : IComponent
	{
		/// <summary>
		/// Names of the selectable profile images.
		/// </summary>
		public String[] images;
	}
}
