/*
 * Maps the license endpoint's JSON onto typed properties and adds read-only display helpers.
 * PackageName, ExpireDisplay and IsLicensed are computed from Package, Expired and IsNeverExpired
 * on each read.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Top.Classes.Api;

namespace Top.Biz.AutoMarketing.Responses
{
    public class ActiveLicResponse : BaseResponse
    {
        [JsonProperty("package")]
        public string Package { get; set; }

        [JsonProperty("expired")]
        public DateTime? Expired { get; set; }

        [JsonProperty("max_devices")]
        public int MaxDevices { get; set; }

        [JsonProperty("sessions")]
        public List<AppSession> Sessions { get; set; }

        [JsonProperty("zalo_account_limit")]
        public int ZaloAccountLimit { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        /// <summary>
        /// This is kept as a string, and ExpireDisplay only matches the exact lowercase text
        /// "true".
        /// </summary>
        [JsonProperty("is_never_expired")]
        public string IsNeverExpired { get; set; }

        public string PackageName
        {
            get
            {
                // A null, empty or "free" package shows a fixed label; any other value is shown as
                // is.
                if (string.IsNullOrEmpty(Package) || Package == "free")
                {
                    return "Dùng thử";
                }
                return Package;
            }
        }
        public string ExpireDisplay
        {
            get
            {
                // A null date or DateTime.MinValue falls back to one of two fixed labels, chosen
                // by IsNeverExpired. Otherwise the date is formatted as two-digit day/month, then
                // the year.
                if (Expired == null || Expired == DateTime.MinValue)
                {
                    if (IsNeverExpired == "true")
                    {
                        return "Vĩnh viễn";
                    }
                    return "Không xác định";
                }
                return Expired.Value.ToString("dd/MM/yyyy");
            }
        }


        /// <summary>
        /// This uses the same test as PackageName, so it is false exactly when that property
        /// returns its fixed label.
        /// </summary>
        public bool IsLicensed => !(string.IsNullOrEmpty(Package) || Package == "free");
    }
}
