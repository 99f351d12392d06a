/*
 * Login result. It declares its own error_code and message, and Login does not store its
 * access_token or session_id.
 */
using Newtonsoft.Json;
using Top.Classes.Api;

namespace Top.Biz.AutoMarketing.Responses
{
    public class LoginResponse
    {
        public int error_code { get; set; }
        public string message { get; set; }
        public string access_token { get; set; }
        public string token_type { get; set; }
        public string session_id { get; set; }
        public string package { get; set; }
    }
}
