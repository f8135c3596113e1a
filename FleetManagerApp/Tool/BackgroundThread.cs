using System.Threading;
using System.Threading.Tasks;

namespace FleetManagerApp.Tool
{
    /// <summary>
    /// A loop on a background task that Run starts once and Stop cancels.
    /// </summary>
    public abstract class BackgroundThread
    {
        #region Variables

        private readonly object _lock = new object();

        private CancellationTokenSource _cancellation;

        private Task _task;

        #endregion

        #region Methods

        /// <summary>
        /// Starts the loop; does nothing while it runs already.
        /// </summary>
        public void Run()
        {
            lock (_lock)
            {
                if (_cancellation != null)
                {
                    return;
                }
                _cancellation = new CancellationTokenSource();
                var token = _cancellation.Token;
                _task = Task.Run(() => Work(token));
            }
        }

        /// <summary>
        /// Ends the loop and waits for the work in hand, so the caller has the link to itself.
        /// </summary>
        public void Stop()
        {
            Task task;
            lock (_lock)
            {
                _cancellation?.Cancel();
                _cancellation = null;
                task = _task;
                _task = null;
            }
            task?.Wait();
        }

        /// <summary>
        /// The loop; it returns once the token is cancelled.
        /// </summary>
        protected abstract Task Work(CancellationToken token);

        #endregion
    }
}
