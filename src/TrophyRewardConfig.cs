/*
 * Component marked Config, holding the win and lose integers.
 */
using Entitas;

[Config]
public class TrophyRewardConfig : IComponent
{
    public int win;
    public int lose;
}
