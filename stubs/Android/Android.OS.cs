// Stand-in for Android's Android.OS: the main looper, handlers, bundles and the process.
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Android.OS
{
    public class Bundle
    {
    }

    /// <summary>
    /// A message loop on one thread; the thread that prepares the first looper is the main one.
    /// </summary>
    public sealed class Looper
    {
        [ThreadStatic]
        private static Looper _current;

        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();

        private volatile bool _quit;

        public static Looper MainLooper { get; private set; }

        public static Looper MyLooper()
        {
            return _current;
        }

        public Thread Thread { get; private set; }

        /// <summary>
        /// Runs after each message and when idle, on the looper's thread (the Forms platform
        /// checks the page in front here).
        /// </summary>
        public static event Action Idle;

        public static void Prepare()
        {
            _current = new Looper() { Thread = Thread.CurrentThread };
            if (MainLooper == null || MainLooper._quit)
            {
                MainLooper = _current;
            }
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(_current));
        }

        public static void Loop()
        {
            var looper = _current;
            while (!looper._quit)
            {
                Action action;
                if (looper._queue.TryTake(out action, 100))
                {
                    try
                    {
                        action();
                    }
                    catch (Exception ex)
                    {
                        // As on Android, an exception that nothing catches ends the app.
                        Console.Error.WriteLine("E/AndroidRuntime: FATAL EXCEPTION: main " + ex);
                        looper._quit = true;
                    }
                }
                if (!looper._quit)
                {
                    Idle?.Invoke();
                }
            }
        }

        public void Quit()
        {
            _quit = true;
        }

        internal void Post(Action action)
        {
            _queue.Add(action);
        }
    }

    public class Handler
    {
        private readonly Looper _looper;

        public Handler(Looper looper)
        {
            _looper = looper;
        }

        public bool Post(Action action)
        {
            _looper.Post(action);
            return true;
        }
    }

    internal class LooperSynchronizationContext : SynchronizationContext
    {
        private readonly Looper _looper;

        public LooperSynchronizationContext(Looper looper)
        {
            _looper = looper;
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            _looper.Post(() => d(state));
        }
    }

    public static class Process
    {
        public static int MyPid()
        {
            return Environment.ProcessId;
        }

        /// <summary>
        /// Ends the app: its main looper stops.
        /// </summary>
        public static void KillProcess(int pid)
        {
            AndroidHost.Print("EXIT");
            Looper.MainLooper?.Quit();
        }
    }
}
