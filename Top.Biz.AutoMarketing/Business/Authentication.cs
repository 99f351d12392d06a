/*
 * Wraps the login, token-refresh, session-sync, logout and OTP endpoints, each sending one request
 * on its own HttpClient. The body is read before the status is checked, so error bodies can be
 * logged. Login and the OTP calls send no bearer header. None of the methods writes a token or
 * session back into ApiCofig, so callers must store them. RefreshToken and SyncSession turn a 401
 * into a response object, while other failures give null.
 */
using Newtonsoft.Json;
using NLog;
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Top.Biz.AutoMarketing.Requests;
using Top.Biz.AutoMarketing.Responses;

namespace Top.Biz.AutoMarketing.Business
{
    public class Authentication
    {
        private readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Credentials go as multipart form fields, and the app code and machine name go in the
        /// query string. A 2xx status returns the parsed LoginResponse; any other status logs the
        /// body and returns null.
        /// </summary>
        public async Task<LoginResponse> Login(string username, string password, string appCode, string machineName)
        {
            var url = $"{ApiCofig.APIHost}{ApiCofig.LoginUrl}?app_code={appCode}&machine_name={machineName}";
            using (HttpClient client = new HttpClient())
            using (var content = new MultipartFormDataContent
                {
                    { new StringContent(username), "username" },
                    { new StringContent(password), "password" }
                })
            {
                var response = await client.PostAsync(url, content);
                var responseContent = await response.Content.ReadAsStringAsync();

                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<LoginResponse>(responseContent);
                }
                else
                {
                    logger.Error($"Login error: {responseContent}");
                    return null;
                }
            }
        }


        public async Task<RefreshTokenResponse> RefreshToken(string appcode, string machineName)
        {
            // The app code is a path segment, and the current SessionId is read into the query at
            // call time.
            var url = $"{ApiCofig.APIHost}{ApiCofig.RefreshTokenUrl}/{appcode}?machine_name={machineName}&session={ApiCofig.SessionId}";
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Add("Authorization", $"Bearer {ApiCofig.BearerToken}");

                var response = await client.GetAsync(url);
                var responseContent = await response.Content.ReadAsStringAsync();
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<RefreshTokenResponse>(responseContent);

                }
                else if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    // A 401 becomes a result with error_code 401, so callers can tell an
                    // unauthorized token apart from other non-2xx statuses, which return null
                    // without logging.
                    logger.Error($"Refresh token error: {responseContent}");
                    return new RefreshTokenResponse()
                    {
                        error_code = 401,
                        message = "Unauthorized"
                    };
                }
                return null;
            }
        }

        /// <summary>
        /// Only the app code and the bearer token are sent. A 401 returns error_code 401 without
        /// logging; any other failing status returns null.
        /// </summary>
        public async Task<SyncSessionResponse> SyncSession(string appcode, string machineName)
        {
            var url = $"{ApiCofig.APIHost}{ApiCofig.SyncSessionUrl}/{appcode}";
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Add("Authorization", $"Bearer {ApiCofig.BearerToken}");

                var response = await client.GetAsync(url);
                var responseContent = await response.Content.ReadAsStringAsync();

                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<SyncSessionResponse>(responseContent);

                }
                else if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    return new SyncSessionResponse()
                    {
                        error_code = 401,
                        message = "Unauthorized"
                    };
                }
                return null;
            }
        }
        public async Task<LogoutResponse> Logout(string appcode, string machineName)
        {
            // The URL has the same shape as in RefreshToken. Any non-2xx status, 401 included, is
            // logged and returns null.
            var url = $"{ApiCofig.APIHost}{ApiCofig.LogoutUrl}/{appcode}?machine_name={machineName}&session={ApiCofig.SessionId}";
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Add("Authorization", $"Bearer {ApiCofig.BearerToken}");

                var response = await client.GetAsync(url);
                var responseContent = await response.Content.ReadAsStringAsync();
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<LogoutResponse>(responseContent);

                }
                else
                {
                    logger.Error($"Logout error: {responseContent}");
                    return null;
                }
            }
        }



        /// <summary>
        /// Sends the otp.
        /// </summary>
        /// <param name="request">Request.</param>
        public async Task<SendOtpResponse> SendOtp(SendOtpRequest request)
        {
            var url = $"{ApiCofig.APIHost}{ApiCofig.SendOtp}";
            using (HttpClient client = new HttpClient())
            {
                url = $"{url}?email={Uri.EscapeDataString(request.email ?? "")}&type={request.type}";
                // All the data travels in the query string; the body is an empty string typed as
                // JSON.
                var content = new StringContent("", Encoding.UTF8, "application/json");
                var response = await client.PostAsync(url, content);
                var responseContent = await response.Content.ReadAsStringAsync();
                if (response.IsSuccessStatusCode)
                {

                    return JsonConvert.DeserializeObject<SendOtpResponse>(responseContent);
                }
                else
                {
                    logger.Error($"Send OTP error: {responseContent}");
                    return null;
                }
            }
        }
        public async Task<VerifyOtpResponse> VerifyOtp(VerifyOtpRequest request)
        {
            var url = $"{ApiCofig.APIHost}{ApiCofig.VerifyOtp}";
            using (HttpClient client = new HttpClient())
            {
                // The email is escaped and a null email is sent as empty, as in SendOtp.
                url = $"{url}?email={Uri.EscapeDataString(request.email ?? "")}&otp_code={request.otp_code}";
                HttpContent content = new StringContent("", Encoding.UTF8, "application/json");
                var response = await client.PostAsync(url, content);
                var responseContent = await response.Content.ReadAsStringAsync();

                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<VerifyOtpResponse>(responseContent);
                }
                else
                {
                    logger.Error($"Verify OTP error: {responseContent}");
                    // A non-JSON error body, such as an HTML page, gives null.
                    try
                    {
                        // A JSON error body still deserializes, so a rejected code can return an
                        // object carrying the server's fields. In that case is_valid stays false
                        // unless the body sets it.
                        return JsonConvert.DeserializeObject<VerifyOtpResponse>(responseContent);
                    }
                    catch (JsonException)
                    {
                        return null;
                    }
                }
            }
        }
    }
}
