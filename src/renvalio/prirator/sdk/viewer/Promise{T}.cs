using System;
using System.Collections.Generic;

namespace renvalio.prirator.sdk.viewer
{
// This class has the function of a promise, to be used for asynchronous development.

/**
 * The viewer "3D Viewer API" for the PriraTor SDK.
 */
public class Promise<T> : Promise
{
    /// <summary>
    /// The state only moves from 0 to 1 or 2 through setResolved and setFailed. Nothing here stops
    /// it being set twice.
    /// </summary>
    private int state; // 0 = pending, 1 = success, 2 = failed
    private T value;
    private Object failValue;
	private string genericListType;
	
    private List<Action<T>> resultListeners;
    private List<Action<Object>> failListeners;

    /** Create a new instance */
    public Promise() /* Promise */
    {
        state = 0;
        value = default(T);
        failValue = null;
		genericListType = null;
		
        resultListeners = new List<Action<T>>();
        failListeners = new List<Action<Object>>();
    }
	
    /** Overridden method */
    public override string getGenericListType() /* getGenericListType */
	{
		return genericListType;
	}
	
    /** Set the generic list type (a kind of hack) */
    public void setGenericListType(string listType) /* setGenericListType */
	{
		this.genericListType = listType;
	}

    /** Is this promise still pending (so does not have a result)? */
    public override bool isPending() /* isPending */
    {

        return this.state == 0;
    }

    /** Is this promise resolved */
    public override bool isResolved() /* isResolved */
    {
        return this.state == 1;
    }

    /** Set this promise to be resolved */
    public void setResolved(T value) /* setResolved */
    {
        // The state changes under the lock that then() holds while it checks the state and
        // queues, so each listener is either queued before the loop below or run by then().
        lock (resultListeners)
        {
            this.value = value;
            this.state = 1;
        }

        // Listeners added before the result run synchronously on the thread that resolves the
        // promise.
        foreach (Action<T> listener in resultListeners)
            listener.Invoke(value);
    }

    /** Overridden method */
    public override void setResolved2(Object value) /* setResolved */
    {
		// The cast throws when the value is not a T.
		setResolved((T)value);
	}

    /** Is this promise failed? */
    public override bool isFailed() /* isFailed */
    {
        return this.state == 2;
    }

    /** Set the failure value */
    public override void setFailed(Object value) /* setFailed */
    {
        lock (resultListeners)
        {
            this.failValue = value;
            this.state = 2;
        }

        foreach (Action<Object> listener in failListeners)
            listener.Invoke(value);
    }

    /** Register listeners for the result or the failure */
    public void then(Action<T> resultListener, Action<Object> failListener) /* then */
    {
        // Once the promise is settled, a new listener runs at once and is not stored. While
        // pending it is queued for later.
        lock (resultListeners)
        {
            if (this.isResolved())
            {
                if (resultListener != null)
                    resultListener.Invoke(this.value);
            }
            else if (this.isFailed())
            {
                if (failListener != null)
                    failListener.Invoke(this.failValue);
            }
            else
            {
                if (resultListener != null) 
                    this.resultListeners.Add(resultListener);
                if (failListener != null) 
                    this.failListeners.Add(failListener);
            }
        }
    }

    /** Register a listener for the failure */
    public void catchError(Action<Object> failListener) /* catchError */
    {
        then(null, failListener);
    }

    /** Wait until the promise is resolved or failed */
    public T waitFor() /* waitFor */
    {
        // This blocks the calling thread and polls every millisecond, with no timeout. It returns
        // only once the promise is resolved or failed.
        while (true)
        {
            if (this.isResolved()) {
                return this.value;
            }
            else if (this.isFailed()) {
               // A failure is raised as an exception that carries the promise id and the failure
               // value.
               throw new PromiseFailureException("Promise " + id + " failed: " + failValue);
            }
            
            System.Threading.Thread.Sleep(1);
        }
    }
}
}
