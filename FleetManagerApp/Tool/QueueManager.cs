using System;
using System.Collections.Concurrent;
using System.Threading;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.DTCOSmartLinkLib.Commands;
using FleetManagerApp.Interfaces;
using FleetManagerApp.Models;

namespace FleetManagerApp.Tool
{
    /// <summary>
    /// First-in, first-out queue of the commands for the adapter; CmdThread sends them one at a
    /// time.
    /// </summary>
    public class QueueManager
    {
        #region Variables

        private static readonly QueueManager _instance = new QueueManager();

        private readonly BlockingCollection<CmdQueueItemModel> _items = new BlockingCollection<CmdQueueItemModel>();

        public static QueueManager Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// The thread that works the queue.
        /// </summary>
        public static ICmdQueueThread CmdThread
        {
            get
            {
                return CmdQueueThread.Instance;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Queues a read (isRead) or write of the command; the callback gets its result.
        /// </summary>
        public void Add(SmartLinkCmdBase cmd, Action<SmartLinkOperationResult> callback, bool isRead)
        {
            Add(new CmdQueueItemModel() { Command = cmd, OperationCallback = callback, Option = isRead ? CmdOption.Read : CmdOption.Write });
        }

        public void Add(CmdQueueItemModel item)
        {
            _items.Add(item);
        }

        /// <summary>
        /// Waits for the oldest item and takes it; throws OperationCanceledException on cancel.
        /// </summary>
        internal CmdQueueItemModel Take(CancellationToken cancellationToken)
        {
            return _items.Take(cancellationToken);
        }

        #endregion
    }
}
