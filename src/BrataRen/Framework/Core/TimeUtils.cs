/*
 * Returns the current UTC time as whole Unix seconds; the fraction of a second is dropped.
 */
using System;

namespace BrataRen.Framework.Core
{
    public static class TimeUtils
    {
        /// <summary>
        /// Seconds since 1970-01-01 UTC.
        /// </summary>
        public static long GetEpochTimestamp()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}
