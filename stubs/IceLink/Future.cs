// Stand-in for FM.IceLink's Future/Promise (the SDK's asynchronous results).
using System;
using System.Collections.Generic;
using System.Threading;

namespace FM.IceLink
{
    public class Future<T>
    {
        private readonly object _lock = new object();
        private readonly ManualResetEventSlim _done = new ManualResetEventSlim(false);
        private readonly List<Action> _continuations = new List<Action>();
        private T _result;
        private Exception _error;

        public bool IsResolved { get; private set; }
        public bool IsRejected { get; private set; }

        protected bool Complete(T result, Exception error)
        {
            List<Action> continuations;
            lock (_lock)
            {
                if (IsResolved || IsRejected)
                {
                    return false;
                }

                _result = result;
                _error = error;
                IsResolved = error == null;
                IsRejected = error != null;
                continuations = new List<Action>(_continuations);
                _continuations.Clear();
                _done.Set();
            }

            continuations.ForEach(c => c());
            return true;
        }

        private void OnComplete(Action continuation)
        {
            lock (_lock)
            {
                if (!IsResolved && !IsRejected)
                {
                    _continuations.Add(continuation);
                    return;
                }
            }

            continuation();
        }

        /// <summary>Runs onResolve with the result; a rejection passes on to the returned future.</summary>
        public Future<object> Then(Action<T> onResolve)
        {
            var next = new Promise<object>();
            OnComplete(() =>
            {
                if (IsRejected)
                {
                    next.Reject(_error);
                    return;
                }

                try
                {
                    onResolve(_result);
                    next.Resolve(null);
                }
                catch (Exception exception)
                {
                    next.Reject(exception);
                }
            });
            return next;
        }

        public Future<R> Then<R>(Func<T, Future<R>> onResolve)
        {
            return Then(onResolve, null);
        }

        /// <summary>
        /// Chains the future onResolve returns; a rejection handled by onReject resolves the returned
        /// future with the default value, an unhandled one passes on.
        /// </summary>
        public Future<R> Then<R>(Func<T, Future<R>> onResolve, Action<Exception> onReject)
        {
            var next = new Promise<R>();
            OnComplete(() =>
            {
                if (IsRejected)
                {
                    if (onReject == null)
                    {
                        next.Reject(_error);
                        return;
                    }

                    onReject(_error);
                    next.Resolve(default(R));
                    return;
                }

                try
                {
                    onResolve(_result).OnComplete(next);
                }
                catch (Exception exception)
                {
                    next.Reject(exception);
                }
            });
            return next;
        }

        /// <summary>Runs onReject when this future is rejected.</summary>
        public Future<T> Fail(Action<Exception> onReject)
        {
            OnComplete(() =>
            {
                if (IsRejected)
                {
                    onReject(_error);
                }
            });
            return this;
        }

        /// <summary>Blocks until the future completes; a rejection is thrown.</summary>
        public T WaitForResult()
        {
            _done.Wait();
            if (IsRejected)
            {
                throw _error;
            }

            return _result;
        }

        private void OnComplete(Promise<T> target)
        {
            OnComplete(() => target.Complete(_result, _error));
        }
    }

    public class Promise<T> : Future<T>
    {
        public bool Resolve(T result) => Complete(result, null);

        public bool Reject(Exception exception) => Complete(default(T), exception ?? new Exception("Rejected."));

        public static Promise<T> ResolveNow(T result)
        {
            var promise = new Promise<T>();
            promise.Resolve(result);
            return promise;
        }

        public static Promise<T> RejectNow(Exception exception)
        {
            var promise = new Promise<T>();
            promise.Reject(exception);
            return promise;
        }

        internal new bool Complete(T result, Exception error) => base.Complete(result, error);
    }
}
