/*
 * Describes the user-info reply: GetUserInfoResponse adds a data member to ApiResultBase, and
 * GetUserInfoData binds each known key through JsonProperty. Keys it does not name are kept rather
 * than dropped, so they remain readable through Extra.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Top.Classes.ZaloApi {
    public class GetUserInfoData {
        [JsonProperty("zpw_enk")]
        public string ZpwEnk { get; set; }
        [JsonProperty("haspcclient")]
        public int HasPcClient { get; set; }
        [JsonProperty("public_ip")]
        public string PublicIp { get; set; }
        [JsonProperty("language")]
        public string Language { get; set; }
        /// <summary>
        /// List and map members stay null when their keys are absent, while an empty JSON array
        /// gives an empty list.
        /// </summary>
        [JsonProperty("zpw_ws")]
        public List<string> ZpwWs { get; set; }
        [JsonProperty("zpw_chts_new")]
        public List<string> ZpwChtsNew { get; set; }
        [JsonProperty("qos_url")]
        public string QosUrl { get; set; }
        [JsonProperty("support_page")]
        public string SupportPage { get; set; }
        [JsonProperty("uid")]
        public string Uid { get; set; }
        [JsonProperty("dkey")]
        public string DKey { get; set; }
        [JsonProperty("zpw_service_map")]
        public Dictionary<string, string> ZpwServiceMap { get; set; }
        [JsonProperty("cslper")]
        public int CslPer { get; set; }
        [JsonProperty("need_update_account")]
        public int NeedUpdateAccount { get; set; }
        [JsonProperty("send2me_id")]
        public string Send2MeId { get; set; }
        [JsonProperty("qos_interval")]
        public int QosInterval { get; set; }
        [JsonProperty("viewerkey")]
        public string ViewerKey { get; set; }
        [JsonProperty("current_time")]
        public long CurrentTime { get; set; }
        /// <summary>
        /// Json.NET fills this with every member that no other property matched, as raw JTokens,
        /// and writes them back out when the object is serialized.
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, JToken> Extra { get; set; }
    }

    public class GetUserInfoResponse : ApiResultBase {
        [JsonProperty("data")]
        public GetUserInfoData Data { get; set; }
    }
}
