/*
 * Models payloads for sending images and links and for parsing a link preview. The two image
 * requests share SendImageRequestBase and differ in how the photo and target are keyed.
 * ParseLinkResponse nests its result two levels deep, so callers read response.Data?.Data?.Href,
 * with error_maps beside the inner data. LinkMedia appears in both the parse result and
 * SendLinkReqeust, so a parsed media block can be assigned straight onto a request.
 */
using Newtonsoft.Json;

namespace Top.Classes.ZaloApi {

    public class PhoneCardMessageInfo {
        [JsonProperty("contactUid")]
        public string ContactUid { get; set; }
        [JsonProperty("qrCodeUrl")]
        public string QrCodeUrl { get; set; }
        [JsonProperty("phone")]
        public string Phone { get; set; }
    }

    public class PreparedImageInfo {
        /// <summary>
        /// The JSON key normalUrl binds to the property as spelled here, NomalUrl, so code must use
        /// that name.
        /// </summary>
        [JsonProperty("normalUrl")]
        public string NomalUrl { get; set; }
        [JsonProperty("photoId")]
        public string PhotoId { get; set; }
        [JsonProperty("finished")]
        public bool Finished { get; set; }
        [JsonProperty("hdUrl")]
        public string HdUrl { get; set; }
        [JsonProperty("thumbUrl")]
        public string ThumbUrl { get; set; }
        [JsonProperty("clientFileId")]
        public string ClientFileId { get; set; }
        [JsonProperty("chunkId")]
        public string ChunkId { get; set; }
    }

    /// <summary>
    /// Targets a single recipient: photoId is a string here, while the group variant binds the same
    /// key as a long.
    /// </summary>
    public class SendImageRequest : SendImageRequestBase {
        [JsonProperty("photoId")]
        public string PhotoId { get; set; }
        [JsonProperty("toid")]
        public string ToId { get; set; }
    } // end SendImageRequest class

    /// <summary>
    /// Serializes photoId as a JSON number and uses grid where SendImageRequest uses toid.
    /// </summary>
    public class SendImageRequestToGroup : SendImageRequestBase {
        [JsonProperty("photoId")]
        public long PhotoId { get; set; }
        [JsonProperty("grid")]
        public string Grid { get; set; }
    } // end SendImageRequestToGroup class

    /// <summary>
    /// Holds the fields both image requests send; ints default to 0 and strings to null when unset.
    /// </summary>
    public class SendImageRequestBase {
        [JsonProperty("clientId")]
        public long ClientId { get; set; }
        [JsonProperty("desc")]
        public string Desc { get; set; }
        [JsonProperty("width")]
        public int Width { get; set; }
        [JsonProperty("height")]
        public int Height { get; set; }
        [JsonProperty("groupLayoutId")]
        public string GroupLayoutId { get; set; }
        [JsonProperty("totalItemInGroup")]
        public int TotalItemInGroup { get; set; }
        [JsonProperty("isGroupLayout")]
        public int IsGroupLayout { get; set; }
        [JsonProperty("idInGroup")]
        public int IdInGroup { get; set; }
        /// <summary>
        /// ImageBase64
        /// </summary>
        [JsonProperty("previewThumb")]
        public string PreviewThumb { get; set; }
        [JsonProperty("checksum")]
        public string Checksum { get; set; }
        [JsonProperty("rawUrl")]
        public string RawUrl { get; set; }
        [JsonProperty("thumbUrl")]
        public string ThumbUrl { get; set; }
        [JsonProperty("normalUrl")]
        public string NormalUrl { get; set; }
        [JsonProperty("hdUrl")]
        public string HdUrl { get; set; }
        [JsonProperty("hdSize")]
        public string HdSize { get; set; }
        [JsonProperty("language")]
        public string Language { get; set; }
        /// <summary>
        /// ExtMsgProp
        /// </summary>
        [JsonProperty("extMsgProp")]
        public string ExtMsgPropRaw { get; set; }
        [JsonProperty("zsource")]
        public int ZSource { get; set; }
        /// <summary>
        /// Jcp
        /// </summary>
        [JsonProperty("jcp")]
        public string JcpRaw { get; set; }
        [JsonProperty("ttl")]
        public int Ttl { get; set; }
        [JsonProperty("imei")]
        public string Imei { get; set; }
    }

