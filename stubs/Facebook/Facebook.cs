// Stand-in for Facebook's Unity SDK (FB, FBResult, Util) and its MiniJSON, which hands on to
// System.Text.Json. Sign-in and requests stay on this machine: nothing reaches Facebook. Signing in
// signs in the local player that facebook-local.json describes, with its friends and their scores;
// posted scores are kept and returned by the score query; pictures are blank textures.
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.Json;

namespace Facebook
{
    public delegate void FacebookDelegate(FBResult result);

    public class FBResult
    {
        public FBResult(string text, UnityEngine.Texture texture = null) { Text = text; Texture = texture; }
        public string Text { get; }
        public UnityEngine.Texture Texture { get; }
    }

    public delegate void InitDelegate();
    public enum HttpMethod { GET, POST }

    public static class Util
    {
        public static void Log(string message) => UnityEngine.Debug.Log(message);
    }

    public static class FB
    {
        static int requests;
        static JsonElement me;
        static JsonElement[] friends = new JsonElement[0];
        static readonly Dictionary<string, int> posted = new Dictionary<string, int>();

        public static string UserId { get; private set; } = "";
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get; private set; }

        /// <summary>Reads the local player and friends from facebook-local.json beside the program.</summary>
        public static void Init(InitDelegate onInitComplete)
        {
            using var doc = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "facebook-local.json")));
            me = doc.RootElement.GetProperty("me").Clone();
            friends = doc.RootElement.GetProperty("friends").EnumerateArray().Select(f => f.Clone()).ToArray();
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        /// <summary>
        /// The real SDK shows a sign-in dialog that the player can cancel. Here the scope is
        /// ignored, and sign-in succeeds at once whenever Init has run, with the id from the file.
        /// </summary>
        public static void Login(string scope, FacebookDelegate callback)
        {
            IsLoggedIn = IsInitialized;
            UserId = IsLoggedIn ? me.GetProperty("id").GetString() : "";
            callback?.Invoke(new FBResult(IsLoggedIn ? "{\"user_id\":\"" + UserId + "\"}" : "{\"cancelled\":true}"));
        }

        public static void Logout()
        {
            IsLoggedIn = false;
            UserId = "";
        }

        /// <summary>The graph queries the game's manager makes: /me, /me/friends, /ID/picture, /app/scores, and posting /me/scores.</summary>
        public static void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData = null)
        {
            // Anything after '?' is dropped, so every /me query answers with the same id and name,
            // unlike the Graph API, which honours the fields asked for.
            string path = query.Split('?')[0];
            object answer;
            if (!IsLoggedIn) answer = new Dictionary<string, object> { ["error"] = "not logged in" };
            else if (method == HttpMethod.POST && path == "/me/scores")
            {
                posted[UserId] = int.Parse(formData["score"]);
                answer = true;
            }
            else if (path == "/me") answer = User(me);
            else if (path == "/me/friends")
                answer = new Dictionary<string, object> { ["data"] = friends.Select(f => new Dictionary<string, object>
                {
                    ["id"] = Id(f), ["first_name"] = f.GetProperty("first_name").GetString(),
                    ["picture"] = new Dictionary<string, object> { ["data"] = new Dictionary<string, object> { ["url"] = "local:" + Id(f) } }
                }).ToList() };
            else if (path.EndsWith("/picture"))
            {
                // Where the real SDK downloads the profile picture, this gives a blank texture
                // named photo_ plus the first path segment, e.g. /42/picture gives photo_42.
                callback?.Invoke(new FBResult("", new UnityEngine.Texture2D("photo_" + path.Trim('/').Split('/')[0])));
                return;
            }
            else if (path == "/app/scores")
            {
                var scored = friends.Where(f => f.TryGetProperty("score", out _)).Select(f => (user: User(f), score: f.GetProperty("score").GetInt32()));
                if (posted.TryGetValue(UserId, out int mine)) scored = scored.Append((User(me), mine));
                answer = new Dictionary<string, object> { ["data"] = scored.OrderByDescending(s => s.score)
                    .Select(s => new Dictionary<string, object> { ["user"] = s.user, ["score"] = s.score }).ToList() };
            }
            else answer = new Dictionary<string, object> { ["error"] = "unknown query " + query };
            callback?.Invoke(new FBResult(JsonSerializer.Serialize(answer)));
        }

        static string Id(JsonElement user) => user.GetProperty("id").GetString();
        static Dictionary<string, object> User(JsonElement user) =>
            new Dictionary<string, object> { ["id"] = Id(user), ["name"] = user.GetProperty("name").GetString() };

        /// <summary>Prints the request with its recipients and data, and answers with its id.</summary>
        public static void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds, int? maxRecipients, string data, string title, FacebookDelegate callback)
        {
            string id = (++requests).ToString();
            string recipients = to == null ? "friends chosen in the dialog" : string.Join(",", to);
            UnityEngine.Debug.Log("App request " + id + " \"" + title + "\" to " + recipients + ": " + message + (string.IsNullOrEmpty(data) ? "" : " data " + data));
            callback?.Invoke(new FBResult(JsonSerializer.Serialize(new Dictionary<string, object> { ["request"] = id, ["to"] = recipients })));
        }
    }
}

namespace Facebook.MiniJSON
{
    public static class Json
    {
        /// <summary>JSON text to dictionaries, lists, strings, longs, doubles and bools, as MiniJSON gives.</summary>
        public static object Deserialize(string json)
        {
            try { using var doc = JsonDocument.Parse(json); return Convert(doc.RootElement); }
            catch (JsonException) { return null; }
        }

        static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JsonValueKind.Array: return e.EnumerateArray().Select(Convert).ToList();
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt64(out var l) ? l : (object)e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
