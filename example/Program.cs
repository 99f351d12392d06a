/*
 * Walks one account through the client from start to end: register, log in, check the licence,
 * read and change the AI config, ask two chat questions, page the history, refresh the token and
 * log out. The bearer token and ApiCofig.SessionId are taken from the login reply before any later
 * call, and the refreshed token replaces the old one before logout. Every result is printed to the
 * console.
 */
using System;
using System.Threading.Tasks;
using Top.Biz.AutoMarketing;
using Top.Biz.AutoMarketing.Requests;

namespace Example
{
    /// <summary>
    /// Uses AutoMakertingClient against the stand-in server (dotnet run --project stubs/ApiServer).
    /// </summary>
    class Program
    {
        static async Task Main()
        {
            ApiCofig.Env = "local";
            const string app = "automarketing", email = "demo@example.com", password = "secret";
            var machine = Environment.MachineName;
            using var client = new AutoMakertingClient();

            var registered = await client.User.Register(new RegisterRequest
            {
                email = email, password = password, password_confirmation = password,
                phone_number = "0900000000", full_name = "Demo User", app_code = app, referal_code = ""
            });
            // registered.email holds the server's messages for the email field, so null is read as
            // success. Joining with spaces puts several messages on one line.
            Console.WriteLine(registered.email == null ? $"Registered {email}" : "Register: " + string.Join(" ", registered.email));

            var login = await client.Auth.Login(email, password, app, machine);
            client.SetBearerToken(login.access_token);
            ApiCofig.SessionId = login.session_id;
            Console.WriteLine($"Logged in: session {login.session_id}, package {login.package}");

            var licence = await client.Lic.ActiveLicense(app);
            // A refused licence comes back as null rather than as an exception, as
            // LicenceIsRefused in the tests also expects.
            Console.WriteLine(licence == null ? "Licence refused" : $"Licence: {licence.PackageName}, {licence.ExpireDisplay}");

            var config = await client.AiConfig.GetApiConfig(app);
            Console.WriteLine($"AI config {config.Id}: {config.UserName}, job {config.UserJob ?? "-"}, model {config.ChatModel}");
            config.UserJob = "Shop owner";
            // The reply is assigned back to config so the next line shows the UpdatedAt value that
            // the server set.
            config = await client.AiConfig.UpdateApiConfig(config);
            Console.WriteLine($"AI config updated: job {config.UserJob}, at {config.UpdatedAt:u}");

            foreach (var question in new[] { "How should I greet new customers?", "Write a short sale message" })
            {
                var answer = await client.ChatHistory.GenrateResponse(app, question, machine);
                Console.WriteLine($"{answer.Response.roleName}: {answer.Response.Message} (tokens used: {answer.CurrentToken})");
            }

            // Each question stores a user item and an answer item. Two questions therefore give 4
            // items, and with PageSize 10 that is (4 + 9) / 10 = 1 page.
            var page = await client.ChatHistory.GetChatHistories(new GetChatHistoriesRequest { AppCode = app, Page = 1, PageSize = 10 });
            Console.WriteLine($"History page {page.CurrentPage} of {page.TotalPages}:");
            foreach (var item in page.Items)
                Console.WriteLine($"  {item.Id} {item.roleName}: {item.Message}");

            var refreshed = await client.Auth.RefreshToken(app, machine);
            // After a refresh the old token gets 401, so the new one must be set before Logout.
            client.SetBearerToken(refreshed.access_token);
            Console.WriteLine($"Token refreshed: {refreshed.access_token}");

            var logout = await client.Auth.Logout(app, machine);
            Console.WriteLine($"Logged out: error_code {logout.error_code}");
        }
    }
}
