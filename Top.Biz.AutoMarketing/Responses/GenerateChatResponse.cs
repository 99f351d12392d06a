/*
 * Result of GenrateResponse: the generated chat entry plus the current_token value returned with
 * it.
 */
using Newtonsoft.Json;
using Top.Classes.AiGenerator;

namespace Top.Biz.AutoMarketing.Responses
{
    public class GenerateChatResponse : BaseResponse
    {
        [JsonProperty("response")]
        public ChatHistoryItem Response { get; set; }

        [JsonProperty("current_token")]
        public int CurrentToken { get; set; }
    }
}
