using Top.Classes.Api;

namespace Top.Biz.AutoMarketing.Responses
{
    /// <summary>
    /// Has no public members, so deserialising into it yields nothing usable.
    /// </summary>
    public class GetAiConfigResponse
    {
        private Biz.AutoMarketing.Business.AiConfiguation ai_config { get; set; }
    }
}
