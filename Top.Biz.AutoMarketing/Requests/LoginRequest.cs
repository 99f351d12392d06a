/*
 * Username and password pair. Login takes these values as separate string arguments.
 */
namespace Top.Biz.AutoMarketing.Requests
{
    public class LoginRequest
    {
        public LoginRequest()
        {
        }

        public string username { get; set; }
        public string password { get; set; }
    }
}
