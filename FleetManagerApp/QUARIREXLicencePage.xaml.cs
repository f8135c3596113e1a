/*
 * A Xamarin.Forms page that loads two device settings into switches when it opens and, on save,
 * sends a licence code and both switch states back as queued commands. The constructor sets the
 * texts, wires the handlers and calls ReadData, which queues two read commands. Their replies
 * reach ReadOperationCallback off the UI thread and are moved onto it to set the switches.
 * BtnSave_Clicked resets a shared counter and error list and then queues the writes.
 * SaveOperationCallback counts the write replies and, at the third, either closes the page or
 * shows the collected errors.
 */
using System;
using System.Collections.Generic;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.DTCOSmartLinkLib.Commands;
using FleetManagerApp.Tool;
using FleetManagerApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FleetManagerApp.Localization;
using FleetManagerApp.DTCOSmartLinkLib.DataType;

namespace FleetManagerApp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class QUARIREXLicencePage : ContentPage
	{
		private ILogger _log;

		/// <summary>
		/// Counts save replies since the last Save click; SaveOperationCallback acts once it
		/// reaches 3, one for each write queued in BtnSave_Clicked.
		/// </summary>
		private int _requests;
		/// <summary>
		/// Distinct failure messages from the current save round, joined into a single alert.
		/// </summary>
		private List<string> _errorList;

		public QUARIREXLicencePage()
		{
			InitializeComponent();			

			InitLocalization();

			_log = LoggerSingleton.LoggerInstance;

			_errorList = new List<string>();

			txtLicence.TextChanged += OnTxtLicenceTextChanged;

			btnCancel.Clicked += async (sender, e) => { await Navigation.PopAsync(); };
			btnSave.Clicked += BtnSave_Clicked;

			var pageGestures = new TapGestureRecognizer();
			pageGestures.Tapped += (s, e) =>
			{
				Device.OpenUri(new Uri("http://www.portal.example"));
			};
			lblFleetQUARIREX.GestureRecognizers.Add(pageGestures);

			ReadData();
		}

		#region ==== Localization ====

		private void InitLocalization()
		{
			Title = AppResource.QUARIREXLicenceFeatures;
			btnCancel.Text = AppResource.btnCancel;
			btnSave.Text = AppResource.btnSave;
			lblLicenceCode.Text = AppResource.lblLicenceCode;
			txtLicence.Placeholder = AppResource.txtLicencePlaceholder;
			spanFleetQUARIREX1.Text = AppResource.spanFleetQUARIREX1;
			spanFleetQUARIREX2.Text = AppResource.spanFleetQUARIREX2;
			lblShowQUARIREXCounter.Text = AppResource.lblShowQUARIREXCounter;
			lblEnableRemoteDownload.Text = AppResource.lblEnableRemoteDownload;
		}

		#endregion

		private void ReadData()
		{
            try
            {
				// The stored session token is unboxed to byte; if that cast throws, the catch logs
				// it and the second read below is still attempted.
				var cmdRemoteDownloadCalibrationInterfaceCfg = new SmartLinkCmdRemoteDownloadCalibrationInterfaceCfg((byte)AppDataStorage.Get("SessionToken"));
				QueueManager.Instance.Add(cmdRemoteDownloadCalibrationInterfaceCfg, ReadOperationCallback, true);
			}
            catch (Exception e)
            {
				_log.Error("READ RemoteDownloadCalibrationInterfaceCfg ERROR: " + e.Message);
			}

			try
			{
				var cmdReadOptionFeaturesCfgData = new SmartLinkCmdOptionalFeaturesCfg((byte)AppDataStorage.Get("SessionToken"));
				QueueManager.Instance.Add(cmdReadOptionFeaturesCfgData, ReadOperationCallback, true);
			}
            catch (Exception e)
            {
				_log.Error("READ SHOWING QUARIREX COUNTER ERROR: " + e.Message);
			}
		}

		/// <summary>
		/// Both reads share this callback, and their replies can arrive in either order, so each
		/// reply is told apart by the type of its parsed data, not by its command.
		/// </summary>
		private void ReadOperationCallback(SmartLinkOperationResult operationResult)
		{
			if (!operationResult.IsOk || operationResult.IsNegativeResponse)
			{
				Device.BeginInvokeOnMainThread(() =>
				{
					DisplayAlert("", operationResult.ToString(), "Ok");
					
				});
				return;
			}

			var data = operationResult.Cmd.ParseCommandResponse(operationResult);
			
			// reading is async multithreading, so we have to sync it to UI thread...
			Device.BeginInvokeOnMainThread(() =>
			{
				//SHOWING QUARIREX COUNTER				
				if (data is OptionalFeaturesCfgDataType)
				{
					swchShowCounter.IsToggled = ((OptionalFeaturesCfgDataType)data).IsQUARIREXCounterDisplaying;
				}

				//REMOTE DOWNLOAD CALIBRATION
				else if (data is bool)
				{
					// A bool result is taken as the remote download calibration setting.
					swchEnableDownload.IsToggled = (bool)data;
				}
				
			});
		}

		private async void BtnSave_Clicked(object sender, EventArgs e)
		{
			// Reset before queuing so the counter and the errors cover only this click.
			_requests = 0;
			_errorList.Clear();

			var licence = txtLicence.Text;

			// Because TextChanged keeps only digits and at most 8 characters, passing this check
			// means exactly eight digits, such as "01234567".
			if (!string.IsNullOrEmpty(licence) && licence.Length == 8)
			{
				var sideMenu = AppDataStorage.Get("Side_Menu_Model") as SideMenuViewModel;

				// A missing menu model does not block saving; only a model that reports no card
				// inserted does.
				if (sideMenu != null && !sideMenu.IsCardInserted)
				{
					await DisplayAlert("", AppResource.SecurityAccessDenied, "Ok");
					return;
				}

				//SAVE device licence
				try
				{
					var command = new SmartLinkCmdEnterVDOlicence((byte)AppDataStorage.Get("SessionToken"), Helpers.StringOfDigitsToBytes(licence));
					QueueManager.Instance.Add(command, SaveOperationCallback, false);
				}
				catch (Exception ex)
				{
					_log.Error("Set QUARIREX Licence ERROR: " + ex.Message);
				}

				// SAVE "SHOWING QUARIREX COUNTER"
				var optionalFeaturesCfg = new OptionalFeaturesCfgDataType();
				optionalFeaturesCfg.IsQUARIREXCounterDisplaying = swchShowCounter.IsToggled;

				try
				{
					var cmdSaveOptionFeaturesCfgData = new SmartLinkCmdOptionalFeaturesCfg((byte)AppDataStorage.Get("SessionToken"));
					cmdSaveOptionFeaturesCfgData.SetWriteData(optionalFeaturesCfg);
					QueueManager.Instance.Add(cmdSaveOptionFeaturesCfgData, SaveOperationCallback, false);
				}
				catch (Exception ex)
				{
					_log.Error("SAVE OptionalFeaturesCfg ERROR: " + ex.Message);
				}

				// SAVE "REMOTE DOWNLOAD CALIBRATION"
				try
				{
					// Convert.ToByte turns the switch into a one-byte payload: 1 when on, 0 when
					// off.
					var cmdSaveRemoteDownloadCalibrationInterfaceCfg = new SmartLinkCmdRemoteDownloadCalibrationInterfaceCfg((byte)AppDataStorage.Get("SessionToken"), new[] { Convert.ToByte(swchEnableDownload.IsToggled) });
					QueueManager.Instance.Add(cmdSaveRemoteDownloadCalibrationInterfaceCfg, SaveOperationCallback, false);
				}
				catch (Exception ex)
				{
					_log.Error("WRITE RemoteDownloadCalibrationInterfaceCfg ERROR: " + ex.Message);
				}
			}
			else
			{
				await DisplayAlert("", string.Format("{0}: '00000000'..'99999999'", AppResource.QUARIREXLicenseRange), "Ok");
			}
		}

		private void SaveOperationCallback(SmartLinkOperationResult operationResult)
		{
			_requests++;

			if (!operationResult.IsOk || operationResult.IsNegativeResponse)
			{
				// Identical messages from several failed writes collapse into one entry.
				if (!_errorList.Contains(operationResult.Message))
				{
					_errorList.Add(operationResult.Message);
				}
			}

			// Only the third reply decides the outcome: with no errors the page is popped,
			// otherwise the messages are shown, separated by a comma and a newline.
			if (_requests == 3)
			{
				if (_errorList.Count == 0)
				{
					Device.BeginInvokeOnMainThread(async () =>
					{
						await Navigation.PopAsync();
					});
					return;
				}

				Device.BeginInvokeOnMainThread(() =>
				{
					DisplayAlert("", String.Join(",\n", _errorList.ToArray()),"Ok");
				});	
			}			
		}

		private void OnTxtLicenceTextChanged(object sender, TextChangedEventArgs e)
		{
			var entry = sender as Entry;
			var text = entry.Text;
			text = Helpers.KeepDigits(text);
			// Non-digits are removed first and the result is then cut to 8 characters, so pasting
			// "12-34-56-78-9" leaves "12345678".
			text = Helpers.HandleMaxLengthOfEntry(text, 8);
			entry.Text = text;
		}
	}
}
