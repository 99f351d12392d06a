/*
 * Sends a prompt to get an AI-generated answer and pages through an app's past chat entries. Both
 * methods send ApiCofig.BearerToken on a fresh HttpClient. Each returns the deserialized JSON on a
 * 2xx status, or logs the body and returns null. Transport and parse errors propagate from the
 * returned task.
 */
using NLog;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Top.Biz.AutoMarketing.Requests;
using Top.Biz.AutoMarketing.Responses;
using Top.Classes.Api;
using Newtonsoft.Json;
using Top.Classes.AiGenerator;
namespace Top.Biz.AutoMarketing.Business
{
    public class ChatHistory
    {
        private readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public async Task<GenerateChatResponse> GenrateResponse(string app_code, string prompt,string machine_name)
        {
            // The machine_name argument is sent under the query key machine_id, and the app code
            // is a path segment.
            var url = $"{ApiCofig.APIHost}{ApiCofig.GenrateResponse}/{app_code}?machine_id={machine_name}";

            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Add("Authorization", $"Bearer {ApiCofig.BearerToken}");

                // The prompt goes as a multipart form field named chat_message. A null prompt
                // makes StringContent throw.
                var content = new MultipartFormDataContent
                {
                    { new StringContent(prompt), "chat_message" }
                };

                var response = await client.PostAsync(url, content);
                var responseContent = await response.Content.ReadAsStringAsync();
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<GenerateChatResponse>(responseContent);
                }
                else
                {
                    logger.Error($"Active license error: {responseContent}");
                    return null;
                }
            }

        }

        public async Task<GetChatHistoriesResponse> GetChatHistories(GetChatHistoriesRequest request)
        {
            // For example, AppCode "abc", Page 2 and the default PageSize 50 give
            // .../get-chathistories/abc?page_size=50&page=2. A null request throws here.
            var url = $"{ApiCofig.APIHost}{ApiCofig.GetChatHistories}/{request.AppCode}?page_size={request.PageSize}&page={request.Page}";

            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Add("Authorization", $"Bearer {ApiCofig.BearerToken}");

                var response = await client.GetAsync(url);
                var responseContent = await response.Content.ReadAsStringAsync();
                if (response.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<GetChatHistoriesResponse>(responseContent);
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
