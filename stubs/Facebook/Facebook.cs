// Stand-in for Facebook's Unity SDK (FB, FBResult, Util) and its MiniJSON, which hands on to
// System.Text.Json. Sign-in and requests stay on this machine: nothing reaches Facebook.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Facebook
{
    public delegate void FacebookDelegate(FBResult result);

    public class FBResult
    {
        public FBResult(string text) { Text = text; }
        public string Text { get; }
        public string Error => null;
    }

    public static class Util
    {
        public static void Log(string message) => UnityEngine.Debug.Log(message);
    }

    public static class FB
    {
        static int requests;
        public static string UserId { get; internal set; } = "";

        /// <summary>Prints the request with its recipients and data, and answers with its id.</summary>
        public static void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds, int? maxRecipients, string data, string title, FacebookDelegate callback)
        {
            string id = (++requests).ToString();
            UnityEngine.Debug.Log("App request " + id + " \"" + title + "\" to " + string.Join(",", to) + ": " + message + (string.IsNullOrEmpty(data) ? "" : " data " + data));
            callback?.Invoke(new FBResult(JsonSerializer.Serialize(new Dictionary<string, object> { ["request"] = id, ["to"] = to })));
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
