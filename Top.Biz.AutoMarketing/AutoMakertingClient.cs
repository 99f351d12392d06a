/*
 * Groups one instance of each Business API class behind a single object. The bearer token is
 * stored in static ApiCofig, so setting it through any client changes it for every client and
 * every Business call.
 */
using System;

namespace Top.Biz.AutoMarketing
{
    public class AutoMakertingClient : IDisposable
    {
        public Business.Authentication Auth { get; } = new Business.Authentication();
        public Business.License Lic { get; } = new Business.License();

        public Business.User User { get; } = new Business.User();

        public Business.AiConfiguation AiConfig { get; } = new Business.AiConfiguation();

        public Business.ChatHistory ChatHistory { get; } = new Business.ChatHistory();

        public AutoMakertingClient()
        {
        }


        public void SetBearerToken(string token)
        {
            ApiCofig.BearerToken = token;
        }

        public string GetBearerToken()
        {
            return ApiCofig.BearerToken;
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
