/*
 * Status, channel and tracking id returned by SendOtp, plus the base error fields.
 */
namespace Top.Biz.AutoMarketing.Responses
{
    public class SendOtpResponse : BaseResponse
    {
        public string status { get; set; }
        public string channel { get; set; }
        public string tracking_id { get; set; }
    }
}
