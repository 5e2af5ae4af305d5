using renvalio.prirator.sdk.viewer;

namespace renvalio.prirator.sdk
{
    /// <summary>
    /// Runs a viewer function by name on the other side of the bridge. With hasResult the answer
    /// is returned; a promise call answers with the Integer id of its promise.
    /// </summary>
    public interface BridgeFunction
    {
        object callFunction(string name, AList<object> arguments, bool hasResult);
    }
}
