/*
 * Holds one chat turn's content and role, with the same role-to-label mapping as ChatHistoryItem,
 * plus a numeric creation time and a separate display string.
 */
namespace Top.Classes.AiGenerator {
    public class ChatItem {
        public string content { get; set; }
        public string role { get; set; }
        public string roleName {
            get {
                if ( string.IsNullOrEmpty(role) ) {
                    return "_-_";
                }

                switch ( role ) {
                    case "user": return "User";
                    case "assistant": return "BOT";
                    case "system": return "SYS";
                    default: return "_-_";
                } // end switch
            }
        }
        /// <summary>
        /// Nothing here derives DisplayCreateTime from createTime; each one is set on its own.
        /// </summary>
        public long createTime { get; set; }
        public string DisplayCreateTime { get; set; }
    }
}
