/*
 * Reward amounts as a value type; copies of it share the same items list.
 */
using System.Collections.Generic;

public struct RewardsData
{
    public int token;
    public int trophy;
    public int heroCurrency;
    public long gold;
    public string chest;
    public int xp;
    public List<string> items;
    public int elixir;
}
