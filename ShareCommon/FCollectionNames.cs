/*
 * Keeps collection names as string constants, so every caller uses one shared spelling instead of
 * repeating literals.
 */
namespace ShareCommon
{
    public class FCollectionNames
    {
        public const string ZaloSupportUserInfo = "ZaloSupportUserInfo";

        public const string Users = "Users";
        public const string UsersZcheck = "Users_Zcheck";

        public const string Admin = "Admin";

        public const string UpdateInfo = "UpdateInfo";

        /// <summary>
        /// The constant's name differs from the collection name it holds.
        /// </summary>
        public const string ZcheckDatabase = "ZcheckExistPhoneNumbers";
    }
}
