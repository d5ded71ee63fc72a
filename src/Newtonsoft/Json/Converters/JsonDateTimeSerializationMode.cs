using System;
using Newtonsoft.Json.Linq;
using System.Xml.Serialization;
using Newtonsoft.Json.Utilities;

namespace Newtonsoft.Json.Converters
{
    /// <summary>
    /// Specifies how <see cref="DateTime"/> time zones are handled when reading JSON.
    /// </summary>
    public enum JsonDateTimeSerializationMode
    {
        /// <summary>
        /// Get and set DateTime values as the local time zone.
        /// </summary>
        Local = 0,
        /// <summary>
        /// Get and set DateTime values as UTC time zone.
        /// </summary>
        Utc = 1,
        /// <summary>
        /// Get and set DateTime values using their original DateTimeKind value.
        /// </summary>
        Unspecified = 2,
        /// <summary>
        /// Get and set DateTime values using their original DateTimeKind value. ToString will include local time zone value if <see cref="DateTime.Kind"/> is Local.
        /// </summary>
        RoundtripKind = 3
    }
}
