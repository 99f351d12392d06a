/*
 * Activates or checks an app's license by calling the license endpoint with the bearer token and
 * the current session id. It returns the parsed ActiveLicResponse on a 2xx status, or logs the
 * body and returns null.
 */
using NLog;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Top.Biz.AutoMarketing.Responses;
using Top.Classes.Api;
using Newtonsoft.Json;
using System.Net;

namespace Top.Biz.AutoMarketing.Business
{
    public class License
    {
        public License() { }
        private readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public async Task<ActiveLicResponse> ActiveLicense(string app_code)
        {
            // SessionId is read at call time, so it must be set before this call; a null value
            // sends an empty session.
            var url = $"{ApiCofig.APIHost}{ApiCofig.LicActive}/{app_code}?session={ApiCofig.SessionId}";

            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Add("Authorization", $"Bearer {ApiCofig.BearerToken}");

                var response = await client.GetAsync(url);
                var responseContent = await response.Content.ReadAsStringAsync();
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<ActiveLicResponse>(responseContent);
                }
                else
                {
                    logger.Error($"Active license error: {responseContent}");
                    return null;
                }
            }

        }
    }
}
