using Entitas;
using UnityEngine;

//you can extend these classes with your own scripts
[Config]
public class TokenRewardConfigComponent : IComponent
{
	public TokenData onVictory;
	public TokenData onLoss;
}

public class TokenData
{
	/// <summary>
	/// Drop range applied only when the drop chance roll succeeds.
	/// </summary>
	public int minTokensDropped;
	public int maxTokensDropped;
	public float tokenDropChance;
}
