// Stand-in for the Facebook sign-in and social SDK (Facebook.Unity): no network here. Sign-in
// succeeds when asked; graph queries answer from the JSON the host put in for their path (the
// part before '?'), and with an error for a path with none or while signed out.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result);
    public enum HttpMethod { GET, POST, DELETE }

    public static class FB
    {
        static readonly Dictionary<string, string> answers = new Dictionary<string, string>();

        public static bool IsLoggedIn { get; private set; }

        internal static void Reset()
        {
            answers.Clear();
            IsLoggedIn = false;
        }

        /// <summary>The host's part: the JSON the graph answers for a path such as "/me/apprequests".</summary>
        public static void SetGraphAnswer(string path, string json) { answers[path] = json; }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            onInitComplete();
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            IsLoggedIn = true;
            callback(new GraphResult("{}", null));
        }

        public static void LogOut() { IsLoggedIn = false; }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
        {
            string path = query.Split('?')[0];
            string json;
            if (!IsLoggedIn) callback(new GraphResult(null, "not signed in"));
            else if (!answers.TryGetValue(path, out json)) callback(new GraphResult(null, "no answer for " + path));
            else callback(new GraphResult(json, null));
        }

        /// <summary>JSON as the SDK gives it: dictionaries, lists, strings, numbers and bools.</summary>
        internal static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> d = new Dictionary<string, object>();
                    foreach (JsonProperty p in e.EnumerateObject()) d[p.Name] = Convert(p.Value);
                    return d;
                case JsonValueKind.Array:
                    List<object> l = new List<object>();
                    foreach (JsonElement i in e.EnumerateArray()) l.Add(Convert(i));
                    return l;
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
