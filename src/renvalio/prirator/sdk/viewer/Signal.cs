/*
 * Signal<T> wraps a C# Action<T> event. add and remove subscribe and unsubscribe listeners, and
 * dispatch calls them in subscription order, or does nothing when there are none.
 */
using com.nordenia.lib.lang;
using com.nordenia.lib.util;
namespace renvalio.prirator.sdk.viewer {
    /// <summary>
    /// The untyped base of every Signal&lt;T&gt;.
    /// </summary>
    public abstract class Signal {
    }
    public class Signal<T> : Signal {
        public event System.Action<T> SignalEvent;
        public void add(System.Action<T> listener) {
            SignalEvent += listener;
        }
        public void remove(System.Action<T> listener) {
            SignalEvent -= listener;
        }
        public void dispatch(T value) {
            if (SignalEvent != null) SignalEvent(value);
        }
        /// <summary>
        /// A value that cannot be cast to T throws before any listener runs.
        /// </summary>
        public void dispatchObject(object value) {
            if (SignalEvent != null) SignalEvent((T) value);
        }
    }
}
