/*
 * Shows and edits a device's pre-overspeed alert setting, an enabled flag plus a number of
 * seconds, through queued SmartLink commands. The constructor wires the control handlers and
 * queues a read. The read callback fills the switch and entry on the main thread. Save checks that
 * the entry holds 0 to 60 and queues a write carrying the same session token. Its callback closes
 * the page on success or shows the result message.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FleetManagerApp.Tool;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.DTCOSmartLinkLib.Commands;
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.Localization;

namespace FleetManagerApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PreOverspeedAlertPage : ContentPage
    {
        /// <summary>
        /// Only used in the catch blocks, so read and write failures that throw are logged and
        /// never shown to the user.
        /// </summary>
        ILogger _log;
        public PreOverspeedAlertPage()
        {
            InitializeComponent();
            InitLocalization();
            _log = LoggerSingleton.LoggerInstance;

            // Handlers are attached before ReadData so the text set by the read callback also
            // passes through the digit filter.
            this.txtSeconds.TextChanged += OnTxtSecondsTextChanged;
            this.swchAlert.Toggled += SwchAlert_Toggled;

            this.btnCancel.Clicked += async (sender, e) => await Navigation.PopAsync();
            this.btnSave.Clicked += BtnSave_Clicked;
            
            // Runs last, so every control and handler is ready when the asynchronous read callback
            // comes back.
            ReadData();
        }

        void InitLocalization()
        {
            this.Title = AppResource.PreOverspeedAlert;
            this.btnCancel.Text = AppResource.btnCancel;
            this.btnSave.Text = AppResource.btnSave;
            this.lblEnabled.Text = AppResource.lblEnabled;
            this.lblOverspeedAlert.Text = AppResource.lblOverspeedAlert;
            this.lblOverspeedAlertHint.Text = AppResource.lblOverspeedAlertHint;
        }

        void SwchAlert_Toggled(object sender, ToggledEventArgs e)
        {
            // Toggling either way resets the seconds to "0", so a user who disables the alert
            // saves 0 seconds.
            this.txtSeconds.IsEnabled = swchAlert.IsToggled;
            this.txtSeconds.Text = "0";
        }

        private void ReadData()
        {
            try
            {
                // Exceptions from building or queuing the command are only logged, so the controls
                // keep their XAML defaults.
                SmartLinkCmdPreOverspeedAlert cmd = new SmartLinkCmdPreOverspeedAlert((byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN));
                QueueManager.Instance.Add(cmd, ReadOperationCallback, true);
            }
            catch (Exception e)
            {
                _log.Error("READ Pre Overspeed Alert ERROR: " + e.Message);
            }
        }

        private void ReadOperationCallback(SmartLinkOperationResult operationResult)
        {
            // Reads report the whole result via ToString, while saves show only its Message.
            if (!operationResult.IsOk || operationResult.IsNegativeResponse)
            {
                Device.BeginInvokeOnMainThread(() => {
                    this.DisplayAlert("", operationResult.ToString(), "Ok");
                });
                return;
            }

            // The as cast gives null if the parsed response is another type, and then no control
            // is updated.
            PreOverspeedAlertDataType dataType = operationResult.Cmd.ParseCommandResponse(operationResult) as PreOverspeedAlertDataType;
            if (dataType != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // IsToggled is set before Text because a change of the switch raises Toggled,
                    // which writes "0". Setting Text afterwards overwrites that with the device's
                    // value.
                    this.swchAlert.IsToggled = dataType.IsEnabled;
                    this.txtSeconds.IsEnabled = dataType.IsEnabled;
                    this.txtSeconds.Text = dataType.Seconds.ToString();
                });
            }
        }

        async void BtnSave_Clicked(object sender, EventArgs e)
        {
            PreOverspeedAlertDataType dataType = new PreOverspeedAlertDataType();

            dataType.IsEnabled = this.swchAlert.IsToggled;

            var secondsString = this.txtSeconds.Text;
            if(!String.IsNullOrEmpty(secondsString))
            {
                try
                {
                    // The entry filter allows at most two digits, so values up to 99 get here. For
                    // example "75" fails the range check below.
                    int seconds = Convert.ToInt32(secondsString);
                    if (seconds >= 0 && seconds <= 60)
                    {
                        dataType.Seconds = seconds;

                        SmartLinkCmdPreOverspeedAlert cmd = new SmartLinkCmdPreOverspeedAlert((byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN));
                        cmd.SetWriteData(dataType);
                        QueueManager.Instance.Add(cmd, SaveOperationCallback, false);
                    }
                    else
                    {
                        // Builds the range message from two resources, such as
                        // "<EnteredValueOutOfRange> 0 <To> 60".
                        await this.DisplayAlert("", string.Format("{0} 0 {1} 60", AppResource.EnteredValueOutOfRange, AppResource.To), "Ok");
                    }
                }
                catch (Exception ex)
                {
                    _log.Error("Write PreOverspeedAlert ERROR: " + ex.Message);
                }
            }
            else
            {
                await this.DisplayAlert("", AppResource.TheValueShallConsist, "Ok");
            }
        }

        private void SaveOperationCallback(SmartLinkOperationResult operationResult)
        {
            if (operationResult.IsOk && !operationResult.IsNegativeResponse)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // The page closes only after the device accepts the write; the page stays open
                    // on failure so the user can retry.
                    await Navigation.PopAsync();
                });
            }
            else
            {
                Device.BeginInvokeOnMainThread(() => {
                    this.DisplayAlert("", operationResult.Message, "Ok");
                });
            }
        }

        void OnTxtSecondsTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = sender as Entry;
            var val = entry.Text;
            val = Helpers.KeepDigits(val);
            val = Helpers.HandleMaxLengthOfEntry(val, 2);
            // Assigning Text raises TextChanged again. That second pass finds nothing left to
            // strip.
            entry.Text = val;
        }
    }
}
