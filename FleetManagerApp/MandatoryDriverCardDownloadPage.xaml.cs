/*
 * Reads two card download settings from the connected device when the page is built, shows them in
 * two entries and a switch, and writes them back on save. Each read queues one command through
 * QueueManager, and each has its own callback that fills the controls on the UI thread. Saving
 * validates both entries and queues two write commands that share SaveOperationCallback.
 * allExecuted and _errorList are shared between the save handler and that callback, so that the
 * page acts only once both write replies have arrived: it closes if there were no errors, or shows
 * the collected messages.
 */
using System;
using System.Collections.Generic;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.DTCOSmartLinkLib.Commands;
using FleetManagerApp.Localization;
using FleetManagerApp.Tool;
using FleetManagerApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FleetManagerApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MandatoryDriverCardDownloadPage : ContentPage
    {

        private ILogger _log;
        /// <summary>
        /// Counts write replies for the current save. BtnSave_Clicked resets it, and
        /// SaveOperationCallback compares it with 2.
        /// </summary>
        private int allExecuted = 0;
        /// <summary>
        /// Distinct error messages from the write replies of the current save.
        /// </summary>
        private List<string> _errorList;

        public MandatoryDriverCardDownloadPage()
        {
            this.InitializeComponent();

            InitLocalization();

            _log = LoggerSingleton.LoggerInstance;

            _errorList = new List<string>();

            swchDownloadEnabled.Toggled += OnSwitchToggled;

            btnCancel.Clicked += async (sender, e) => { await Navigation.PopAsync(); };

            btnSave.Clicked += BtnSave_Clicked;

            // These handlers are attached before ReadData, so text set later by the read callbacks
            // also passes through OnTextChanged.
            txtNextTime.TextChanged += OnTextChanged;
            txtTimeBetween.TextChanged += OnTextChanged;

            ReadData();
        }

        private void InitLocalization()
        {
            Title = AppResource.MandatoryDriverCardDownload;
            lblPrewarningTimeForCardDownload.Text = AppResource.lblPrewarningTimeForCardDownload;
            lblEnableCardDownloadWarnings.Text = AppResource.lblEnableCardDownloadWarnings;
            lblTimeBeforeTwoDownloads.Text = AppResource.lblTimeBeforeTwoDownloads;
            btnCancel.Text = AppResource.btnCancel;
            btnSave.Text = AppResource.btnSave;
        }




        private void OnSwitchToggled(object sender, ToggledEventArgs e)
        {
            this.txtTimeBetween.IsEnabled = swchDownloadEnabled.IsToggled;

            // Switching on suggests 10. Switching off sets 0, which saving sends as 250.
            txtTimeBetween.Text = swchDownloadEnabled.IsToggled ? "10" : "0";
        }


        private void ReadData()
        {
            try
            {
                // The session token is stored as an object and unboxed to byte. A missing or
                // non-byte value throws, and the catch only logs it, so nothing is read.
                SmartLinkCmdNextMandatoryDriverCardDownloadPrewarningTime cmd = new SmartLinkCmdNextMandatoryDriverCardDownloadPrewarningTime((byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN));
                QueueManager.Instance.Add(cmd, ReadPrewarningOperationCallback, true);

                SmartLinkCmdTimeBetweenTwoMandatoryDriverCardDownloads cmdTimeBetween = new SmartLinkCmdTimeBetweenTwoMandatoryDriverCardDownloads((byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN));
                QueueManager.Instance.Add(cmdTimeBetween, ReadTimeBetweenOperationCallback, true);

            }
            catch (Exception ex)
            {
                _log.Error($"READ TimeBetweenTwoMandatoryDriverCardDownloads ERROR: {ex.Message}");
            }
        }


        private void ReadPrewarningOperationCallback(SmartLinkOperationResult operationResult)
        {
            // On failure or a negative response, the result's text is shown and the entry keeps
            // its current text.
            if (!operationResult.IsOk || operationResult.IsNegativeResponse)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlert("", operationResult.ToString(), "Ok");
                });
            }
            else
            {
                // A reply that does not parse gives null, and the entry is left as it is.
                int? prewarningTime = (int?)(operationResult.Cmd).ParseCommandResponse(operationResult);
                if (prewarningTime != null)
                {

                    Device.BeginInvokeOnMainThread(() =>
                    {
                        txtNextTime.Text = $"{prewarningTime}";
                    });
                }
            }
        }


        private void ReadTimeBetweenOperationCallback(SmartLinkOperationResult operationResult)
        {
            if (!operationResult.IsOk || operationResult.IsNegativeResponse)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlert("", operationResult.ToString(), "Ok");
                });
            }
            else
            {
                int? timeBetween = (int?)(operationResult.Cmd).ParseCommandResponse(operationResult);
                if (timeBetween != null)
                {
                    // A device value of 250 is shown as 0. For example, 250 gives switch off and
                    // entry "0", while 30 gives switch on and entry "30".
                    timeBetween = timeBetween == 250 ? 0 : timeBetween;

                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // Changing IsToggled raises OnSwitchToggled, which writes "10" or "0". The
                        // next line runs after it, so the value read from the device replaces that
                        // text.
                        this.swchDownloadEnabled.IsToggled = this.txtTimeBetween.IsEnabled = timeBetween > 0;
                        this.txtTimeBetween.Text = $"{timeBetween}";
                    });
                }
            }
        }


        private async void BtnSave_Clicked(object sender, EventArgs e)
        {
            allExecuted = 0;
            _errorList.Clear();

            // check data
            bool allDataIsOk = true;
            string prewarningTimeDataString = this.txtNextTime.Text;
            string timeBetweenDataString = this.txtTimeBetween.Text;

            // Each later check runs only while allDataIsOk is still true, so at most one
            // validation alert appears.
            if (String.IsNullOrEmpty(prewarningTimeDataString))
            {
                allDataIsOk = false;
                await DisplayAlert("", AppResource.TheValueShallConsist, "Ok");
            }

            if (allDataIsOk && (String.IsNullOrEmpty(timeBetweenDataString)))
            {
                allDataIsOk = false;
                await DisplayAlert("", AppResource.TheValueShallConsist, "Ok");
            }

            int prewarningTime = 0;
            if (allDataIsOk)
            {
                prewarningTime = Convert.ToInt32(prewarningTimeDataString);
                // The upper bound of 249 leaves 250 out of the prewarning range.
                if (prewarningTime < 0 || prewarningTime > 249)
                {
                    allDataIsOk = false;
                    await DisplayAlert("", $"{AppResource.EnteredValueOutOfRange} 0 {AppResource.To} 249", "Ok");
                }
            }

            int timeBetween = 0;
            if (allDataIsOk)
            {
                timeBetween = Convert.ToInt32(timeBetweenDataString);
                // 0 is turned into 250 before the range check, so it passes. For example, "0"
                // sends 250 and "15" sends 15. A typed 250 is also accepted.
                timeBetween = timeBetween == 0 ? 250 : timeBetween;
                if (timeBetween < 1 || timeBetween > 250)
                {
                    allDataIsOk = false;
                    await DisplayAlert("", $"{AppResource.EnteredValueOutOfRange} 1 {AppResource.To} 249", "Ok");
                }
            }

            var model = AppDataStorage.Get(SmartLinkConstants.SIDE_MENU_MODEL) as SideMenuViewModel;
            // The save is refused only when a side menu model exists and reports no card. With no
            // model stored, it goes ahead. This check runs even after a failed validation, so a
            // second alert can follow.
            if (model != null && !model.IsCardInserted)
            {
                await DisplayAlert("", AppResource.SecurityAccessDenied, "Ok");
            }
            else
            {

                if (allDataIsOk)
                {
                    // The hint is awaited, so nothing is queued until the user dismisses it.
                    await DisplayAlert("", AppResource.MandatoryCardDownloadSaveHint, "Ok");

                    try
                    {
                        // Write prewarningTime first
                        byte prewarningTimeValue = Convert.ToByte(prewarningTime);
                        // Convert.ToByte cannot overflow here, because validation has kept both
                        // values between 0 and 250.
                        SmartLinkCmdNextMandatoryDriverCardDownloadPrewarningTime cmd = new SmartLinkCmdNextMandatoryDriverCardDownloadPrewarningTime((byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN), new[] { prewarningTimeValue });
                        QueueManager.Instance.Add(cmd, SaveOperationCallback, false);

                        // Write TimeBetweenTwoMandatoryDriverCardDownloads secondly
                        byte valueTimeBetween = Convert.ToByte(timeBetween);
                        SmartLinkCmdTimeBetweenTwoMandatoryDriverCardDownloads cmdTimeBetween = new SmartLinkCmdTimeBetweenTwoMandatoryDriverCardDownloads((byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN), new[] { valueTimeBetween });
                        // Both writes report to the same callback. The shared counter is how that
                        // callback knows both have finished.
                        QueueManager.Instance.Add(cmdTimeBetween, SaveOperationCallback, false);
                    }
                    catch (Exception ex)
                    {
                        _log.Error($"WRITE Mandatory Driver Card Download ERROR: {ex.Message}");
                    }
                }
            }
        }


        /// <summary>
        /// Runs once per write reply. It collects failures and decides the outcome on the second
        /// reply after a reset.
        /// </summary>
        private void SaveOperationCallback(SmartLinkOperationResult operationResult)
        {
            allExecuted++;

            if (!operationResult.IsOk || operationResult.IsNegativeResponse)
            {
                // The same message from both commands is listed only once.
                if (!_errorList.Contains(operationResult.Message))
                {
                    _errorList.Add(operationResult.Message);
                }
            }


            // The check tests for exactly 2, so it fires once per save. Any later reply pushes the
            // count past 2 and does nothing.
            if (allExecuted == 2)
            {
                if (_errorList.Count == 0)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await this.Navigation.PopAsync();
                    });
                }
                else
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // Messages are joined with a comma and a line break. The page stays open
                        // so the values can be corrected and saved again.
                        DisplayAlert("", String.Join(",\n", _errorList.ToArray()), "Ok");
                    });
                }
            }
        }

        /// <summary>
        /// Shared by both entries. The text is passed through Helpers.KeepDigits and then
        /// Helpers.HandleMaxLengthOfEntry with a limit of 3, and the result is written back.
        /// Writing entry.Text back raises TextChanged again, which runs this handler on its own
        /// output.
        /// </summary>
        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            Entry entry = sender as Entry;
            string entryText = entry.Text;

            entryText = Helpers.KeepDigits(entryText);
            entryText = Helpers.HandleMaxLengthOfEntry(entryText, 3);
            entry.Text = entryText;
        }
    }
}
