/*
 * Besides the base fields, it holds string lists under the keys email, password, phone and
 * app_code.
 */
using System.Collections.Generic;

namespace Top.Biz.AutoMarketing.Responses
{
    public class RegisterResponse : BaseResponse
    {

        public List<string> email { get; set; }
        public List<string> password { get; set; }
        public List<string> phone { get; set; }

        public List<string> app_code { get; set; }
    }
}
