// Stand-in for the back-end API and the CRM that AutoMakertingClient calls: every route on both
// http://127.0.0.1:8899 and http://127.0.0.1:3000, with its state in memory. One-time codes are
// printed as "OTP <email> <code>" in place of a mail, and chat answers are built from the prompt in
// place of an AI model. The licence server always refuses.
using System.Security.Cryptography;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc;

var builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseUrls("http://127.0.0.1:8899", "http://127.0.0.1:3000");
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = JsonNamingPolicy.SnakeCaseLower);
var app = builder.Build();

var state = new object();
var accounts = new Dictionary<string, Account>();
var logins = new Dictionary<string, Login>();
var otps = new Dictionary<string, string>();
int lastConfigId = 0, lastChatId = 0;

string NewId() => Guid.NewGuid().ToString("N");
IResult Error(int status, string message) => Results.Json(new { error_code = status, message }, statusCode: status);
string Token(HttpRequest req) => req.Headers.Authorization.ToString().Replace("Bearer ", "");
Login LoginOf(HttpRequest req) => logins.GetValueOrDefault(Token(req));
int Words(string text) => text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Length;
AiConfig ConfigOf(Account account) => account.Config ??= new AiConfig
{
    Id = ++lastConfigId, UserName = account.FullName, CreatedAt = DateTime.UtcNow, UpdatedAt = DateTime.UtcNow
};

app.MapPost("/api/register", async (HttpRequest req) =>
{
    var form = await req.ReadFormAsync();
    string email = form["email"], password = form["password"];
    var errors = new Dictionary<string, object>();
    lock (state)
    {
        if (string.IsNullOrEmpty(email)) errors["email"] = new[] { "The email field is required." };
        else if (accounts.ContainsKey(email)) errors["email"] = new[] { "The email has already been taken." };
        if (string.IsNullOrEmpty(password)) errors["password"] = new[] { "The password field is required." };
        else if (password != form["password_confirmation"]) errors["password"] = new[] { "The password confirmation does not match." };
        if (errors.Count > 0)
        {
            errors["error_code"] = 422;
            errors["message"] = "Validation failed";
            return Results.Json(errors, statusCode: 422);
        }
        accounts[email] = new Account { Password = password, FullName = form["full_name"] };
    }
    return Results.Json(new { error_code = 0, message = "Registered" });
});

app.MapPost("/auth/login", async (HttpRequest req) =>
{
    var form = await req.ReadFormAsync();
    lock (state)
    {
        if (!accounts.TryGetValue(form["username"].ToString(), out var account) || account.Password != form["password"])
            return Error(401, "Wrong email or password");
        var login = new Login(account, NewId());
        var token = NewId();
        logins[token] = login;
        return Results.Json(new { error_code = 0, message = "OK", access_token = token, token_type = "bearer", session_id = login.Session, package = "free" });
    }
});

app.MapGet("/auth/refresh/{appCode}", (HttpRequest req, string session) =>
{
    lock (state)
    {
        var login = LoginOf(req);
        if (login == null || login.Session != session) return Error(401, "Unauthorized");
        logins.Remove(Token(req));
        var token = NewId();
        logins[token] = login;
        return Results.Json(new { error_code = 0, message = "OK", access_token = token, token_type = "bearer", session_id = session });
    }
});

app.MapGet("/auth/sync-session/{appCode}", (HttpRequest req) =>
{
    lock (state)
        return LoginOf(req) == null ? Error(401, "Unauthorized") : Results.Json(new { error_code = 0, message = "OK" });
});

app.MapGet("/auth/logout/{appCode}", (HttpRequest req, string session) =>
{
    lock (state)
    {
        var login = LoginOf(req);
        if (login == null || login.Session != session) return Error(401, "Unauthorized");
        logins.Remove(Token(req));
        return Results.Json(new { error_code = 0, message = "Logged out" });
    }
});

