// Stand-in for the Facebook SDK's answers: the JSON read into dictionaries and lists.
using System.Collections.Generic;
using System.Text.Json;

namespace Facebook.Unity
{
    internal class GraphResult : ILoginResult
    {
        public GraphResult(string raw, string error)
        {
            RawResult = raw;
            Error = error;
            if (raw != null)
                using (JsonDocument doc = JsonDocument.Parse(raw))
                    ResultDictionary = FB.Convert(doc.RootElement) as IDictionary<string, object>;
        }

        public string RawResult { get; private set; }
        public IDictionary<string, object> ResultDictionary { get; private set; }
        public string Error { get; private set; }
    }
}
