/*
 * Holds one user's account fields as a plain settable object, and derives display text for its two
 * timestamps, read as Unix seconds, through the UnixTimeStampToDateTime extension that the Share
 * import brings in.
 */
using Share;

namespace ShareCommon
{
    public class User
    {
        public string Email { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Note { get; set; }

        public int ZaloAccountLimit { get; set; }
        public string PackageName { get; set; }
        public string CKCLGUID { get; set; }

        public bool Active { get; set; }
        public bool EnableZcheck { get; set; }
        public long ExpireDate { get; set; }
        public string ExpireDateStr
        {
            get
            {
                // Zero or negative is treated as no expiry date and shows as empty text.
                if (ExpireDate > 0)
                {
                    try
                    {
                        // With ExpireDate 86400 this gives 02-01-1970 00:00 in UTC, shifted to the
                        // machine's local zone before formatting; an out-of-range value throws in
                        // the conversion and the catch below turns it into empty text.
                        return ExpireDate.UnixTimeStampToDateTime().ToString("dd-MM-yyyy HH:mm");
                    }
                    catch { }
                }
                return "";
            }
        }
        public long CreatedDate { get; set; }
        public string CreatedDateStr
        {
            get
            {
                // Same rule as ExpireDateStr: non-positive or failing values show as empty text.
                if (CreatedDate > 0)
                {
                    try
                    {
                        return CreatedDate.UnixTimeStampToDateTime().ToString("dd-MM-yyyy HH:mm");
                    }
                    catch { }
                }
                return "";
            }
        }
        public object DocumentSnapshot { get; set; }
    }
}
