/*
 * Binds the group-by-link reply: GetGroupMemByLinkResponse adds a data member to ApiResultBase
 * that holds group details, its settings and a list of current members. Apart from data, no
 * property has a JsonProperty attribute, so Json.NET matches keys to property names, first exactly
 * and then ignoring case.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Top.Classes.ZaloApiResponses {
    public class GetGroupByLinkData {
        public string groupId { get; set; }
        public string name { get; set; }
        public string desc { get; set; }
        public int type { get; set; }
        public string creatorId { get; set; }
        public string avt { get; set; }
        public string fullAvt { get; set; }
        /// <summary>
        /// adminIds and currentMems stay null when their keys are missing; totalMember and
        /// hasMoreMember are separate values that nothing here checks against currentMems.Count.
        /// </summary>
        public List<string> adminIds { get; set; }
        public List<CurrentMem> currentMems { get; set; }
        /// <summary>
        /// Declared as object, so each element arrives in Json.NET's untyped form: JObject for
        /// objects and plain values for scalars.
        /// </summary>
        public List<object> admins { get; set; }
        public int hasMoreMember { get; set; }
        public int subType { get; set; }
        public int totalMember { get; set; }
        public Setting setting { get; set; }
        public string globalId { get; set; }
    }

    public class Setting {
        public int blockName { get; set; }
        public int signAdminMsg { get; set; }
        public int addMemberOnly { get; set; }
        public int setTopicOnly { get; set; }
        public int enableMsgHistory { get; set; }
        public int lockCreatePost { get; set; }
        public int lockCreatePoll { get; set; }
        public int joinAppr { get; set; }
        public int bannFeature { get; set; }
        public int dirtyMedia { get; set; }
        public int banDuration { get; set; }
        public int lockSendMsg { get; set; }
        public int lockViewMember { get; set; }
    }

    public class CurrentMem {
        public string id { get; set; }
        public string dName { get; set; }
        public string zaloName { get; set; }
        public string avatar { get; set; }
        public string avatar_25 { get; set; }
        public int accountStatus { get; set; }
        public int type { get; set; }
    }

    public class GetGroupMemByLinkResponse : ApiResultBase {
        [JsonProperty("data")]
        public GetGroupByLinkData Data { get; set; }
    }
}
