/*
 * Shows and edits three expiry pre-warnings (driver card, company card, periodic inspection), each
 * an on/off switch paired with a day-count entry. On construction the page queues a read command
 * carrying the session token, and the read callback fills the switches and entries on the main
 * thread. Save checks each enabled count, builds one data object and queues a write of the same
 * command type with it attached. A successful write closes the page, and a failed one shows the
 * returned message. Each entry's text is passed through a digit filter and a two-character limit
 * as it is typed.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FleetManagerApp.Tool;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.DTCOSmartLinkLib.Commands;
using FleetManagerApp.DTCOSmartLinkLib.DataType;

namespace FleetManagerApp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WarnBeforeExpiryDatesPage : ContentPage
	{
		#region Fields
		ILogger _log;
		#endregion

		#region Constructor
        public WarnBeforeExpiryDatesPage ()
		{
			InitializeComponent();
			InitLocalization();

            // Must be set before ReadData below, because ReadData's catch block writes to this
            // logger.
            _log = LoggerSingleton.LoggerInstance;

            btnCancel.Clicked += async (sender, e) =>
            {
                await Navigation.PopAsync();
            };

            btnSave.Clicked += BtnSave_Clicked;

            // All three entries share this handler; it works on whichever entry
            // raised the event.
            txtDriver.TextChanged += OnTxtDaysTextChanged;
            txtCompany.TextChanged += OnTxtDaysTextChanged;
            txtPeriodic.TextChanged += OnTxtDaysTextChanged;

            // A switch only enables or disables its entry; the entry keeps its text while off, and
            // Save ignores the text of any setting whose switch is off.
            swchDriver.Toggled += (sender, e) =>
            {
                txtDriver.IsEnabled = swchDriver.IsToggled;
            };

            swchCompany.Toggled += (sender, e) =>
            {
                txtCompany.IsEnabled = swchCompany.IsToggled;
            };

            swchPeriodic.Toggled += (sender, e) =>
            {
                txtPeriodic.IsEnabled = swchPeriodic.IsToggled;
            };

            // Runs last, so the switch and entry handlers are already attached when the read
            // callback later sets their values.
            ReadData();
        }
		#endregion

		#region Private Methods
        private void InitLocalization()
        {
            Title = Localization.AppResource.ExpiryDatesPrewarnings; 
            btnCancel.Text = Localization.AppResource.btnCancel;
            btnSave.Text = Localization.AppResource.btnSave;
            lblDriverCardExpiryWarning.Text = Localization.AppResource.lblDriverCardExpiryWarning;
            lblDaysBeforeExpiry.Text = Localization.AppResource.lblDaysBeforeExpiry;
            lblCompanyCardExpiryWarning.Text = Localization.AppResource.lblCompanyCardExpiryWarning;
            lblDaysBeforeExpiry2.Text = Localization.AppResource.lblDaysBeforeExpiry;
            lblPeriodicInspectionWarning.Text = Localization.AppResource.lblPeriodicInspectionWarning;
            lblDaysBeforePeriodicInspection.Text = Localization.AppResource.lblDaysBeforePeriodicInspection;
        }

        private void ReadData()
        {
            try
            {
                // The session token is unboxed to byte; a missing or non-byte value throws, and
                // the catch only logs it, so the page keeps its XAML defaults and shows no alert.
                // The read and the write build the same command type, and only the write gets data
                // through SetWriteData.
                SmartLinkCmdWarnBeforeExpiryDates readCmd = new SmartLinkCmdWarnBeforeExpiryDates((byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN));
                QueueManager.Instance.Add(readCmd, ReadOperationCallback, true);
            }
            catch (Exception ex)
            {
                _log.Error("READ WarnBeforeCardExpires ERROR: " + ex.Message);
            }
        }

        private void ReadOperationCallback(SmartLinkOperationResult operationResult)
        {
            // A failed or negative response shows the result's ToString() text, while the save
            // callback shows its Message instead.
            if (!operationResult.IsOk || operationResult.IsNegativeResponse)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlert("", operationResult.ToString(), "Ok");
                });
                return;
            }
            // If the parsed response is not this data type, `as` yields null and the page neither
            // changes nor alerts.
            WarnBeforeExpiryDatesDataType result = operationResult.Cmd.ParseCommandResponse(operationResult) as WarnBeforeExpiryDatesDataType;
            if (result != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // The chained assignment gives the entry and its switch the same flag. Setting
                    // Text then raises OnTxtDaysTextChanged, so the read values also pass through
                    // the digit filter.
                    swchDriver.IsToggled = (txtDriver.IsEnabled = result.IsDriverEnabled);
                    txtDriver.Text = result.DriverDays.ToString();

                    swchCompany.IsToggled = (txtCompany.IsEnabled = result.IsCompanyEnabled);
                    txtCompany.Text = result.CompanyDays.ToString();

                    swchPeriodic.IsToggled = (txtPeriodic.IsEnabled = result.IsPeriodicEnabled);
                    txtPeriodic.Text = result.PeriodicDays.ToString();
                });
            }
        }

        private async void BtnSave_Clicked(object sender, EventArgs e)
        {
            // Fields of a disabled setting keep the new object's defaults, and `days` is reused
            // for all three checks.
            WarnBeforeExpiryDatesDataType dataType = new WarnBeforeExpiryDatesDataType();
            string error = "";
            int days = 0;

            dataType.IsDriverEnabled = swchDriver.IsToggled;
            if (dataType.IsDriverEnabled)
            {
                // The first enabled setting that fails stops the save with an alert, and nothing
                // is queued.
                if (ValidateValue(txtDriver.Text, out days, out error))
                    dataType.DriverDays = days;
                else
                {
                    await DisplayAlert("", error, "Ok");
                    return;
                }                
            }

            dataType.IsCompanyEnabled = swchCompany.IsToggled;
            if (dataType.IsCompanyEnabled)
            {
                if (ValidateValue(txtCompany.Text, out days, out error))
                    dataType.CompanyDays = days;
                else
                {
                    await DisplayAlert("", error, "Ok");
                    return;
                }
            }

            dataType.IsPeriodicEnabled = swchPeriodic.IsToggled;
            if (dataType.IsPeriodicEnabled)
            {
                if (ValidateValue(txtPeriodic.Text, out days, out error))
                    dataType.PeriodicDays = days;
                else
                {
                    await DisplayAlert("", error, "Ok");
                    return;
                }
            }

            try
            {
                // Any throw here, for example from the token unboxing, is only logged; the page
                // stays open and shows no alert.
                SmartLinkCmdWarnBeforeExpiryDates writeCmd = new SmartLinkCmdWarnBeforeExpiryDates((byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN));
                writeCmd.SetWriteData(dataType);
                QueueManager.Instance.Add(writeCmd, SaveOperationCallback, false);
            }
            catch (Exception ex)
            {
                _log.Error("WRITE WarnBeforeCardExpires ERROR: " + ex.Message);
            }
        }

        private void SaveOperationCallback(SmartLinkOperationResult operationResult)
        {
            // On success the page closes; otherwise it stays open so the user can correct the
            // values and save again.
            if (operationResult.IsOk && !operationResult.IsNegativeResponse)
            {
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

        /// <summary>
        /// Returns true only for a non-empty value between 0 and 92. For example, "93" parses to 93
        /// and fails the range check with the out-of-range text, while null or "" returns the
        /// TheValueShallConsist message. Text that Convert.ToInt32 cannot parse throws here instead
        /// of returning false.
        /// </summary>
        private bool ValidateValue(string value, out int days, out string error)
        {
            days = 0;
            error = "";
            if (!string.IsNullOrEmpty(value))
            {
                days = Convert.ToInt32(value);
                if (days < 0 || days > 92)
                {
                    error = Localization.AppResource.EnteredValueOutOfRange + " 0 " + Localization.AppResource.To + " 92";
                    return false;
                }
                return true;
            }
            else
            {
                error = Localization.AppResource.TheValueShallConsist;
                return false;
            }
        }
        #endregion

        #region XAMLEvents
        /// <summary>
        /// Shared by all three entries, so the sender is cast to Entry. Writing the filtered text
        /// back raises TextChanged again, and the handler then runs once more on its own output.
        /// The two-character limit still allows 93 to 99, which ValidateValue rejects on Save.
        /// </summary>
        private void OnTxtDaysTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = sender as Entry;
            string val = entry.Text;
            val = FleetManagerApp.Tool.Helpers.KeepDigits(val);
            val = FleetManagerApp.Tool.Helpers.HandleMaxLengthOfEntry(val, 2);
            entry.Text = val;
        }
        #endregion
    }
}
