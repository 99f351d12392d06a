/*
 * One page of chat entries, with total_pages and the current page for requesting more. It has no
 * BaseResponse error fields.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Top.Classes.AiGenerator;

namespace Top.Biz.AutoMarketing.Responses
{
    public class GetChatHistoriesResponse
    {
        [JsonProperty("total_pages")]
        public int TotalPages { get; set; }

        [JsonProperty("page")]
        public int CurrentPage { get; set; }

        [JsonProperty("items")]
        public List<ChatHistoryItem> Items { get; set; }

        [JsonProperty("current_token")]
        public int CurrentToken { get; set; }
    }
}
