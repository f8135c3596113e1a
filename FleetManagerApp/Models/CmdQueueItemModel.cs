using System;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.DTCOSmartLinkLib.Commands;

namespace FleetManagerApp.Models
{
    /// <summary>
    /// A command waiting in QueueManager: sent as a read or a write, its result handed to
    /// OperationCallback (which may be null).
    /// </summary>
    public class CmdQueueItemModel
    {
        public SmartLinkCmdBase Command { get; set; }

        public Action<SmartLinkOperationResult> OperationCallback { get; set; }

        public CmdOption Option { get; set; }
    }
}
