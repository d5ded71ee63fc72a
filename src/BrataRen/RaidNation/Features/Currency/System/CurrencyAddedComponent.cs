/*
 * Player-context component carrying a currency id and a double amount.
 */
using Entitas;

namespace BrataRen.RaidNation.Features.Currency.System
{
    [Player]
    public class CurrencyAddedComponent : IComponent
    {
        public string currencyId;
        public double value;
    }
}
