/*
 * Binds a data object whose keys and values are all read as strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Top.Classes.ZaloApiResponses {
    public class MgetQrResponse : ApiResultBase {
        [JsonProperty("data")]
        public Dictionary<string, string> Data { get; set; }
    }
}
