/*
 * is_valid stays false when the JSON omits it, including on error bodies that VerifyOtp parses.
 */
namespace Top.Biz.AutoMarketing.Responses
{
    public class VerifyOtpResponse : BaseResponse
    {
        public bool is_valid { get; set; }
        public string detail { get; set; }
    }
}
