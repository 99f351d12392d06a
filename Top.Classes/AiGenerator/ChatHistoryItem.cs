/*
 * Holds one stored chat message with its machine, app code, role and token counts, and derives a
 * short display label from the role.
 */
using Newtonsoft.Json;

namespace Top.Classes.AiGenerator {
    public class ChatHistoryItem {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("machine_name")]
        public string MachineName { get; set; }
        [JsonProperty("app_code")]
        public string AppCode { get; set; }
        [JsonProperty("role")]
        public string Role { get; set; }
        [JsonProperty("message")]
        public string Message { get; set; }
        /// <summary>
        /// The int? token counts stay null when the key is missing or null, rather than reading as
        /// 0.
        /// </summary>
        [JsonProperty("token_spend")]
        public int? TokenSpen { get; set; }
        [JsonProperty("token_used")]
        public int? TokenUsed { get; set; }
        [JsonProperty("gpt_token_used")]
        public int? GptTokenUsed { get; set; }

        /// <summary>
        /// Matching is exact and case-sensitive: "assistant" gives "BOT", but "Assistant", null,
        /// empty or any other text gives "_-_".
        /// </summary>
        public string roleName {
            get {
                if ( string.IsNullOrEmpty(Role) ) {
                    return "_-_";
                }

                switch ( Role ) {
                    case "user": return "User";
                    case "assistant": return "BOT";
                    case "system": return "SYS";
                    default: return "_-_";
                } // end switch
            }
        }
    } // end ChatHistoryItem class
}
