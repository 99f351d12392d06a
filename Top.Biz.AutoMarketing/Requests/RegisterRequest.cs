/*
 * Registration data. With no JsonProperty attributes, Json.NET uses these snake_case property
 * names as the JSON keys.
 */
namespace Top.Biz.AutoMarketing.Requests
{
    public class RegisterRequest
    {
        public string email { get; set; }
        public string password { get; set; }

        public string password_confirmation { get; set; }
        public string phone_number { get; set; }
        public string full_name { get; set; }
        public string app_code { get; set; }
        public string referal_code { get; set; }
    }
}
