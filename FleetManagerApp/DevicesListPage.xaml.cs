/*
 * Lists the phone's paired Bluetooth devices and runs the connect, login and disconnect flow for
 * the one the user taps. A tap does one of three things: it opens the configuration page if that
 * device is already connected, it drops the link if a different device is held, or it starts a
 * login. A login reuses the PIN saved in the database when the last connected device has the same
 * name; otherwise it asks for a PIN first. After a successful login, queued commands fetch the
 * vehicle and firmware details into the side menu and a database record, and a newer server
 * firmware starts an upgrade. The selected device, the PIN-page flag and the name, token and PIN
 * entries in AppDataStorage are shared across these handlers and reset together by ClearStorage.
 */
using System;
using FleetManagerApp.BTInterfaces;
using FleetManagerApp.Tool;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using FleetManagerApp.EventsArgs;
using System.Threading.Tasks;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.Data;
using System.Linq;
using FleetManagerApp.ViewModels;
using System.Net.Http;
using FleetManagerApp.DTCOSmartLinkLib.Commands;
using System.IO;
using Newtonsoft.Json;
using FleetManagerApp.DTCOSmartLinkLib.Commands.Upgrade;
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.Models;
using Xamarin.Forms.Xaml;

namespace FleetManagerApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DevicesListPage : ContentPage
    {
		private Tool.ILogger _log;
		/// <summary>
		/// Device the page is working with; it is set on tap or restored from storage and is nulled
		/// by ClearStorage, which lets the next tap start a fresh connection.
		/// </summary>
		private IBTDevice _device;
		private SmartLinkUpgradeProcess _upgradeProcess;
        private FirmwareVersionDataType firmwareVersionDataType;
		/// <summary>
		/// True while the PIN entry page is open, so list taps made then are ignored.
		/// </summary>
		private bool _selectedForPin;
		/// <summary>
		/// Created on each successful login and filled by the command callbacks; it is written to
		/// the database once VRN, DTCO version and DTCO number are all known.
		/// </summary>
		private ConnectedDtcoEntity _connectedDbItem;
        private string smartlinkSerialNumber = "";

		public DevicesListPage()
        {
            InitializeComponent();

            InitLocalization();

			_log = Tool.LoggerSingleton.LoggerInstance;
			// Mirrors the manager's connection state onto the selected device; if no device is
			// selected yet, the event is ignored.
			BTManager.Instance.OnConnected += (s, e) =>
			 {
				 if (_device != null)
				 {
					 _device.IsConnected = e.IsConnected;
				 }
			 };

			var tapGR = new TapGestureRecognizer();
			tapGR.Tapped += (s, e) =>
			{
                DeviceTool.Instance.OpenDeviceSettings();
			};
			lblSettingsApp.GestureRecognizers.Add(tapGR);

			// Needs InitializeComponent to have run first, because it uses the listDevices
			// control.
			InitListOfDevices();
        }
        void InitLocalization()
        {
            Title = Localization.AppResource.CommonPageTitle;
            lblAvailableDevices.Text = Localization.AppResource.lblAvailableDevices;
            spanSettingsApp1.Text = Localization.AppResource.lblSettingsApp1;
            // The surrounding spaces keep the middle span apart from the two spans beside it.
            spanSettingsApp2.Text = " " + Localization.AppResource.lblSettingsApp2 + " ";
            spanSettingsApp3.Text = Localization.AppResource.lblSettingsApp3;
        }
		/// <summary>
		/// Stops the watchdog and command queue, then closes the session before quitting if a token
		/// exists and the link is up, so the app closes only after the write completes. Returning
		/// true suppresses the default back navigation.
		/// </summary>
		protected override bool OnBackButtonPressed()
		{
			WatchDogThread.Instance.Stop();
			CmdQueueThread.Instance.Stop();
			object token = AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN);
			if (token != null && BTManager.Instance.IsConnected)
			{
				// The token is stored boxed, so this unboxing cast works only if a byte was stored
				// under that key.
				SmartLinkCmdCloseSession cmdCloseSession = new SmartLinkCmdCloseSession((Byte)token);
				BTManager.Instance.ExecuteWriteCommand(cmdCloseSession, (e) =>
					{
                        DeviceTool.Instance.CloseApp();
					});
			}
            else
            {
                DeviceTool.Instance.CloseApp();
            }
			return true;
		}
		public void InitListOfDevices()
		{
			this.listDevices.ItemTapped += OnDevicesItemTapped;

            // Any device already connected is picked up from storage by CheckConnectedDevice after
            // the list is bound.
            ObservableCollection<IBTDevice> devices = BTManager.Instance.GetPairedDevices();
			this.listDevices.ItemsSource = devices;

			CheckConnectedDevice(devices);
		}

		private async void OnDevicesItemTapped(object sender, ItemTappedEventArgs e)
		{
			// Clearing the selection keeps the tapped row from staying highlighted.
			this.listDevices.SelectedItem = null; // un-select list item
			if (!_selectedForPin)
			{
				if (_device != null && _device == e.Item as IBTDevice && _device.IsConnected)
				{
					// Pair device is already connected
					// go to Configuration params
					await Navigation.PushAsync(new ConfigurationParamsPage());
				}
				else
				{
					// Tapping another device while one is held only disconnects; the disconnect
					// path clears _device, so a second tap is needed to connect the new one.
					if (_device != null && _device != e.Item as IBTDevice)
					{
						// a new paired device selected, but there is another connection established
						Disconnect();
					}
					else
					{
						_device = e.Item as IBTDevice;
						if (_device != null)
						{
							_log.Info("DEVICE SELECTED");
							BTManager.Instance.CreateSocket(_device);
							SideMenuViewModel mm = AppDataStorage.Get(SmartLinkConstants.SIDE_MENU_MODEL) as SideMenuViewModel;
							if (mm != null)
							{
								mm.SmartLinkName = _device.Name;
								mm.DateOfLastUse = DateTime.Now.ToString("dd.MM.yyyy HH:mm");
							}
							// save selected smarlink name
							AppDataStorage.Set(SmartLinkConstants.SMARTLINK_NAME, _device.Name);

							// Get the Last connected Smartlink with this name
							var lastConnectedSmartlink = await App.Database.GetLastConnectedSmartlink();
							// The saved PIN is reused only when the names match. For example, if
							// the last device was "A" and the user taps "A", the PIN page is
							// skipped; tapping "B" asks for a PIN.
							if (lastConnectedSmartlink != null && lastConnectedSmartlink.Name.Equals(_device.Name)) // we have pin saved in db for previously connected smartlink with the same name
							{
                                // Set PIN
                                SmartLinkPIN pin = new SmartLinkPIN(lastConnectedSmartlink.Pin);
								AppDataStorage.Set(SmartLinkConstants.SMARTLINK_PIN, pin);

								// Go to search and connect loader
								ConnectStatusPage conPage = new ConnectStatusPage();
								conPage.OnConnected += OnConnectedToSmartLink;
								conPage.OnCancelClicked += OnCancelClicked;
								await this.Navigation.PushModalAsync(conPage);
							}
							else
							{
								// Go to Enter Pin Page
								_selectedForPin = true;
								EnterPinPage enterPin = new EnterPinPage();
								enterPin.OnEnteredPin += OnEnteredPin;
								enterPin.OnCancelClicked += OnCancelClicked;
								await this.Navigation.PushModalAsync(enterPin);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// A null PIN leaves the page as it is, apart from clearing the flag. Otherwise the PIN is
		/// stored for the login and the PIN page is replaced by the connect page.
		/// </summary>
		async void OnEnteredPin(object sender, EnterPinEventArgs e)
		{
			_selectedForPin = false;
			if (e.Pin != null)
			{
				try
				{
					// save PIN to storage
					AppDataStorage.Set(SmartLinkConstants.SMARTLINK_PIN, e.Pin);
                    // connect
                    ConnectStatusPage conPage = new ConnectStatusPage();
                    conPage.OnConnected += OnConnectedToSmartLink;
                    conPage.OnCancelClicked += OnCancelClicked;
                    // The PIN modal is popped before the connect page is pushed, so only one modal
                    // is on the stack.
                    await this.Navigation.PopModalAsync();
                    await this.Navigation.PushModalAsync(conPage);
                }
				catch (Exception ex)
				{
					_log.Error("CONNECT PAGE (ENTERED PIN) ERROR: " + ex.Message);
				}
			}
		}

		/// <summary>
		/// On success, the device is marked connected, the watchdog starts, the info commands are
		/// queued and the UI moves to configuration on the main thread. The database record is then
		/// updated. On failure, the stored state is cleared and the login message is shown.
		/// </summary>
		async void OnConnectedToSmartLink(object sender, ConnectToSmartLinkEventArgs e)
		{
			// This is Login Callback
			// save paired divce in db
            if (e.OperationResult.IsOk && !e.OperationResult.IsNegativeResponse)
            {
                _device.IsConnected = true;
                WatchDogThread.Instance.Run();

                _connectedDbItem = new ConnectedDtcoEntity();
                _connectedDbItem.OnCreated = System.DateTime.Now.ToString("dd.MM.yyyy HH:mm");

                // Queued before the UI work, so the side menu starts filling while pages change.
                CheckSmartlinkInfo();

                Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                {
                    statusBar.SetConnectedStatus(true);
                    await Navigation.PopModalAsync();

                    await Navigation.PushAsync(new ConfigurationParamsPage());
                });

                try
                {
                    // save device in db only if connected to smartlink
                    string pairedDeviceName = AppDataStorage.Get(SmartLinkConstants.SMARTLINK_NAME).ToString();

                    ConnectedSmartlinkEntity device = await App.Database.GetLastConnectedSmartlink();
                    if (device == null)
                    {
                        device = new ConnectedSmartlinkEntity();
                    }

                    // The last saved record is overwritten only when the name changes. For
                    // example, if it holds "A" and "B" just logged in, the record becomes "B" with
                    // the PIN used for this login.
                    if (device.Name != pairedDeviceName)
                    {
                        device.Name = pairedDeviceName;
                        SmartLinkPIN pin = AppDataStorage.Get(SmartLinkConstants.SMARTLINK_PIN) as SmartLinkPIN;
                        device.Pin = pin.StringValue;

                        await App.Database.SaveConnectedSmartlink(device);

                    }
                    pairedDeviceName = null;
                }
                catch (Exception ex)
                {
                    _log.Error("Saving Smartlink to DB ERROR: " + ex.Message);
                }
            }
            else // Login procedure failed
            {
                ClearStorage();
				Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
				{
					// A short wait before touching the modal stack, which the connect page may
					// still be changing.
					await Task.Delay(500);
					// Guards against popping when no modal is open.
					if (this.Navigation.ModalStack.Count > 0)
					{
						await Navigation.PopModalAsync();
					}
					await DisplayAlert("", e.OperationResult.Message, "Ok");
				});
            }
		}
		private void OnBtnDisconnectClicked(object sender, EventArgs e)
		{
			Disconnect();
		}
		/// <summary>
		/// Stops the background threads before sending close-session. The callback then drops the
		/// Bluetooth link and clears the stored state. With no token stored, the cast throws and
		/// the catch runs the same callback.
		/// </summary>
		private async void Disconnect()
		{
			try
			{
				WatchDogThread.Instance.Stop();
				CmdQueueThread.Instance.Stop();
				SmartLinkCmdCloseSession cmdCloseSession = new SmartLinkCmdCloseSession((Byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN));
				await BTManager.Instance.ExecuteWriteCommand(cmdCloseSession, DisconnectOperationCallback);
			}
			catch (Exception ex)
			{
				// Without a session to close, the link is dropped all the same.
				_log.Error("DISCONNECT ERROR: " + ex.Message);
				DisconnectOperationCallback(null);
			}
		}
		/// <summary>
		/// Also used as the close-session callback. The status bar is updated on the main thread,
		/// while the disconnect and storage reset run on the calling thread.
		/// </summary>
		private void DisconnectOperationCallback(SmartLinkOperationResult operationResult)
		{
			Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
			{
				statusBar.SetConnectedStatus(false);
			});
			BTManager.Instance.Disconnect();
			ClearStorage();
		}
		/// <summary>
		/// Shared by the PIN page and the connect page; it closes whichever modal is on top and
		/// forgets the selection.
		/// </summary>
		async void OnCancelClicked(object sender, EventArgs e)
		{
			_selectedForPin = false;
			await Navigation.PopModalAsync();
			ClearStorage();
		}
		/// <summary>
		/// Resets everything a login stored, including the selected device and its connected flag.
		/// </summary>
		void ClearStorage()
		{
			AppDataStorage.Remove(SmartLinkConstants.SMARTLINK_NAME);
			AppDataStorage.Remove(SmartLinkConstants.SESSION_TOKEN);
			AppDataStorage.Remove(SmartLinkConstants.SMARTLINK_PIN);
			if (_device != null)
			{
				_device.IsConnected = false;
				_device = null;
			}
		}
		/// <summary>
		/// Restores _device when the page is built while a link is already open, matching by the
		/// stored name. The connected flag is set only if no device in the list already carries it.
		/// </summary>
		void CheckConnectedDevice(ObservableCollection<IBTDevice> devices)
		{
			if (BTManager.Instance.IsConnected)
			{
				object connectedDeviceName = AppDataStorage.Get(SmartLinkConstants.SMARTLINK_NAME);
				if (connectedDeviceName != null)
				{
					_device = devices.FirstOrDefault(x => x.Name == connectedDeviceName.ToString());
					if (_device != null && !devices.Any(x => x.IsConnected))
					{
						_device.IsConnected = true;
					}
				}
			}
		}
		/// <summary>
		/// Queues five requests with the current session token: VRN, firmware version, serial
		/// number, ECU hardware number and ECU software number. If the token is missing, the cast
		/// throws before anything is queued, and the error is only logged.
		/// </summary>
		void CheckSmartlinkInfo()
		{
            try
            {
                // Side menu
                // Get VRN
                byte sessionToken = (byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN);
                SmartLinkCmdVehicleRegistrationNumber cmdVRN = new SmartLinkCmdVehicleRegistrationNumber(sessionToken);
                QueueManager.Instance.Add(cmdVRN, (res) => { VRNCmdCallback(res); }, true);

                // Get DTCO Version
                SmartLinkCmdFirmwareVersion cmdVersion = new SmartLinkCmdFirmwareVersion(sessionToken);
                QueueManager.Instance.Add(cmdVersion, (res) => { CheckSmartlinkInfoCallback(res); }, true);

                SmartLinkCmdSerialNumber cmdSerialNumber = new SmartLinkCmdSerialNumber(sessionToken);
                QueueManager.Instance.Add(cmdSerialNumber, (res) => { CheckSmartlinkInfoCallback(res); }, true);

                // DTCO HardwareNumber
                SmartLinkCmdSystemSupplierECUHardwareNumber cmdHwNumber = new SmartLinkCmdSystemSupplierECUHardwareNumber(sessionToken);
                QueueManager.Instance.Add(cmdHwNumber, (res) => { CheckSmartlinkInfoCallback(res); }, true);

                // DTCO SofwarNumber
                SmartLinkCmdSystemSupplierECUSoftwareNumber cmdSwNumber = new SmartLinkCmdSystemSupplierECUSoftwareNumber(sessionToken);
                QueueManager.Instance.Add(cmdSwNumber, (res) => { CheckSmartlinkInfoCallback(res); }, true);
            }
            catch (Exception ex)
            {
                _log.Error("Check Smartlink Version ERROR: " + ex.Message);
            }
		}
        /// <summary>
        /// Sorts each parsed response by its runtime type. The VRN has its own callback, so a plain
        /// string arriving here is taken as the serial number.
        /// </summary>
        void CheckSmartlinkInfoCallback(SmartLinkOperationResult operationResult)
        {
            if (operationResult.IsOk && !operationResult.IsNegativeResponse)
            {
                SideMenuViewModel mm = AppDataStorage.Get(SmartLinkConstants.SIDE_MENU_MODEL) as SideMenuViewModel;
                object operationResultData = operationResult.Cmd.ParseCommandResponse(operationResult);
                if (operationResultData is FirmwareVersionDataType)
                {
                    firmwareVersionDataType = (operationResultData as FirmwareVersionDataType);
                    if (mm != null)
                    {
                        mm.SmartLinkVersion = firmwareVersionDataType.StrVersion;
                    }
                    CheckStartFirmwareUpgrade();
                }
                else if (operationResultData is DTCOHardwareNumberDataType)
                {
                    DTCOHardwareNumberDataType dtcoHv = operationResultData as DTCOHardwareNumberDataType;
                    if (mm != null)
                    {
                        mm.DTCONumber = dtcoHv.Number;
                        // The side menu gets the raw hardware number, while the database copy has
                        // its spaces trimmed. Both are written only when the side menu model
                        // exists.
                        _connectedDbItem.DTCONumber = dtcoHv.Number.Trim(' ');
                    }
                }
                else if (operationResultData is DTCOSoftwareNumberDataType)
                {
                    DTCOSoftwareNumberDataType dtcoSv = operationResultData as DTCOSoftwareNumberDataType;
                    if (mm != null)
                    {
                        mm.DTCOVersion = dtcoSv.Number;
                        _connectedDbItem.DTCOVersion = "DTCO " + dtcoSv.Number;
                    }
                }
                else if (operationResultData is String)
                {
                    // Parses the response again rather than reusing operationResultData; the value
                    // is kept only in this field.
                    smartlinkSerialNumber = operationResult.Cmd.ParseCommandResponse(operationResult).ToString();
                }
                
                // Saves as soon as VRN, DTCO version and DTCO number are all filled; the VRN comes
                // from VRNCmdCallback, whose command is queued first.
                if (!string.IsNullOrEmpty(_connectedDbItem.VRN) &&
                    !string.IsNullOrEmpty(_connectedDbItem.DTCOVersion) &&
                    !string.IsNullOrEmpty(_connectedDbItem.DTCONumber))
                {
                    // The save is started but not awaited.
                    App.Database.SaveConnectedDtcoAsync(_connectedDbItem);
                }
            }
        }
        void VRNCmdCallback(SmartLinkOperationResult operationResult)
        {
            if (operationResult.IsOk && !operationResult.IsNegativeResponse)
            {
                SideMenuViewModel mm = AppDataStorage.Get(SmartLinkConstants.SIDE_MENU_MODEL) as SideMenuViewModel;
                string VRN = operationResult.Cmd.ParseCommandResponse(operationResult).ToString();
                if (mm != null)
                {
                    mm.VRN = VRN;
                }
                // Stored on the record even when no side menu model exists, unlike the two ECU
                // numbers.
                _connectedDbItem.VRN = VRN;
            }
        }

        /// <summary>
        /// Check server for last version
        /// Compare with smartlink version 
        /// Start upgrade
        /// </summary>
        async void CheckStartFirmwareUpgrade()
		{
            // Runs only once the firmware version is known and the device is online.
            if (firmwareVersionDataType != null && DeviceTool.Instance.IsOnline())
            {
                // check for server firmware version
                FirmwareService firmwareSrv = new FirmwareService();
                FirmwareResponseModel firmwareResponseModel = await firmwareSrv.GetVersionInfo("1", firmwareVersionDataType.IntVersion.ToString());

                // Upgrades only when the server's Key is greater than the device's version. For
                // example, a device at 105 with Key 110 upgrades, while Key 105 does not.
                if (firmwareResponseModel != null && firmwareResponseModel.Key > firmwareVersionDataType.IntVersion)
                {
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                    {
                        // The upgrade page is pushed before the download, so it is visible while
                        // the image loads.
                        await Navigation.PushModalAsync(new FirmwareUpgradePage());
                    });

                    byte sessionToken = 0;
                    object token = AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN);
                    if (token == null)
                    {
                        // Without a stored token, the upgrade process is created with token 0.
                        _upgradeProcess = new SmartLinkUpgradeProcess(0);
                    }
                    else
                    {
                        sessionToken = (Byte)token;
                        _upgradeProcess = new SmartLinkUpgradeProcess(sessionToken);
                    }

                    byte[] firmware = await firmwareSrv.DownloadFirmwareFile(firmwareResponseModel.Path + "firmware.bin");

                    // Subscribed before Start so that the completion result is not missed.
                    _upgradeProcess.ResultCallback += UpgradeCompleteCallback;

                    _upgradeProcess.SetUpgradeImage(firmware);

                    _upgradeProcess.Start();
                    _log.Info("Start Upgrade +++++++");
                }

                firmwareSrv = null;
            }
		}
		/// <summary>
		/// Runs whatever the result, dropping the link and replacing the app's root page with
		/// SearchingDevicesPage. This discards the current navigation stack.
		/// </summary>
		void UpgradeCompleteCallback(object sender, SmartLinkOperationResult operationResult)
		{
			_log.Info("UpgradeCompleteCallback +++++++");
			BTManager.Instance.Disconnect();

			Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
			{
				Xamarin.Forms.Application.Current.MainPage = new SearchingDevicesPage();
			});
		}

    }
}
