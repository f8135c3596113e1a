/*
 * Displays two on/off settings held by a connected device, and writes the user's changes back to
 * it through queued SmartLink commands. The constructor wires up the buttons and immediately
 * queues a read, and the read's callback sets the two switches. Saving copies the switch states
 * into a new data object and queues a write built with the same stored session token. The save
 * callback either shows the device's message or closes the page. Callbacks apply their UI changes
 * through Device.BeginInvokeOnMainThread.
 */
using System;
using FleetManagerApp.Tool;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FleetManagerApp.DTCOSmartLinkLib.Commands;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.Localization;

namespace FleetManagerApp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ISORePlusCfgPage : ContentPage
	{
        private ILogger _log;

        public ISORePlusCfgPage ()
		{
			InitializeComponent ();
            // This must follow InitializeComponent, because it assigns text to named controls that
            // InitializeComponent creates.
            InitLocalization();
            _log = LoggerSingleton.LoggerInstance;
            btnCancel.Clicked += async (sender, e) => await Navigation.PopAsync();
            btnSave.Clicked += BtnSave_Clicked;

            // The switches keep their default states until the read callback arrives.
            ReadData();
		}

        private void InitLocalization()
        {
            Title = AppResource.DrivingRestingTimeRules;
            lblConsiderAvailability.Text = AppResource.lblConsiderAvailability;
            lblCalculationOfPeriods.Text = AppResource.lblCalculationOfPeriods;
            lblCalculationPeriodsHint.Text = AppResource.lblCalculationPeriodsHint;

            btnCancel.Text = AppResource.btnCancel;
            btnSave.Text = AppResource.btnSave;
        }

        private void ReadData()
        {
            try
            {
                // The stored session token is cast to byte. If the value is missing or is not a
                // byte, the exception is caught below and only logged, so the switches stay at
                // their defaults.
                SmartLinkCmdISOREplusCfg cmdRead = new SmartLinkCmdISOREplusCfg((byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN));
                QueueManager.Instance.Add(cmdRead, ReadOperationCallback, true);
            }
            catch (Exception e)
            {
               _log.Error("READ ISOREPlusCfg ERROR: "+e.Message);
            }
        }

        private void ReadOperationCallback(SmartLinkOperationResult operationResult)
        {
            // A failed operation or a negative device response shows the result's text and skips
            // parsing.
            if(!operationResult.IsOk || operationResult.IsNegativeResponse)
            {
                Device.BeginInvokeOnMainThread(() =>
                    DisplayAlert(
                        "",
                        operationResult.ToString(),
                        "Ok"
                    )
                );
                return;
            }
            // The as cast gives null if the parsed response is another type, and then the switches
            // are left unchanged.
            var data = operationResult.Cmd.ParseCommandResponse(operationResult) as ISOREPlusCfgDataType;
            
            if (data != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    swchCalculation.IsToggled = data.IsCalculationEnabled;
                    swchAvailability.IsToggled = data.ConsiderAvailability;
                    
                });
            }
        }


        private void BtnSave_Clicked(object sender, EventArgs e)
        {
			var setData = new ISOREPlusCfgDataType();
			try
			{
                setData.IsCalculationEnabled = swchCalculation.IsToggled;
                setData.ConsiderAvailability = swchAvailability.IsToggled;

                SmartLinkCmdISOREplusCfg cmdWrite = new SmartLinkCmdISOREplusCfg((byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN));
                cmdWrite.SetWriteData(setData);
				QueueManager.Instance.Add(cmdWrite, SaveOperationCallback, false);
			}
			catch (Exception ex)
			{
				_log.Error("Set AVAILABILITY ACTIVITY ERROR: " + ex.Message);
				// Unlike a read failure, a failure while building the write is also shown to the
				// user. It runs in the click handler, so no main-thread marshalling is used.
				DisplayAlert("", AppResource.Error + ": " + AppResource.InternalError, "Ok");
			}

        }

        private void SaveOperationCallback(SmartLinkOperationResult operationResult)
        {
           
            if (!operationResult.IsOk || operationResult.IsNegativeResponse)
            {
                // This shows the result's Message, whereas the read callback shows ToString().
                Device.BeginInvokeOnMainThread(() =>
                    DisplayAlert(
                        "",
                        operationResult.Message,
                        "Ok"
                    )
                );
                return;
            }
            // Only a successful write closes the page. After a failure the user stays on the page
            // and can save again or cancel.
            Device.BeginInvokeOnMainThread(
                async () => await Navigation.PopAsync()
            );
        }
    }
}
