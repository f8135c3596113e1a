/*
 * Connects to a SmartLink device over Bluetooth as soon as the page is constructed, then sends the
 * stored PIN and, on a positive reply, opens a programming diagnostic session. Results move
 * through callbacks: the connect result or the PIN reply goes to ConnectionCallback, which either
 * records the session token and queues the session command or reports the outcome through
 * OnConnected. The session reply reaches OnConnected after a half-second pause. The cancel button
 * only raises OnCancelClicked.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Forms;
using FleetManagerApp.Localization;
using Xamarin.Forms.Xaml;
using FleetManagerApp.BTInterfaces;
using FleetManagerApp.EventsArgs;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.DTCOSmartLinkLib.Commands;
using FleetManagerApp.Tool;

namespace FleetManagerApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConnectStatusPage : ContentPage
    {
        public event EventHandler<ConnectToSmartLinkEventArgs> OnConnected;
        public event EventHandler<EventArgs> OnCancelClicked;

        private IBTManager _btManager;
        private ILogger _log;

        /// <summary>
        /// Still the default zero when the PIN command is built; ConnectionCallback sets it before
        /// the session command reads it.
        /// </summary>
        private byte _sessionToken;

        public ConnectStatusPage()
        {
            InitializeComponent();
            InitLocalization();
            _btManager = BTManager.Instance;
            _log = LoggerSingleton.LoggerInstance;

            btnCancel.Clicked += (sender, e) =>
            {
                // Raised with null event args.
                OnCancelClicked?.Invoke(this, null);
            };
            // The method is async void, so the constructor returns while connecting goes on.
            ConnectToSmartLink();
        }

        private void InitLocalization()
        {
            this.Title = AppResource.CommonPageTitle;
            lblDtcoConfig.Text = AppResource.lblDtcoConfig;
            lblConnectStatus.Text = AppResource.lblConnectingStatus;
            btnCancel.Text = AppResource.btnCancel;
        }

        private async void ConnectToSmartLink()
        {
            _log.Info("CONNECT TO SMARTLINK");
            try
            {
                SmartLinkPIN pin = AppDataStorage.Get(SmartLinkConstants.SMARTLINK_PIN) as SmartLinkPIN;
                // With no stored PIN, nothing further happens and no event is raised.
                if (null != pin)
                {
                    SmartLinkOperationResult result = await _btManager.ConnectToRemoteDevice();
                    // A null result leads to the PIN command; a non-null result goes straight to
                    // ConnectionCallback, which judges it by IsOk.
                    if (null == result)
                    {
                        // The command thread is started before the first command is queued.
                        QueueManager.CmdThread.Run();
                        SmartLinkCmdPin cmd = new SmartLinkCmdPin(_sessionToken, pin.ByteValue.ToArray());
                        QueueManager.Instance.Add(cmd, ConnectionCallback, false);
                    }
                    else
                    {
                        ConnectionCallback(result);
                    }
                }
            }
            catch (Exception e)
            {
                _log.Error(e.Message);
                // Exceptions are reported through the session callback, so subscribers get a
                // BLUETOOTH_CONNECTION_FAILED result via OnConnected after the same delay.
                StartProgrammingSessionCallback(new SmartLinkOperationResult()
                                      .SetError(FleetManagerApp.Enums.BluetoothConnectionErrorEnum.BLUETOOTH_CONNECTION_FAILED));

            }
        }

        private void ConnectionCallback(SmartLinkOperationResult operationResult)
        {
            // Any result that is not OK, or is a negative response, is forwarded unchanged to
            // OnConnected and no session is started.
            if (operationResult.IsOk && !operationResult.IsNegativeResponse)
            {
                _sessionToken = operationResult.SmartLinkMessage.SessionToken;
                // The token is kept in the field for the next command and also stored under
                // SESSION_TOKEN.
                AppDataStorage.Set(SmartLinkConstants.SESSION_TOKEN, operationResult.SmartLinkMessage.SessionToken);
                string slName = AppDataStorage.Get(SmartLinkConstants.SMARTLINK_NAME).ToString();

                // Xamarin.Forms controls must be changed on the main thread, so the label, image
                // and button updates are marshalled there.
                Device.BeginInvokeOnMainThread(() =>
                {
                    lblConnectStatus.Text = AppResource.lblConnectedStatus
                                            + slName;
                    imgSpot.Source = "s__icon_connecting.png";
                    btnCancel.IsVisible = false;
                });
                StartProgrammingSession();
            }
            else
            {
                var eventArg = new ConnectToSmartLinkEventArgs();
                eventArg.OperationResult = operationResult;
                OnConnected?.Invoke(this, eventArg);
            }
        }

        private void StartProgrammingSession()
        {
            _log.Info("START DIAGNOSTIC SESSION (PROGRAMMING)");
            try
            {
                var cmd = new SmartLinkCmdStartProgrammingDiagnosticSession(_sessionToken);
                // The reply goes to StartProgrammingSessionCallback; if building or queuing
                // throws, the error is only logged and no OnConnected event follows.
                QueueManager.Instance.Add(cmd, StartProgrammingSessionCallback, false);
            }
            catch (Exception e)
            {
                _log.Error("START DIAGNOSTIC SESSION ERROR: " + e.Message);
            }
        }

        private async void StartProgrammingSessionCallback(SmartLinkOperationResult operationResult)
        {
            // Delays raising OnConnected by 500 ms.
            await Task.Delay(500);
            var eventArg = new ConnectToSmartLinkEventArgs();
            eventArg.OperationResult = operationResult;
            OnConnected?.Invoke(this, eventArg);
        }
    }
}
