/*
 * Lets the user view and change which message each of eight vehicle CAN slots carries, by
 * exchanging commands with a device through a shared queue. On construction the page fills eight
 * pickers with one list of titles and then queues a read. The read callback selects, in each
 * picker, the title that matches what the device reports. Saving maps each selected index back
 * into that list to get PGN codes, builds one write command and queues it. Both callbacks marshal
 * onto the main thread before touching the UI.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FleetManagerApp.Tool;
using FleetManagerApp.Models;
using FleetManagerApp.DTCOSmartLinkLib.Commands;
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.Localization;
using FleetManagerApp.Extensions;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.DTCOSmartLinkLib.Enums;

namespace FleetManagerApp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class VehicleCANMessagesCfgPage : ContentPage
	{
		private ILogger _log;
		/// <summary>
		/// Supplies both the picker titles and the saved codes: picker item i is _pgnList[i], so an
		/// index links a title to its PGNCode.
		/// </summary>
		private List<VehicleCANModel> _pgnList;

		public VehicleCANMessagesCfgPage()
		{
			InitializeComponent();
			InitLocalization ();

			_log = LoggerSingleton.LoggerInstance;

			btnCancel.Clicked += async (sender, e) =>
			{
				// Navigate Back
				await Navigation.PopAsync();
			};

			btnSave.Clicked += BtnSave_Clicked;

			// The pickers must be filled before the read is queued, because the read callback
			// looks up each reported message among the picker items.
			InitPickers ();
			ReadData ();
		}

		private void InitLocalization()
		{
			Title = AppResource.VehicleNetworkMessages;

			lblMessage1.Text = AppResource.lblMessage1;
			lblMessage2.Text = AppResource.lblMessage2;
			lblMessage3.Text = AppResource.lblMessage3;
			lblMessage4.Text = AppResource.lblMessage4;
			lblMessage5.Text = AppResource.lblMessage5;
			lblMessage6.Text = AppResource.lblMessage6;
			lblMessage7.Text = AppResource.lblMessage7;
			lblMessage8.Text = AppResource.lblMessage8;

			btnCancel.Text = AppResource.btnCancel;
			btnSave.Text = AppResource.btnSave;
		}

		/// <summary>
		/// Only queues a read command built with the session token, and the result arrives later in
		/// ReadOperationCallback. If building or queuing the command fails, the error is only
		/// logged, so the pickers stay unselected and no alert is shown.
		/// </summary>
		private void ReadData()
		{
			try
			{
				SmartLinkCmdVehicleCANmessagesCfg cmd = new SmartLinkCmdVehicleCANmessagesCfg((byte)AppDataStorage.Get (SmartLinkConstants.SESSION_TOKEN));
				QueueManager.Instance.Add(new CmdQueueItemModel() { Command = cmd, OperationCallback = ReadOperationCallback, Option = CmdOption.Read });
			}
			catch (Exception ex)
			{
				_log.Error ("READ Vahicle CAN Messages Cfg ERROR: " + ex.Message);
			}
		}

		/// <summary>
		/// Runs when the queued read finishes, possibly off the UI thread, so both the alert and
		/// the picker updates are marshalled to the main thread.
		/// </summary>
		private void ReadOperationCallback(SmartLinkOperationResult operationResult)
		{
			if (!operationResult.IsOk || operationResult.IsNegativeResponse)
			{
				// if the result is wrong
				Device.BeginInvokeOnMainThread (() =>
					{
						DisplayAlert ("", operationResult.ToString (), "Ok");
					});

				return;
			}

			var response = operationResult.Cmd.ParseCommandResponse (operationResult);

			VehicleCANMessagesCfgDataType CANData = response as VehicleCANMessagesCfgDataType;

			if (CANData != null)
			{
				Device.BeginInvokeOnMainThread (() =>
					{
						// IndexOf gives -1 when the description matches no title, which leaves
						// that picker unselected; saving then fails as described in
						// BtnSave_Clicked.
						ddlCAN1.SelectedIndex = ddlCAN1.Items.IndexOf(CANData.CAN1.MessageId.GetDescription());
						ddlCAN2.SelectedIndex = ddlCAN2.Items.IndexOf(CANData.CAN2.MessageId.GetDescription());
						ddlCAN3.SelectedIndex = ddlCAN3.Items.IndexOf(CANData.CAN3.MessageId.GetDescription());
						ddlCAN4.SelectedIndex = ddlCAN4.Items.IndexOf(CANData.CAN4.MessageId.GetDescription());
						ddlCAN5.SelectedIndex = ddlCAN5.Items.IndexOf(CANData.CAN5.MessageId.GetDescription());
						ddlCAN6.SelectedIndex = ddlCAN6.Items.IndexOf(CANData.CAN6.MessageId.GetDescription());
						ddlCAN7.SelectedIndex = ddlCAN7.Items.IndexOf(CANData.CAN7.MessageId.GetDescription());
						ddlCAN8.SelectedIndex = ddlCAN8.Items.IndexOf(CANData.CAN8.MessageId.GetDescription());
					});
			}
		}

		private void BtnSave_Clicked(object sender, EventArgs e)
		{
			var writeData = new VehicleCANMessagesCfgDataType ();

			try
			{
				// A picker with nothing selected has SelectedIndex -1, so this index throws. The
				// catch below tells the user, and nothing is sent to the device.
				writeData.CAN1 = new VehicleCANMessage (_pgnList[ddlCAN1.SelectedIndex].PGNCode);
				writeData.CAN2 = new VehicleCANMessage (_pgnList[ddlCAN2.SelectedIndex].PGNCode);
				writeData.CAN3 = new VehicleCANMessage (_pgnList[ddlCAN3.SelectedIndex].PGNCode);
				writeData.CAN4 = new VehicleCANMessage (_pgnList[ddlCAN4.SelectedIndex].PGNCode);
				writeData.CAN5 = new VehicleCANMessage (_pgnList[ddlCAN5.SelectedIndex].PGNCode);
				writeData.CAN6 = new VehicleCANMessage (_pgnList[ddlCAN6.SelectedIndex].PGNCode);
				writeData.CAN7 = new VehicleCANMessage (_pgnList[ddlCAN7.SelectedIndex].PGNCode);
				writeData.CAN8 = new VehicleCANMessage (_pgnList[ddlCAN8.SelectedIndex].PGNCode);

				SmartLinkCmdVehicleCANmessagesCfg cmd = new SmartLinkCmdVehicleCANmessagesCfg((byte)AppDataStorage.Get (SmartLinkConstants.SESSION_TOKEN));
				cmd.SetWriteData (writeData);

				// The outcome comes back in SaveOperationCallback, and this handler returns as
				// soon as the command is queued.
				QueueManager.Instance.Add(cmd, SaveOperationCallback, false);
			}
			catch (Exception exp)
			{
				_log.Error ("SAVE ERROR: " + exp.Message);
				DisplayAlert("", AppResource.Error + ": " + AppResource.InternalError, "Ok");
			}
		}

		/// <summary>
		/// On success the page closes; on a failed or negative response it stays open and shows the
		/// result's message, so the user can try again.
		/// </summary>
		private void SaveOperationCallback(SmartLinkOperationResult operationResult)
		{
			if (operationResult.IsOk && !operationResult.IsNegativeResponse)
			{
				Device.BeginInvokeOnMainThread (async () =>
					{
						await Navigation.PopAsync();
					});
			}
			else
			{
				Device.BeginInvokeOnMainThread (() =>
					{
						DisplayAlert ("", operationResult.Message, "Ok");
					});
			}
		}

		private void InitPickers()
		{
			_pgnList = VehicleCANList.GetList ();

			// Each title is added to all eight pickers in list order, which keeps every picker's
			// item positions aligned with _pgnList indexes.
			foreach (var item in _pgnList)
			{
				ddlCAN1.Items.Add (item.Title);
				ddlCAN2.Items.Add (item.Title);
				ddlCAN3.Items.Add (item.Title);
				ddlCAN4.Items.Add (item.Title);
				ddlCAN5.Items.Add (item.Title);
				ddlCAN6.Items.Add (item.Title);
				ddlCAN7.Items.Add (item.Title);
				ddlCAN8.Items.Add (item.Title);
			}
		}

		/// <summary>
		/// Enum.Parse here is case-sensitive and throws ArgumentException for a name that is not a
		/// member of SmartLinkPGNEnum.
		/// </summary>
		private SmartLinkPGNEnum GetPGNType(string name)
		{
			return (SmartLinkPGNEnum)Enum.Parse (typeof(SmartLinkPGNEnum), name);
		}
	}
}
