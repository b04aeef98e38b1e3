// Stand-in for Android's main (UI) thread: one queue of work that the host pumps between commands.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Host
{
    public class MainLoop : SynchronizationContext
    {
        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();

        public int ThreadId { get; private set; }

        public void Attach()
        {
            ThreadId = Environment.CurrentManagedThreadId;
            SetSynchronizationContext(this);
        }

        public bool IsMainThread => Environment.CurrentManagedThreadId == ThreadId;

        public void Enqueue(Action action) => _queue.Add(action);

        public override void Post(SendOrPostCallback d, object state) => Enqueue(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsMainThread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                Enqueue(() => { try { d(state); } finally { done.Set(); } });
                done.Wait();
            }
        }

        /// <summary>Runs queued work until nothing new arrives for <paramref name="quietMs"/> (or <paramref name="maxMs"/> passed).</summary>
        public void RunUntilIdle(int quietMs = 150, int maxMs = 10000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(maxMs);
            while (DateTime.UtcNow < end && _queue.TryTake(out var action, quietMs))
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("[host] unhandled: " + e);
                }
            }
        }
    }
}
