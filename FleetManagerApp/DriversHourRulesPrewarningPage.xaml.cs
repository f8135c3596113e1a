/*
 * Shows and edits a device's driving-time pre-warning delay, in minutes, by reading and writing it
 * through queued SmartLink commands. The constructor wires the buttons and the entry filter, then
 * ReadData queues a read command built from the session token, and its callback fills the entry.
 * Saving accepts only 15 to 60, queues a write command carrying the value as one byte, and closes
 * the page when the write succeeds. The queue reports results through callbacks, which pass every
 * UI change to Device.BeginInvokeOnMainThread.
 */
using System;
using FleetManagerApp.BTInterfaces;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.DTCOSmartLinkLib.Commands;
using FleetManagerApp.Localization;
using FleetManagerApp.Tool;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FleetManagerApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DriversHourRulesPrewarningPage : ContentPage
    {
        private ILogger _log;
        private IBTManager _btManager;
        public DriversHourRulesPrewarningPage()
        {
            InitializeComponent();
            InitLocalization();
            _log = LoggerSingleton.LoggerInstance;
            _btManager = FleetManagerApp.BTInterfaces.BTManager.Instance;
            txtDelay.TextChanged += OnTxtDelayTextChanged;
            btnCancel.Clicked += async delegate {
                await Navigation.PopAsync();
            };
            btnSave.Clicked += BtnSave_Clicked;
            // The read is asynchronous, so the entry stays empty until ReadOperationCallback runs;
            // a failure while queueing is only logged.
            ReadData();
        }

        private void InitLocalization()
        {
            this.Title = FleetManagerApp.Localization.AppResource.DrivingTimePrewarnings;
            btnCancel.Text = FleetManagerApp.Localization.AppResource.btnCancel;
            btnSave.Text = FleetManagerApp.Localization.AppResource.btnSave;
            lblDrivingTimePrewarning.Text = FleetManagerApp.Localization.AppResource.lblDrivingTimePrewarning;
            lblDrivingTimePrewarningHint.Text = FleetManagerApp.Localization.AppResource.lblDrivingTimePrewarningHint;
        }

        private void ReadData()
        {
            try
            {
                // The session token is unboxed from AppDataStorage to a byte; if it is missing or
                // another type the cast throws, and the catch below logs it.
                SmartLinkCmdDriversHoursRulesPreWarningTimeDelay cmd = new SmartLinkCmdDriversHoursRulesPreWarningTimeDelay((byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN));
                QueueManager.Instance.Add(cmd, ReadOperationCallback, true);
            }
            catch (Exception ex)
            {
                _log.Error("READ DriversHoursRulesPrewarningTimeDelay ERROR: " + ex.Message);
            }
        }

        private void ReadOperationCallback(FleetManagerApp.DTCOSmartLinkLib.SmartLinkOperationResult operationResult)
        {
            // A transport failure and a negative device response are handled alike: the result
            // message is shown and the entry keeps its text.
            if (!operationResult.IsOk || operationResult.IsNegativeResponse)
            {
                Device.BeginInvokeOnMainThread(() => { this.DisplayAlert("", operationResult.Message, "Ok"); });
                return;
            }
            // The parsed response is the delay in minutes, which the entry shows as plain digits.
            int minutes = (int)operationResult.Cmd.ParseCommandResponse(operationResult);
            Device.BeginInvokeOnMainThread(() => { txtDelay.Text = minutes.ToString(); });
        }

        private async void BtnSave_Clicked(object sender, EventArgs e)
        {
            string txtDelayText = txtDelay.Text;
            if (string.IsNullOrEmpty(txtDelayText))
            {
                await DisplayAlert("", AppResource.TheValueShallConsist, "Ok");
                return;
            }
            try
            {
                int valueFromEntry = Convert.ToInt32(txtDelayText);
                // For example "30" passes and is sent as byte 30, while "14" or "75" falls through
                // to the range alert.
                if (valueFromEntry >= 15 && valueFromEntry <= 60)
                {
                    // Any value in 15 to 60 fits in a byte, so this conversion cannot overflow.
                    byte valueToSet = Convert.ToByte(valueFromEntry);
                    SmartLinkCmdDriversHoursRulesPreWarningTimeDelay cmd = new SmartLinkCmdDriversHoursRulesPreWarningTimeDelay((byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN), new byte[] { valueToSet });
                    QueueManager.Instance.Add(cmd, SaveOperationCallback, false);
                    return;
                }
                await DisplayAlert("", AppResource.EnteredValueOutOfRange + " 15 " + AppResource.To + " 60", "Ok");
            }
            catch (Exception ex)
            {
                _log.Error("WRITE DriversHoursRulesPreWarningTimeDelay ERROR: " + ex.Message);
                await DisplayAlert("", AppResource.Error + ": " + AppResource.InternalError, "Ok");
            }
        }

        private void SaveOperationCallback(FleetManagerApp.DTCOSmartLinkLib.SmartLinkOperationResult operationResult)
        {
            // Only a result that is both OK and not a negative response counts as saved.
            if (operationResult.IsOk && !operationResult.IsNegativeResponse)
            {
                Device.BeginInvokeOnMainThread(async () => { await Navigation.PopAsync(); });
                return;
            }
            Device.BeginInvokeOnMainThread(() => { this.DisplayAlert("", operationResult.Message, "Ok"); });
        }

        /// <summary>
        /// This handler runs on every edit. KeepDigits strips everything but digits, so "4a"
        /// becomes "4", and the result is then capped with a length of 2.
        /// </summary>
        void OnTxtDelayTextChanged(object sender, TextChangedEventArgs e)
        {
            Entry entry = sender as Entry;
            var text = entry.Text;
            text = Helpers.KeepDigits(text);
            text = Helpers.HandleMaxLengthOfEntry(text, 2);
            // Setting entry.Text raises TextChanged again, so the handler runs once more on the
            // text it has just filtered.
            entry.Text = text;
        }
    }
}
