/*
 * On a 401, RefreshToken builds this with only error_code and message set, so the token fields
 * stay null.
 */
namespace Top.Biz.AutoMarketing.Responses
{
    public class RefreshTokenResponse : BaseResponse
    {
        public string access_token { get; set; }
        public string token_type { get; set; }
        public string session_id { get; set; }
    }

}