    /// <summary>
    /// Typed shape for the extMsgProp payload; the request base holds that key as a string, so an
    /// instance has to be turned into JSON text to be stored there.
    /// </summary>
    public class ExtMsgProp {
        [JsonProperty("groupMediaMsg")]
        public GroupMediaMsg GroupMediaMsg { get; set; }
    } // end ExtMsgProp class

    /// <summary>
    /// Nests under groupMediaMsg and holds the same groupLayoutId key that SendImageRequestBase
    /// also carries directly.
    /// </summary>
    public class GroupMediaMsg {
        [JsonProperty("groupLayoutId")]
        public string GroupLayoutId { get; set; }
    }

    /// <summary>
    /// Typed form of the jcp payload, which the request base stores as a string under JcpRaw.
    /// </summary>
    public class Jcp {
        [JsonProperty("sendSource")]
        public int SendSource { get; set; }
        [JsonProperty("convertible")]
        public string Convertible { get; set; }
    }

    /// <summary>
    /// Its href, src, title, desc, thumb and media keys match DataContent, so a parse result's
    /// fields can be copied across one to one.
    /// </summary>
    public class SendLinkReqeust {
        [JsonProperty("msg")]
        public string Msg { get; set; }
        [JsonProperty("href")]
        public string Href { get; set; }
        [JsonProperty("src")]
        public string Src { get; set; }
        [JsonProperty("title")]
        public string Title { get; set; }
        [JsonProperty("desc")]
        public string Desc { get; set; }
        [JsonProperty("thumb")]
        public string Thumb { get; set; }
        [JsonProperty("type")]
        public int Type { get; set; }
        [JsonProperty("media")]
        public LinkMedia Media { get; set; }
        [JsonProperty("ttl")]
        public int Ttl { get; set; }
        [JsonProperty("toId")]
        public string ToId { get; set; }
        [JsonProperty("clientId")]
        public long ClientId { get; set; }
        [JsonProperty("mentionInfo")]
        public string MentionInfo { get; set; }
    }

    /// <summary>
    /// Data is null when the reply has no data key or a null one, so check it before reading the
    /// inner DataContent.
    /// </summary>
    public class ParseLinkResponse : ApiResultBase {
        [JsonProperty("data")]
        public DataWrapper? Data { get; set; }
    }

    public class DataContent {
        /// <summary>
        /// The ? annotations are only nullable reference hints; Json.NET does not enforce them, so
        /// Href and StreamIcon can still come back null.
        /// </summary>
        [JsonProperty("thumb")]
        public string? Thumb { get; set; }
        [JsonProperty("title")]
        public string? Title { get; set; }
        [JsonProperty("desc")]
        public string? Desc { get; set; }
        [JsonProperty("src")]
        public string? Src { get; set; }
        [JsonProperty("href")]
        public string Href { get; set; }
        [JsonProperty("media")]
        public LinkMedia? Media { get; set; }
        [JsonProperty("stream_icon")]
        public string StreamIcon { get; set; }
    }

    public class ErrorMaps {
        /// <summary>
        /// These properties carry no JsonProperty attribute, so Json.NET binds them by their own
        /// names.
        /// </summary>
        public int _0 { get; set; }
        public int _1 { get; set; }
        public int _2 { get; set; }
    }

    /// <summary>
    /// Inner wrapper: its data key holds the preview content, and error_maps sits alongside it.
    /// </summary>
    public class DataWrapper {
        [JsonProperty("data")]
        public DataContent? Data { get; set; }
        [JsonProperty("error_maps")]
        public ErrorMaps Error_maps { get; set; }
    }

    public class LinkMedia {
        [JsonProperty("type")]
        public int Type { get; set; }
        [JsonProperty("count")]
        public int Count { get; set; }
        [JsonProperty("mediaTitle")]
        public string? MediaTitle { get; set; }
        [JsonProperty("artist")]
        public string? Artist { get; set; }
        [JsonProperty("streamUrl")]
        public string? StreamUrl { get; set; }
        [JsonProperty("stream_icon")]
        public string? StreamIcon { get; set; }
    }
}
