/*
 * Holds one AiConfig under the snake_case property name ai_config.
 */
using Top.Classes.Api;
using Top.Classes.AiGenerator;

namespace Top.Biz.AutoMarketing.Responses
{
    public class GetAiConfigResponse
    {
        public AiConfig ai_config { get; set; }
    }
}
