/*
 * Plain settable holder for account setup details: Email and Sender may be null, Name and Phone
 * are non-nullable, plus two EULA fields.
 */
using Share;

namespace ShareCommon
{
    public class AccountInitInfo
    { 
        public string? Email { get; set; }
        public string? Sender { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public bool NotShowEula { get; set; }
        /// <summary>
        /// Stored as a long, and this class fixes no unit or epoch for it.
        /// </summary>
        public long NotShowEulaTime { get; set; }
    }
}
