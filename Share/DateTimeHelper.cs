using System;

namespace Share
{
    public static class DateTimeHelper
    {
        /// <summary>
        /// Seconds since 1970-01-01 UTC to local time; a value out of DateTime's range throws.
        /// </summary>
        public static DateTime UnixTimeStampToDateTime(this long unixTimeStamp)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(unixTimeStamp).ToLocalTime();
        }
    }
}
