/*
 * Input for Authentication.SendOtp, which sends both values in the query string.
 */
namespace Top.Biz.AutoMarketing.Requests
{
    public class SendOtpRequest
    {
        public string email { get; set; }
        public string type { get; set; }
    }
}
