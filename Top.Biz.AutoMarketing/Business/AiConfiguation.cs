/*
 * Reads and updates an app's AI configuration with the shared bearer token. Each method builds its
 * URL from ApiCofig and sends one request on a fresh HttpClient. On a 2xx status it deserializes
 * the JSON body into AiConfig; on any other status it logs the body and returns null. Network
 * failures and malformed success bodies are not caught and surface from the returned task.
 */
using Newtonsoft.Json;
using NLog;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Top.Classes.Api;
using Top.Classes.AiGenerator;
using Top.Biz.AutoMarketing.Responses;
using Top.Biz.AutoMarketing.Requests;
namespace Top.Biz.AutoMarketing.Business
{
    public class AiConfiguation
    {
        private readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public async Task<AiConfig> GetApiConfig(string app_code)
        {
            // The app code becomes a path segment as given. For example, app_code "abc" gives
            // {APIHost}/ai-config/get/abc.
            var url = $"{ApiCofig.APIHost}{ApiCofig.GetAiConfig}/{app_code}";

            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Add("Authorization", $"Bearer {ApiCofig.BearerToken}");

                var response = await client.GetAsync(url);
                var responseContent = await response.Content.ReadAsStringAsync();
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<AiConfig>(responseContent);
                }
                else
                {
                    logger.Error($"Active license error: {responseContent}");
                    return null;
                }
            }

        }

        public async Task<AiConfig> UpdateApiConfig(AiConfig config)
        {
            var url = $"{ApiCofig.APIHost}{ApiCofig.UpdateAiConfig}";

            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Add("Authorization", $"Bearer {ApiCofig.BearerToken}");

                // The whole config is posted as a JSON body. The result is the server's reply,
                // deserialized afresh, not the object that was sent.
                var content = new StringContent(JsonConvert.SerializeObject(config), Encoding.UTF8, "application/json");
                var response = await client.PostAsync(url, content);
                var responseContent = await response.Content.ReadAsStringAsync();
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<AiConfig>(responseContent);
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
