/*
 * Holds process-wide settings that every Business class reads when it builds a request. Env picks
 * the host pair. The readonly fields are endpoint paths appended to APIHost. BearerToken and
 * SessionId carry the current login state. All members are static, so every client in the process
 * shares one token and one session, and a change to Env takes effect on the next URL built.
 */
namespace Top.Biz.AutoMarketing
{
    public static class ApiCofig
    {
        /// <summary>
        /// Selects which host pair APIHost and CrmAPIHost return: "dev", "test", "prod" (the
        /// default) or "local" (this machine); any other value falls to the default branch.
        /// </summary>
        public static string Env { get; set; } = "prod";

        /// <summary>
        /// This is re-evaluated on every read. The default branch also catches a null Env and
        /// returns the same host as "dev".
        /// </summary>
        public static string APIHost
        {
            get
            {
                switch(Env)
                {
                    case "dev":
                        return "http://192.168.3.50:8899";
                    case "local":
                        return "http://127.0.0.1:8899";
                    case "test":
                        return "https://api-dev.service.example";
                    case "prod":
                        return "https://api.service.example";
                    default:
                        return "http://192.168.3.50:8899";
                }
            }
        }

        /// <summary>
        /// This pairs with APIHost for each Env value, on a different port in the dev and local
        /// cases.
        /// </summary>
        public static string CrmAPIHost
        {
            get
            {
                switch (Env)
                {
                    case "dev":
                        return "http://192.168.3.50:3000";
                    case "local":
                        return "http://127.0.0.1:3000";
                    case "test":
                        return "https://crm-dev.service.example";
                    case "prod":
                        return "https://crm.service.example";
                    default:
                        return "http://192.168.3.50:3000";
                }
            }
        }


        /// <summary>
        /// Each path starts with a slash and is concatenated straight after the host. Some callers
        /// add a /{app_code} segment after the path.
        /// </summary>
        public static readonly string LoginUrl = "/auth/login";

        public static readonly string VerifyOtp = "/auth/verify_otp";

        public static readonly string SendOtp = "/auth/send-otp";

        public static readonly string LogoutUrl = "/auth/logout";

        public static readonly string RefreshTokenUrl = "/auth/refresh";

        public static readonly string SyncSessionUrl = "/auth/sync-session";

        public static readonly string LicActive = "/license/active";

        public static readonly string GenrateResponse = "/chat-histories/generate-answer";

        public static readonly string GetChatHistories = "/chat-histories/get-chathistories";

        public static readonly string GetAiConfig = "/ai-config/get";

        public static readonly string UpdateAiConfig = "/ai-config/update";

        public static readonly string RegisterUrl = "/api/register";


        /// <summary>
        /// Most calls send this in the Bearer header. While it is null, the interpolated header
        /// value is "Bearer " with nothing after it.
        /// </summary>
        public static string BearerToken { get; set; }

        /// <summary>
        /// RefreshToken, Logout and ActiveLicense read this as the session query value when they
        /// are called. A null value sends an empty session.
        /// </summary>
        public static string SessionId { get; set; }
    }
}
