/*
 * Carries session identity and app details as plain strings, including the expiry value.
 */
namespace Top.Classes.Api {
    public class AppSession {
        public string uid { get; set; }
        public string expired { get; set; }
        public string machine_name { get; set; }
        public string app_code { get; set; }
        public string app_version { get; set; }
    }
}
