/*
 * Registers a new account by posting the request's fields as multipart form data to the CRM host
 * and turning the JSON reply into a RegisterResponse. The same value is returned whether the
 * status succeeds or fails, and a failure is also logged, so callers must inspect the returned
 * object, which can be null.
 */
using Newtonsoft.Json;
using NLog;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Top.Biz.AutoMarketing.Requests;
using Top.Biz.AutoMarketing.Responses;

namespace Top.Biz.AutoMarketing.Business
{
    public class User
    {
        private readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();


        /// <summary>
        /// Posts to the CRM host rather than the main API host, with no Authorization header.
        /// </summary>
        public async Task<RegisterResponse> Register(RegisterRequest request)
        {
            var url = $"{ApiCofig.CrmAPIHost}{ApiCofig.RegisterUrl}";
            using (HttpClient client = new HttpClient())
            using (var content = new MultipartFormDataContent
                {
                    { new StringContent(request.email), "email" },
                    { new StringContent(request.password), "password" },
                    {new StringContent(request.password_confirmation), "password_confirmation" },
                     {new StringContent(request.phone_number), "phone" },
                     {new StringContent(request.full_name), "full_name" },
                    {new StringContent(request.app_code), "app_code" },
                    {new StringContent(request.referal_code), "referal_code" }
                })
            {
                var response = await client.PostAsync(url, content);
                // The body is read in full before the status is checked, so the error log can
                // include it.
                var responseContent = await response.Content.ReadAsStringAsync();
                RegisterResponse data = null;
                try
                {
                    // With a success status, a JSON parse error does not match the filter below
                    // and propagates to the caller.
                    data = JsonConvert.DeserializeObject<RegisterResponse>(responseContent);
                }
                // A non-JSON error body, such as an HTML page, gives null.
                catch (JsonException) when (!response.IsSuccessStatusCode) { }
                if (response.IsSuccessStatusCode)
                {
                    return data;
                }
                else
                {
                    logger.Error($"Login error: {responseContent}");
                    return data;
                }
            }
        }
    }
}
