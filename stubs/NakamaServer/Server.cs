// Stand-in for the game's Nakama server: the HTTP side of the Nakama REST API that the NakamaClient uses - device
// authentication, session refresh, account get and update, and RPCs (answered by Rpcs) - on 127.0.0.1 and localhost.
// Tokens are HS256 JWTs with the claims the client reads (tid, uid, usn, exp, iat, vrs when vars were given); errors
// are 4xx with Nakama's JSON body {"error","code","message"} (gRPC code).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NakamaServer
{
    public class ApiError : Exception
    {
        public readonly int Status, Code;

        public ApiError(int status, int code, string message) : base(message)
        {
            Status = status;
            Code = code;
        }
    }

    public class Server
    {
        // Nakama's default signing keys; fixed, so tokens outlive a restart and a token of a user the state no longer
        // holds is answered with 404, not 401.
        static readonly byte[] TokenKey = Encoding.UTF8.GetBytes("defaultencryptionkey");
        static readonly byte[] RefreshKey = Encoding.UTF8.GetBytes("defaultrefreshencryptionkey");
        /// <summary>
        /// Two hours and seven days, where Nakama's defaults are 60 and 3600 seconds, so expiry and
        /// refresh happen much later here.
        /// </summary>
        const long TokenSeconds = 2 * 3600, RefreshSeconds = 7 * 24 * 3600;

        readonly Store store;
        readonly Rpcs rpcs;
        readonly object gate = new object();
        HttpListener listener;

        public int Port { get; private set; }

        public Server(string stateFile = null)
        {
            store = Store.Load(stateFile);
            rpcs = new Rpcs(store);
        }

        /// <summary>Serves on the port; port 0 picks a free loopback port (see Port).</summary>
        public void Start(int port)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            var l = new HttpListener();
            l.Prefixes.Add("http://127.0.0.1:" + port + "/");
            l.Prefixes.Add("http://localhost:" + port + "/");
            l.Start();
            listener = l;
            Port = port;
            Task.Run(async () =>
            {
                while (l.IsListening)
                {
                    HttpListenerContext context;
                    try { context = await l.GetContextAsync(); }
                    catch (Exception) { return; }
                    _ = Task.Run(() => Handle(context));
                }
            });
        }

        public void Stop()
        {
            listener?.Close();
            listener = null;
        }

        void Handle(HttpListenerContext context)
        {
            int status = 200;
            string body;
            try
            {
                // All routing runs under one lock, so requests are answered one at a time; Nakama
                // serves them concurrently.
                lock (gate) body = Route(context.Request);
            }
            catch (Exception e)
            {
                var error = e as ApiError ?? (e is JsonException || e is FormatException || e is InvalidCastException || e is ArgumentException
                    ? new ApiError(400, 3, "Invalid request: " + e.Message) : new ApiError(500, 13, e.Message));
                status = error.Status;
                body = new JObject { ["error"] = error.Message, ["code"] = error.Code, ["message"] = error.Message }.ToString(Formatting.None);
            }
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception) { }
        }

        string Route(HttpListenerRequest request)
        {
            string path = request.Url.AbsolutePath, method = request.HttpMethod;
            string text = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            if (method == "POST" && path == "/v2/account/authenticate/device")
            {
                CheckServerKey(request);
                return AuthenticateDevice(request, Json(text));
            }
            // No sessions are tracked, so any refresh token with a valid signature and exp is
            // accepted; Nakama also checks that the session has not been revoked.
            if (method == "POST" && path == "/v2/account/session/refresh")
            {
                CheckServerKey(request);
                JObject body = Json(text);
                JObject claims = ReadToken((string)body["token"], RefreshKey) ?? throw new ApiError(401, 16, "Refresh token invalid or expired.");
                return NewSession(Find((string)claims["uid"]), false, body["vars"] as JObject);
            }
            if (path == "/v2/account" && method == "GET") return AccountJson(User(request)).ToString(Formatting.None);
            if (path == "/v2/account" && method == "PUT")
            {
                UpdateAccount(User(request), Json(text));
                return "{}";
            }
            // Requires a Bearer session token; Nakama also accepts an http_key query parameter for
            // server-to-server calls, and such a call gets 401 here.
            if (method == "POST" && path.StartsWith("/v2/rpc/"))
            {
                string id = Uri.UnescapeDataString(path.Substring("/v2/rpc/".Length));
                Account user = User(request);
                string payload = "";
                if (text.Trim().Length > 0)
                {
                    JToken token = JToken.Parse(text);
                    if (token.Type != JTokenType.String) throw new ApiError(400, 3, "The RPC payload must be a JSON string.");
                    payload = (string)token;
                }
                return new JObject { ["id"] = id, ["payload"] = rpcs.Call(id, user, payload) }.ToString(Formatting.None);
            }
            throw new ApiError(404, 5, "Not Found");
        }

        static JObject Json(string text)
        {
            return text.Trim().Length == 0 ? new JObject() : JObject.Parse(text);
        }

        // The client sends Basic base64("serverKey:"); any non-empty key is accepted (the tree ships two different
        // placeholder keys, Constants.Backend's and the editor scene's).
        static void CheckServerKey(HttpListenerRequest request)
        {
            string header = request.Headers["Authorization"] ?? "";
            string key = "";
            if (header.StartsWith("Basic "))
            {
                try { key = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))).Split(':')[0]; }
                catch (FormatException) { }
            }
            if (key.Length == 0) throw new ApiError(401, 16, "Server key invalid");
        }

        string AuthenticateDevice(HttpListenerRequest request, JObject body)
        {
            string deviceId = (string)body["id"] ?? "";
            // Counts UTF-16 characters, where Nakama counts bytes, so an ID of 9 two-byte
            // characters (18 bytes) is rejected here but accepted by Nakama.
            if (deviceId.Length < 10 || deviceId.Length > 128) throw new ApiError(400, 3, "Device ID invalid, must be 10-128 bytes.");
            bool created = false;
            Account account = store.ByDevice(deviceId);
            if (account == null)
            {
                if (request.QueryString["create"] == "false") throw new ApiError(404, 5, "User account not found.");
                string username = request.QueryString["username"];
                // The generated name is the first 10 hex digits of a new GUID, e.g. 3f2a9c0b1d,
                // where Nakama uses 10 random letters.
                if (string.IsNullOrEmpty(username)) username = Guid.NewGuid().ToString("N").Substring(0, 10);
                else if (store.ByUsername(username) != null) throw new ApiError(409, 6, "Username is already in use.");
                account = new Account { id = Guid.NewGuid().ToString(), username = username, create_time = DateTime.UtcNow, update_time = DateTime.UtcNow };
                account.devices.Add(deviceId);
                store.accounts[account.id] = account;
                store.Save();
                created = true;
            }
            return NewSession(account, created, body["vars"] as JObject);
        }

        static string NewSession(Account account, bool created, JObject vars)
        {
            string tid = Guid.NewGuid().ToString();
            return new JObject
            {
                ["created"] = created,
                ["token"] = MakeToken(account, tid, vars, TokenKey, TokenSeconds),
                ["refresh_token"] = MakeToken(account, tid, vars, RefreshKey, RefreshSeconds),
            }.ToString(Formatting.None);
        }

        static string MakeToken(Account account, string tid, JObject vars, byte[] key, long seconds)
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            var claims = new JObject { ["tid"] = tid, ["uid"] = account.id, ["usn"] = account.username, ["exp"] = now + seconds, ["iat"] = now };
            if (vars != null && vars.Count > 0) claims["vrs"] = vars;
            string signed = Base64Url(Encoding.UTF8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}")) + "." + Base64Url(Encoding.UTF8.GetBytes(claims.ToString(Formatting.None)));
            return signed + "." + Base64Url(HMACSHA256.HashData(key, Encoding.UTF8.GetBytes(signed)));
        }

        /// <summary>The claims of a token signed with the key and not expired; null otherwise.</summary>
        static JObject ReadToken(string token, byte[] key)
        {
            string[] parts = (token ?? "").Split('.');
            if (parts.Length != 3 || Base64Url(HMACSHA256.HashData(key, Encoding.UTF8.GetBytes(parts[0] + "." + parts[1]))) != parts[2]) return null;
            string payload = parts[1].Replace('-', '+').Replace('_', '/');
            var claims = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '='))));
            return (long)claims["exp"] > DateTimeOffset.UtcNow.ToUnixTimeSeconds() ? claims : null;
        }

        static string Base64Url(byte[] bytes)
        {
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        Account User(HttpListenerRequest request)
        {
            string header = request.Headers["Authorization"] ?? "";
            if (!header.StartsWith("Bearer ")) throw new ApiError(401, 16, "Auth token required");
            JObject claims = ReadToken(header.Substring(7), TokenKey) ?? throw new ApiError(401, 16, "Auth token invalid");
            return Find((string)claims["uid"]);
        }

        Account Find(string userId)
        {
            if (userId != null && store.accounts.TryGetValue(userId, out Account account)) return account;
            throw new ApiError(404, 5, "Account not found.");
        }

        static JObject AccountJson(Account a)
        {
            return new JObject
            {
                ["user"] = new JObject
                {
                    ["id"] = a.id, ["username"] = a.username, ["display_name"] = a.display_name, ["avatar_url"] = a.avatar_url,
                    ["lang_tag"] = a.lang_tag, ["location"] = a.location, ["timezone"] = a.timezone, ["metadata"] = "{}",
                    ["create_time"] = Time(a.create_time), ["update_time"] = Time(a.update_time),
                    ["online"] = false, ["edge_count"] = 0,
                },
                ["wallet"] = "{}",
                ["devices"] = new JArray(a.devices.Select(d => new JObject { ["id"] = d })),
            };
        }

        static string Time(DateTime time)
        {
            return time.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", System.Globalization.CultureInfo.InvariantCulture);
        }

        void UpdateAccount(Account a, JObject body)
        {
            string username = (string)body["username"];
            if (username != null)
            {
                Account other = store.ByUsername(username);
                if (username.Length == 0) throw new ApiError(400, 3, "Username must not be empty.");
                if (other != null && other != a) throw new ApiError(409, 6, "Username is already in use.");
                a.username = username;
            }
            a.display_name = (string)body["display_name"] ?? a.display_name;
            a.avatar_url = (string)body["avatar_url"] ?? a.avatar_url;
            a.lang_tag = (string)body["lang_tag"] ?? a.lang_tag;
            a.location = (string)body["location"] ?? a.location;
            a.timezone = (string)body["timezone"] ?? a.timezone;
            a.update_time = DateTime.UtcNow;
            store.Save();
        }
    }
}
