// Stand-in for the Facebook SDK's sign-in answer.
namespace Facebook.Unity
{
    public interface ILoginResult : IGraphResult
    {
    }
}