app.MapPost("/auth/send-otp", (string email) =>
{
    if (string.IsNullOrEmpty(email)) return Error(400, "The email field is required.");
    var code = RandomNumberGenerator.GetInt32(1000000).ToString("D6");
    lock (state) otps[email] = code;
    Console.WriteLine($"OTP {email} {code}");
    return Results.Json(new { error_code = 0, message = "OK", status = "sent", channel = "email", tracking_id = NewId() });
});

app.MapPost("/auth/verify_otp", (string email, [FromQuery(Name = "otp_code")] string otpCode) =>
{
    lock (state)
    {
        if (email == null || otpCode == null || otps.GetValueOrDefault(email) != otpCode)
            return Results.Json(new { error_code = 400, is_valid = false, detail = "The code is wrong or used." }, statusCode: 400);
        otps.Remove(email);
        return Results.Json(new { error_code = 0, is_valid = true, detail = "The code is valid." });
    }
});

app.MapGet("/license/active/{appCode}", () => Error(403, "This licence cannot be activated."));

app.MapGet("/ai-config/get/{appCode}", (HttpRequest req) =>
{
    lock (state)
    {
        var login = LoginOf(req);
        return login == null ? Error(401, "Unauthorized") : Results.Json(ConfigOf(login.Account));
    }
});

app.MapPost("/ai-config/update", (HttpRequest req, AiConfig posted) =>
{
    lock (state)
    {
        var login = LoginOf(req);
        if (login == null) return Error(401, "Unauthorized");
        var stored = ConfigOf(login.Account);
        posted.Id = stored.Id;
        posted.CreatedAt = stored.CreatedAt;
        posted.UpdatedAt = DateTime.UtcNow;
        return Results.Json(login.Account.Config = posted);
    }
});

app.MapPost("/chat-histories/generate-answer/{appCode}", async (HttpRequest req, string appCode, [FromQuery(Name = "machine_id")] string machineId) =>
{
    var message = (await req.ReadFormAsync())["chat_message"].ToString();
    if (string.IsNullOrWhiteSpace(message)) return Error(422, "The chat message field is required.");
    var answer = $"You asked: \"{message}\". That is {Words(message)} words about {message.Split(' ')[0]}.";
    lock (state)
    {
        var login = LoginOf(req);
        if (login == null) return Error(401, "Unauthorized");
        var history = login.Account.History;
        foreach (var (role, text) in new[] { ("user", message), ("assistant", answer) })
            history.Add(new ChatItem { Id = ++lastChatId, MachineName = machineId, AppCode = appCode, Role = role, Message = text, TokenUsed = Words(text) });
        return Results.Json(new { response = history[^1], current_token = history.Sum(i => i.TokenUsed) });
    }
});

app.MapGet("/chat-histories/get-chathistories/{appCode}", (HttpRequest req, string appCode, [FromQuery(Name = "page_size")] int pageSize, int page) =>
{
    lock (state)
    {
        var login = LoginOf(req);
        if (login == null) return Error(401, "Unauthorized");
        var history = login.Account.History;
        var items = history.Where(i => i.AppCode == appCode).ToList();
        page = Math.Max(page, 1);
        return Results.Json(new
        {
            total_pages = (items.Count + pageSize - 1) / pageSize,
            page,
            items = items.Skip((page - 1) * pageSize).Take(pageSize),
            current_token = history.Sum(i => i.TokenUsed)
        });
    }
});

app.Run();

class Account
{
    public string Password, FullName;
    public AiConfig Config;
    public List<ChatItem> History = new();
}

record Login(Account Account, string Session);

class AiConfig
{
    public int Id { get; set; }
    public string UserName { get; set; }
    public string UserJob { get; set; }
    public string AiTrail { get; set; }
    public string MoreInfo { get; set; }
    public bool IsUseUserApiKey { get; set; }
    public string UserApiKey { get; set; }
    public string ChatModel { get; set; } = "gpt-4o";
    public DateTime CreatedAt { get; set; }
    public DateTime UpdatedAt { get; set; }
}

class ChatItem
{
    public int Id { get; set; }
    public string MachineName { get; set; }
    public string AppCode { get; set; }
    public string Role { get; set; }
    public string Message { get; set; }
    public int TokenUsed { get; set; }
}
