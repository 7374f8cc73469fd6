// Stand-in for the Facebook SDK for Unity's result types (outside library that can't be had here).
namespace Facebook.Unity
{
    public interface IResult
    {
        string Error { get; }

        string RawResult { get; }
    }

    public interface ILoginResult : IResult
    {
    }

    public interface IGraphResult : IResult
    {
    }

    public interface IAppRequestResult : IResult
    {
    }

    internal class FacebookResult : ILoginResult, IGraphResult, IAppRequestResult
    {
        public FacebookResult(string error, string rawResult)
        {
            Error = error;
            RawResult = rawResult;
        }

        public string Error { get; private set; }

        public string RawResult { get; private set; }
    }
}
