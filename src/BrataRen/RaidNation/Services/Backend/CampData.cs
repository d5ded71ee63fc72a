using System.Collections.Generic;

namespace BrataRen.RaidNation.Services.Backend
{
    /// <summary>
    /// A bot's army as stored in UserData.userArmy.
    /// </summary>
    public class CampData
    {
        public List<SaveUnitData> units;
    }
}
