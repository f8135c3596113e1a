using System;
using System.Threading;
using System.Threading.Tasks;
using FleetManagerApp.BTInterfaces;
using FleetManagerApp.Interfaces;
using FleetManagerApp.Models;

namespace FleetManagerApp.Tool
{
    /// <summary>
    /// Background loop that sends the queued commands through BTManager, one at a time and in
    /// order, handing each result to its item's callback.
    /// </summary>
    public class CmdQueueThread : BackgroundThread, ICmdQueueThread
    {
        #region Variables

        private static readonly CmdQueueThread _instance = new CmdQueueThread();

        public static CmdQueueThread Instance
        {
            get
            {
                return _instance;
            }
        }

        #endregion

        #region Methods

        protected override async Task Work(CancellationToken token)
        {
            while (!token.IsCancellationRequested)
            {
                CmdQueueItemModel item;
                try
                {
                    item = QueueManager.Instance.Take(token);
                }
                catch (OperationCanceledException)
                {
                    return;
                }

                try
                {
                    // The firmware upgrade sends outside the queue and holds the link until the
                    // adapter resets.
                    while (BTManager.Instance.IsBusy)
                    {
                        await Task.Delay(50, token);
                    }
                    if (item.Option == CmdOption.Read)
                    {
                        await BTManager.Instance.ExecuteReadCommand(item.Command, item.OperationCallback);
                    }
                    else
                    {
                        await BTManager.Instance.ExecuteWriteCommand(item.Command, item.OperationCallback);
                    }
                }
                catch (Exception ex)
                {
                    LoggerSingleton.LoggerInstance.Error("CMD QUEUE ERROR: " + ex.Message);
                }
            }
        }

        #endregion
    }
}
