/*
 * Shows and edits a company local-time offset read from the device over a SmartLink session. On
 * construction a read command is queued, and its callback replaces the default time data with the
 * parsed reply and shows it. The plus and minus buttons step the offset in 30-minute stages within
 * ±12 hours and refresh the label. Save queues a write of the current offset and leaves the page
 * only when the reply is positive.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using FleetManagerApp.DTCOSmartLinkLib.Commands;
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.Tool;
using FleetManagerApp.Localization;

namespace FleetManagerApp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CompanyLocalTimePage : ContentPage
	{
		ILogger _log;

        /// <summary>
        /// Holds the offset being edited; the button handlers, the read callback and Save all share
        /// this one instance.
        /// </summary>
        CompanyLocalTimeDataType _timeDataType;

        public CompanyLocalTimePage ()
		{
			// The controls exist only after this call, so localization and event wiring must
			// follow it.
			InitializeComponent ();

			InitLocalization ();

            _log = LoggerSingleton.LoggerInstance;

            btnCancel.Clicked += async (sender, e) => { await Navigation.PopAsync(); };
            btnSave.Clicked += BtnSave_Clicked;

            // A default instance is assigned before ReadData so the step buttons and Save have
            // data even if the read fails or has not answered yet.
            _timeDataType = new CompanyLocalTimeDataType();

            btnMinus.Clicked += BtnMinus_Clicked;
            btnPlus.Clicked += BtnPlus_Clicked;

            ReadData();
		}

		private void InitLocalization()
		{
			Title = AppResource.CompanyLocalTime;

			btnCancel.Text = AppResource.btnCancel;
			btnSave.Text = AppResource.btnSave;

			lblCompanyLocalTime.Text = AppResource.CompanyLocalTime;

			btnMinus.Text = "-30 " + AppResource.btnMin;
			btnPlus.Text = "+30 " + AppResource.btnMin;
		}

        /// <summary>
        /// Minutes cycle through -30, 0 and +30, so each press adds 30 minutes: (0,0) becomes
        /// (0,30), then (1,0). Once the hour reaches 12, presses are ignored, capping the offset at
        /// +12:00.
        /// </summary>
        private void BtnPlus_Clicked(object sender, EventArgs e)
        {
            if(_timeDataType.HourOffset < 12)
            {
                if (_timeDataType.MinuteOffset <= 0)
                    _timeDataType.MinuteOffset += 30;
                else
                {
                    _timeDataType.MinuteOffset = 0;
                    _timeDataType.HourOffset++;
                }

                lblDateTime.Text = _timeDataType.GetDate().AddHours(_timeDataType.HourOffset).AddMinutes(_timeDataType.MinuteOffset).ToString("MM/dd/yyyy HH:mm");
            }
        }

        /// <summary>
        /// This mirrors the plus handler: (0,0) becomes (0,-30), then (-1,0), and presses stop once
        /// the hour reaches -12.
        /// </summary>
        private void BtnMinus_Clicked(object sender, EventArgs e)
        {
            if (_timeDataType.HourOffset > -12)
            {
                if (_timeDataType.MinuteOffset >= 0)
                    _timeDataType.MinuteOffset -= 30;
                else
                {
                    _timeDataType.MinuteOffset = 0;
                    _timeDataType.HourOffset--;
                }

                lblDateTime.Text = _timeDataType.GetDate().AddHours(_timeDataType.HourOffset).AddMinutes(_timeDataType.MinuteOffset).ToString("MM/dd/yyyy HH:mm");
            }
        }

        private void ReadData()
        {
            try
            {
                // A failed session-token lookup or cast throws here and is only logged, so the
                // label stays unset.
                SmartLinkCmdCompanyLocalTime smartLinkCmd = new SmartLinkCmdCompanyLocalTime((byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN));

                QueueManager.Instance.Add(smartLinkCmd, ReadOperationCallback, true);
            }
            catch (Exception ex)
            {
                _log.Error("Read CompanyLocalTime ERROR: " + ex.Message);
            }
        }

        private void ReadOperationCallback(SmartLinkOperationResult operationResult)
        {
            // A transport failure or a negative reply shows the reply's message and leaves the
            // default data in place.
            if (operationResult.IsOk && !operationResult.IsNegativeResponse)
            {
                // A parsed reply replaces the default instance from the constructor, so any steps
                // made before the response arrives are lost; a reply that does not parse keeps it.
                var timeDataType = operationResult.Cmd.ParseCommandResponse(operationResult) as CompanyLocalTimeDataType;

                if (timeDataType != null)
                {
                    _timeDataType = timeDataType;
                    // Label updates from the callback are marshalled to the main thread, unlike
                    // the button handlers, which already run on it.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        lblDateTime.Text = _timeDataType.GetDate().AddHours(_timeDataType.HourOffset).AddMinutes(_timeDataType.MinuteOffset).ToString("MM/dd/yyyy HH:mm");
                    });
                }
                else
                {
                    _log.Error("Parse CompanyLocalTime ERROR");
                }
            }
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlert("", operationResult.Message, "Ok");
                });
            }
        }

        private void BtnSave_Clicked(object sender, EventArgs e)
        {
            try
            {
                SmartLinkCmdCompanyLocalTime smartLinkCmd = new SmartLinkCmdCompanyLocalTime((byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN));
                // The write carries whatever offset is current, including the default if no read
                // reply was parsed.
                smartLinkCmd.SetWriteData(_timeDataType);

                QueueManager.Instance.Add(smartLinkCmd, SaveOperationCallback, false);
            }
            catch (Exception ex)
            {
                _log.Error("Save CompanyLocalTime ERROR: " + ex.Message);
                // Unlike a read failure, a failure while building the save command is also shown
                // to the user.
                DisplayAlert("", AppResource.Error + ": " + AppResource.InternalError, "Ok");
            }
        }

        private void SaveOperationCallback(SmartLinkOperationResult operationResult)
        {
            if (operationResult.IsOk && !operationResult.IsNegativeResponse)
            {
                // The page closes only after a positive reply; on failure it stays open so the
                // user can save again.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Navigation.PopAsync();
                });
            }
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlert("", operationResult.Message, "Ok");
                });
            }
        }
    }
}
