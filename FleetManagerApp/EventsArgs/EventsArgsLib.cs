/*
 * Event-argument types, each carrying one settable value: whether a connection is up, whether a
 * card is inserted, the result of connecting to a SmartLink, the selected IBTDevice, the entered
 * PIN and a converted logo image model.
 */
using System;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.Models;
using FleetManagerApp.BTInterfaces;

namespace FleetManagerApp.EventsArgs
{
    public class ConnectedEventArgs : System.EventArgs
    {
        public bool IsConnected { get; set; }
    }

    public class InsertCardEventArgs : System.EventArgs
    {
        public bool IsInserted { get; set; }
    }

    public class ConnectToSmartLinkEventArgs : System.EventArgs
    {
        public SmartLinkOperationResult OperationResult { get; set; }
    }

    public class DeviceSelectedEventArgs : System.EventArgs {
        public IBTDevice Device { get; set; }
    }

    public class EnterPinEventArgs : System.EventArgs {
        public SmartLinkPIN Pin { get; set; }
    }

    public class ImageConvertedEventArgs : System.EventArgs
    {
        public ImageLogoModel ImgLogoModel { get; set; }
    }
}
