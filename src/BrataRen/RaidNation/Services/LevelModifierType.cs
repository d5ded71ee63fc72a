/*
 * Level modifier kinds ADD, MUL and POW.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace BrataRen.RaidNation.Services
{
    public enum LevelModifierType
    {
        ADD,
        MUL,
        POW
    }
}
