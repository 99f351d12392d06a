/*
 * Integration tests that run the client against the server built from stubs/ApiServer. StubServer
 * starts that server once for the "Api" collection, waits for its start-up line, sets ApiCofig.Env
 * and kills the process on dispose. xUnit builds a new ApiTests for each test, so each test has
 * its own client and bearer token. ApiCofig.SessionId, however, is set on the type and is shared.
 * Most tests sign in a new account under a random email, and they pin how failures appear: as null
 * results or as error_code values.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Share;
using Top.Biz.AutoMarketing;
using Top.Biz.AutoMarketing.Requests;
using Top.Biz.AutoMarketing.Responses;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts the stand-in server from stubs/ApiServer and points the client at it.
    /// </summary>
    public class StubServer : IDisposable
    {
        public Process Process { get; }

        public StubServer()
        {
            var bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // If BaseDirectory is tests/bin/<config>/net10.0, four ".." steps reach the folder
            // that holds stubs. bin.Parent.Name picks the same configuration, so the server must
            // already be built with that configuration for net10.0.
            var dll = Path.Combine(bin.FullName, "../../../../stubs/ApiServer/bin", bin.Parent.Name, "net10.0/ApiServer.dll");
            Process = ProcessHelper.StartLongRunningProcess("dotnet", $"\"{Path.GetFullPath(dll)}\"");
            // Blocks for up to 60 seconds. "Application started" is logged by
            // Microsoft.Hosting.Lifetime, which the server's Warning filter on
            // Microsoft.AspNetCore does not hide. If the process exits first or the wait times
            // out, the fault surfaces through Wait and the fixture fails to build.
            ProcessHelper.WaitForOutputLineAsync(Process, l => l.Contains("Application started"), TimeSpan.FromSeconds(60)).Wait();
            ApiCofig.Env = "local";
        }

        public void Dispose() => Process.Kill();
    }

    [CollectionDefinition("Api")]
    public class ApiCollection : ICollectionFixture<StubServer> { }

    [Collection("Api")]
    public class ApiTests
    {
        const string App = "automarketing";
        readonly StubServer stub;
        readonly AutoMakertingClient client = new AutoMakertingClient();

        public ApiTests(StubServer stub) => this.stub = stub;

        /// <summary>
        /// The Guid email keeps repeated runs clear of "already taken". The confirmation parameter
        /// lets a test send a mismatched password.
        /// </summary>
        static RegisterRequest Account(string confirmation = "secret") => new RegisterRequest
        {
            email = Guid.NewGuid() + "@example.com", password = "secret", password_confirmation = confirmation,
            phone_number = "0900000000", full_name = "Test User", app_code = App, referal_code = ""
        };

        /// <summary>
        /// Registers, logs in, then stores the token on this client and the session id on ApiCofig,
        /// which is the state the later auth calls are made with.
        /// </summary>
        async Task<LoginResponse> SignIn()
        {
            var account = Account();
            await client.User.Register(account);
            var login = await client.Auth.Login(account.email, "secret", App, "pc");
            client.SetBearerToken(login.access_token);
            ApiCofig.SessionId = login.session_id;
            return login;
        }

        [Fact]
        public async Task RegisterAndLogin()
        {
            var account = Account();
            var registered = await client.User.Register(account);
            // Null email and password lists mean the server reported no field errors.
            Assert.Null(registered.email);
            Assert.Null(registered.password);

            var login = await SignIn();
            Assert.Equal("bearer", login.token_type);
            Assert.Equal("free", login.package);
            Assert.Equal(login.access_token, client.GetBearerToken());
            Assert.Equal(0, (await client.Auth.SyncSession(App, "pc")).error_code);

            var mismatched = await client.User.Register(Account("other"));
            // A wrong confirmation fills the password messages. A wrong password makes Login
            // return null instead of throwing.
            Assert.NotEmpty(mismatched.password);
            Assert.Null(await client.Auth.Login(account.email, "wrong", App, "pc"));
        }

        [Fact]
        public async Task RefreshTokenReplacesToken()
        {
            var login = await SignIn();
            var refreshed = await client.Auth.RefreshToken(App, "pc");
            Assert.NotEqual(login.access_token, refreshed.access_token);
            Assert.Equal(login.session_id, refreshed.session_id);

            // The client still holds the old token here. SyncSession reports the 401 through
            // error_code, unlike Login, which gives null.
            Assert.Equal(401, (await client.Auth.SyncSession(App, "pc")).error_code);
            client.SetBearerToken(refreshed.access_token);
            Assert.Equal(0, (await client.Auth.SyncSession(App, "pc")).error_code);
        }

        [Fact]
        public async Task LogoutEndsSession()
        {
            await SignIn();
            Assert.Equal(0, (await client.Auth.Logout(App, "pc")).error_code);
            // Logout removes the token, so a refresh with the same token is refused with 401.
            Assert.Equal(401, (await client.Auth.RefreshToken(App, "pc")).error_code);
        }

        [Fact]
        public async Task OtpIsValidOnce()
        {
            var email = Guid.NewGuid() + "@example.com";
            // The wait starts before SendOtp so it is already watching the server output when the
            // code is printed. The printed line is "OTP <email> <code>", and the Guid email has no
            // spaces, so index 2 is the code.
            var mail = ProcessHelper.WaitForOutputLineAsync(stub.Process, l => l.StartsWith($"OTP {email} "), TimeSpan.FromSeconds(10));
            var sent = await client.Auth.SendOtp(new SendOtpRequest { email = email, type = "register" });
            Assert.Equal("sent", sent.status);
            var code = (await mail).Split(' ')[2];

            Assert.True((await client.Auth.VerifyOtp(new VerifyOtpRequest { email = email, otp_code = code })).is_valid);
            // A second check of the same code fails, which shows that a code is valid only once.
            var again = await client.Auth.VerifyOtp(new VerifyOtpRequest { email = email, otp_code = code });
            Assert.False(again.is_valid);
            Assert.NotEmpty(again.detail);
        }

        [Fact]
        public async Task LicenceIsRefused()
        {
            await SignIn();
            Assert.Null(await client.Lic.ActiveLicense(App));
        }

        [Fact]
        public void LicenceResponseRules()
        {
            // Pure deserialisation, with no server involved. A "pro" package with a date shows the
            // date as 05/03/2025 and is licensed even though is_never_expired is true. "free", or
            // a missing package, gives the same package name and is not licensed, and the two
            // cases expect different ExpireDisplay strings.
            var pro = JsonConvert.DeserializeObject<ActiveLicResponse>("{\"package\":\"pro\",\"expired\":\"2025-03-05T00:00:00\",\"is_never_expired\":\"true\"}");
            Assert.Equal(("pro", "05/03/2025", true), (pro.PackageName, pro.ExpireDisplay, pro.IsLicensed));
            var free = JsonConvert.DeserializeObject<ActiveLicResponse>("{\"package\":\"free\",\"is_never_expired\":\"true\"}");
            Assert.Equal(("Dùng thử", "Vĩnh viễn", false), (free.PackageName, free.ExpireDisplay, free.IsLicensed));
            var none = JsonConvert.DeserializeObject<ActiveLicResponse>("{\"is_never_expired\":\"True\"}");
            Assert.Equal(("Dùng thử", "Không xác định", false), (none.PackageName, none.ExpireDisplay, none.IsLicensed));
        }

        [Fact]
        public async Task AiConfigUpdatesAndReads()
        {
            await SignIn();
            var config = await client.AiConfig.GetApiConfig(App);
            Assert.Equal("Test User", config.UserName);
            config.UserJob = "Seller";
            config.ChatModel = "gpt-4o-mini";
            await client.AiConfig.UpdateApiConfig(config);

            var read = await client.AiConfig.GetApiConfig(App);
            Assert.Equal((config.Id, "Seller", "gpt-4o-mini"), (read.Id, read.UserJob, read.ChatModel));
            // A serialised round trip checks that GetAiConfigResponse maps the ai_config key.
            var wrapped = JsonConvert.DeserializeObject<GetAiConfigResponse>(JsonConvert.SerializeObject(new { ai_config = read }));
            Assert.Equal("Seller", wrapped.ai_config.UserJob);
            client.SetBearerToken(null);
            // Without a bearer token the call gives null.
            Assert.Null(await client.AiConfig.GetApiConfig(App));
        }

        [Fact]
        public async Task ChatAnswersAndPagesHistory()
        {
            await SignIn();
            var prompts = new[] { "first question", "second question", "third question" };
            foreach (var prompt in prompts)
            {
                var answer = await client.ChatHistory.GenrateResponse(App, prompt, "pc");
                Assert.Equal("BOT", answer.Response.roleName);
                Assert.Contains(prompt, answer.Response.Message);
            }

            // Three prompts give 6 items. With PageSize 4 that is (6 + 3) / 4 = 2 pages, and page
            // 1 holds the first two exchanges in order. Role keeps the raw "assistant", while
            // roleName above shows "BOT".
            var page = await client.ChatHistory.GetChatHistories(new GetChatHistoriesRequest { AppCode = App, Page = 1, PageSize = 4 });
            Assert.Equal(2, page.TotalPages);
            Assert.Equal(new[] { "user", "assistant", "user", "assistant" }, page.Items.Select(i => i.Role));
            Assert.Equal(prompts.Take(2), page.Items.Where(i => i.Role == "user").Select(i => i.Message));
        }
    }
}
