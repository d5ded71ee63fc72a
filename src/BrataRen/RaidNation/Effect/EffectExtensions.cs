/*
 * Reads named string parameters from an effect's effectData and converts them to the requested
 * type.
 */
using System;
using System.Globalization;
using Game.Data.Export;
using Random = UnityEngine.Random;

namespace BrataRen.RaidNation.Effect
{
    /// <summary>
    /// Extension methods for effect entities to retrieve effect data
    /// </summary>
    public static class EffectExtensions
    {
        public static bool HasParameter(this EffectEntity e, string id)
        {
            // A null effectData counts as having no parameters.
            return e.effect.effectData?.ContainsKey(id) ?? false;
        }

        public static TType GetParameter<TType>(this EffectEntity e, string id, bool isMandatory = false)
        {
            // Unlike HasParameter, this needs effectData to be non-null.
            if (e.effect.effectData.TryGetValue(id, out string value))
            {
                // Invariant culture makes "1.5" parse the same way on every device locale.
                return (TType) Convert.ChangeType(value, typeof(TType), CultureInfo.InvariantCulture);
            }
            else if (isMandatory)
            {
                throw new ArgumentNullException($"Cannot find '{id}' in effect data!");
            }
            else
            {
                // A missing optional parameter yields the type's default, e.g. 0 for float.
                return default;
            }
        }
    }
}
