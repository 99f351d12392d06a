/*
 * Holds one AI configuration record as Json.NET binds it, with each property tied to a snake_case
 * key by its JsonProperty attribute.
 */
using System;
using Newtonsoft.Json;

namespace Top.Classes.AiGenerator {
    public class AiConfig {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("user_name")]
        public string UserName { get; set; }
        [JsonProperty("user_job")]
        public string UserJob { get; set; }
        [JsonProperty("ai_trail")]
        public string AiTrail { get; set; }
        [JsonProperty("more_info")]
        public string MoreInfo { get; set; }
        [JsonProperty("is_use_user_api_key")]
        public bool IsUseUserApiKey { get; set; }
        [JsonProperty("user_api_key")]
        public string UserApiKey { get; set; }
        /// <summary>
        /// The initializer default only survives when the JSON leaves out chat_model; an explicit
        /// null there overwrites it with null.
        /// </summary>
        [JsonProperty("chat_model")]
        public string ChatModel { get; set; } = "gpt-4o";
        [JsonProperty("created_at")]
        public DateTime CreatedAt { get; set; }
        [JsonProperty("updated_at")]
        public DateTime UpdatedAt { get; set; }
    }
}
