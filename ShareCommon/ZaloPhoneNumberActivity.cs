/*
 * Plain settable record that ties a phone number and Zalo name to a string status, detail text,
 * verifier names and a machine id.
 */
namespace ShareCommon
{
    public class ZaloPhoneNumberActivity
    {
        public string Id { get; set; }
        public string PhoneNumber { get; set; }
        public string ZaloName { get; set; }

        public string Status { get; set; }
        public string ZaloCheckerName { get; set; }
        public string VerifiedBy { get; set; }
        /// <summary>
        /// Held as a long, and nothing here fixes its unit or epoch.
        /// </summary>
        public long VerifiedAt { get; set; }
        public string Detail { get; set; }
        public string MachineId { get; set; }
    }
}
