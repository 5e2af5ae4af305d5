/*
 * Matches asynchronous results and failures to promises by integer id, whichever arrives first. A
 * promise registered before its outcome waits in promiseMap. An outcome arriving before its
 * promise is parked in pendingResultMap or pendingFailMap and applied as soon as addPromise sees
 * that id. asTask wraps a promise's blocking wait in a Task.
 */
using renvalio.prirator.sdk.viewer;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RenvaLio.PriraTor.SDK
{
    class PromiseManager
    {
        Dictionary<int, Promise> promiseMap = new Dictionary<int, Promise>();
        Dictionary<int, object> pendingResultMap = new Dictionary<int, object>();
        Dictionary<int, object> pendingFailMap = new Dictionary<int, object>();

        internal PromiseManager() { 
        }

        /// <summary>
        /// Every accepted case ends in setResolved2; a non-null list type other than PhotoPosition
        /// or MapObject throws ArgumentException instead of resolving.
        /// </summary>
        static void resolve(Promise promise, object value) {
            String genericListType = promise.getGenericListType();
            if (genericListType!=null) {
                if (genericListType == "PhotoPosition") {
                    promise.setResolved2(value);
                } else
                if (genericListType == "MapObject") {
                    promise.setResolved2(value);
                } else
                    throw new ArgumentException("Invalid generic list type '" + genericListType + "'");
            }
            else {
                promise.setResolved2(value);
            }
        }

        /// <summary>
        /// Example: if setPromiseResult(7, v) ran earlier, id 7 sits in pendingResultMap, so adding
        /// promise 7 removes that entry and resolves at once, and the promise never enters
        /// promiseMap. Registering an id already in promiseMap makes Dictionary.Add throw.
        /// </summary>
        internal void addPromise<T>(Promise<T> promise) {
            // Results may have arrived before any promises are added
            if (pendingResultMap.ContainsKey(promise.getId())) {
                Object promiseResult = pendingResultMap[promise.getId()];
                pendingResultMap.Remove(promise.getId());
                resolve(promise, promiseResult);
            }
            else if (pendingFailMap.ContainsKey(promise.getId())) {
                Object promiseResult = pendingFailMap[promise.getId()];
                pendingFailMap.Remove(promise.getId());
                promise.setFailed(promiseResult);
            } else {
                promiseMap.Add(promise.getId(), promise);
            }
        }

        internal bool setPromiseResult(int promiseId, object value)
        {
            if (promiseMap.ContainsKey(promiseId))
            {
                Promise promise = promiseMap[promiseId];
                promiseMap.Remove(promiseId);
                resolve(promise, value);
                return true;
            }
            else
            {
               // Add to pending results
               pendingResultMap.Add(promiseId, value);
               // Returns true whether the promise was waiting or the value was parked; a second
               // outcome for an id still parked makes Dictionary.Add throw ArgumentException
               // first.
               return true;
            }
        }

        internal bool setPromiseFail(int promiseId, object value)
        {
            if (promiseMap.ContainsKey(promiseId))
            {
                Promise promise = promiseMap[promiseId];
                promiseMap.Remove(promiseId);
                promise.setFailed(value);
                return true;
            }
            else
            {
               // Add to pending failures
               pendingFailMap.Add(promiseId, value);
               return true;
            }
        }

        internal static Task<T> asTask<T>(Promise<T> promise) {
            // waitFor runs on a thread-pool thread, so the caller can await the outcome instead of
            // blocking.
            return Task.Run(() => promise.waitFor());
        }
    }
}
