/*
 * Common error fields. Authentication sets error_code to 401 itself for unauthorized refresh and
 * sync calls.
 */
namespace Top.Biz.AutoMarketing.Responses
{
    public class BaseResponse
    {
        public int error_code {  get; set; }
        public string message { get; set; }

    }
}
