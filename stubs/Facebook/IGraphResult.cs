// Stand-in for the Facebook SDK's graph answer: the raw JSON, the same read into dictionaries and
// lists, or an error.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public interface IGraphResult
    {
        string RawResult { get; }
        IDictionary<string, object> ResultDictionary { get; }
        string Error { get; }
    }
}
