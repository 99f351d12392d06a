/*
 * Holds an account's identity and contact fields, plus a creation time kept as a number and also
 * offered as formatted text.
 */
using Share;

namespace ShareCommon
{
    public class AccountInfo
    { 
        public string MachineId { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Name { get; set; }
        public long CreatedDate { get; set; }
        public string CreatedDateStr
        {
            get
            {
                // Zero or negative means no creation date, so an empty string is shown.
                if (CreatedDate > 0)
                {
                    try
                    {
                        // The text is day-month-year with a 24-hour time, for example 05-03-2021
                        // 14:07; if conversion or formatting throws, the error is swallowed and
                        // the empty string is returned.
                        return CreatedDate.UnixTimeStampToDateTime().ToString("dd-MM-yyyy HH:mm");
                    }
                    catch { }
                }
                return "";
            }
        }
        public string AppType { get; set; }
        public object DocumentSnapshot { get; set; }
    }
}
