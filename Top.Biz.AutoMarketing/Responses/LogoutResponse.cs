/*
 * Adds nothing to BaseResponse: the server's error_code and message are all it carries.
 */
namespace Top.Biz.AutoMarketing.Responses
{
    public class LogoutResponse:BaseResponse
    {
    }
}
