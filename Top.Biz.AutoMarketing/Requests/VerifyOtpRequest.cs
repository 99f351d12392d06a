/*
 * Input for Authentication.VerifyOtp, which sends both fields as query values.
 */
namespace Top.Biz.AutoMarketing.Requests
{
    public class VerifyOtpRequest
    {
        public string email { get; set; }
        public string otp_code { get; set; }
    }
}
