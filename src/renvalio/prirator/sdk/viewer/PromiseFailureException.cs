using com.nordenia.lib.lang;

namespace renvalio.prirator.sdk.viewer
{
    /// <summary>
    /// Thrown by Promise.waitFor when the promise failed.
    /// </summary>
    public class PromiseFailureException : RuntimeException
    {
        public PromiseFailureException(string message) : base(message)
        {
        }
    }
}
