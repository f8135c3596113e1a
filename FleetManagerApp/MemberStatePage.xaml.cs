/*
 * Shows and edits a vehicle registration number and registering member state through SmartLink
 * commands on the shared QueueManager. The constructor localizes the labels, wires the handlers,
 * binds the member state list and queues two read commands, and OperationCallback puts their
 * answers into the entry or the list. Edits raise the vrnChanged and stateChanged flags. Save
 * queues a write only for each raised flag, and SaveOperationCallback lowers a flag as its write
 * succeeds and closes the page once neither is raised.
 */
using System;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using FleetManagerApp.Localization;
using FleetManagerApp.Models;
using FleetManagerApp.BTInterfaces;
using FleetManagerApp.Tool;
using FleetManagerApp.ViewModels;

using LanguageType = System.String;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.DTCOSmartLinkLib.Commands;
using System.Collections.ObjectModel;

namespace FleetManagerApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MemberStatePage : ContentPage
    {
        private IBTManager _btManager = null;
        private ILogger _log = null;

        /// <summary>
        /// Bound to listEnum; the chosen state is the item whose IsSelected is true, not the
        /// ListView's own selection.
        /// </summary>
        private ObservableCollection<MemberStateModel> _memberStateList;

        /// <summary>
        /// Set by any text change, including the one made when the read answer fills the entry, and
        /// cleared only by an accepted write.
        /// </summary>
        private bool vrnChanged;
        private bool stateChanged;

        /// <summary>
        /// Holds the number as sent, so the side menu gets that value even if the entry is edited
        /// before the answer arrives.
        /// </summary>
        private string _newVRN;

		public MemberStatePage()
		{
			InitializeComponent();

            InitLocalization();

            _btManager = DependencyService.Get<IBTManager>();
            _log = DependencyService.Get<ILogger>();

            // Assigning entry.Text inside the handler raises TextChanged again with the processed
            // text.
            txtNumber.TextChanged += VRN_Changed;
            btnCancel.Clicked += async (s, e) => await Navigation.PopAsync();
            btnSave.Clicked += BtnSave_Clicked;

            _memberStateList = MemberStateList.GetList();
            listEnum.ItemTapped += ListState_ItemTapped;
            listEnum.ItemsSource = _memberStateList;

            // Runs after ItemsSource is set, so a state answer can mark an item already in the
            // bound list.
            ReadMemberState();
		}

        private void VRN_Changed(object sender, TextChangedEventArgs e)
        {
            vrnChanged = true;

            var entry = sender as Entry;
            var text = entry.Text;
            // The helper gets a limit of 13, and its result is upper-cased before being written
            // back.
            text = Tool.Helpers.HandleMaxLengthOfEntry(text, 13);
            entry.Text = text.ToUpper();
        }

        private void InitLocalization()
        {
            this.Title = AppResource.VehicleRegistrationNumber;
            btnCancel.Text = AppResource.btnCancel;
            btnSave.Text = AppResource.btnSave;
            lblVrn.Text = AppResource.VehicleRegistrationNumber;
            lblVRNHint.Text = AppResource.lblVrnHint;
            lblMemberStateHeader.Text = AppResource.lblMemberStateListHeader;
        }

        void ListState_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Clearing the ListView selection leaves IsSelected as the only marker of the chosen
            // row.
            listEnum.SelectedItem = null;

            stateChanged = true;

            // Unmarking the current item first keeps at most one state marked.
            var current = _memberStateList.FirstOrDefault(x => x.IsSelected);
            if (current != null)
                current.IsSelected = false;

            MemberStateModel selectedItem = e.Item as MemberStateModel;

            if (selectedItem != null)
            {
                _memberStateList.FirstOrDefault(x => x.StateCode == selectedItem.StateCode).IsSelected = true;
            }
        }

        private void ReadMemberState()
        {
            try
            {
				// Both reads take the session token from AppDataStorage as a byte and share
				// OperationCallback, which tells their answers apart by the type that is parsed.
				var cmd = new SmartLinkCmdVehicleRegistrationNumber((byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN));
				QueueManager.Instance.Add(cmd, OperationCallback, true);

                var cmd2 = new SmartLinkCmdRegisteringMemberState((byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN));
                QueueManager.Instance.Add(cmd2, OperationCallback, true);
            }
            catch (Exception ex)
            {
                // A failure while queuing is only logged, and the page stays with empty fields.
                _log.Error("Read RegisteringMemberState ERROR: " + ex.Message);
            }
        }

        private void OperationCallback(SmartLinkOperationResult operationResult)
        {
            // Failed or negative reads and answers of any other type are ignored without a
            // message.
            if (operationResult.IsOk && !operationResult.IsNegativeResponse)
            {
                var data = operationResult.Cmd.ParseCommandResponse(operationResult);

                if (data is MemberStateModel)
                {
                    var state = data as MemberStateModel;

                    // The list is bound, so it is changed on the UI thread; a state that is not
                    // listed marks nothing.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        var listed = _memberStateList.FirstOrDefault(x => x.StateCode == state.StateCode);
                        if (listed != null)
                            listed.IsSelected = true;
                    });
                }
                else if (data is string)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // Runs on the UI thread because the entry is a view, and it sets
                        // vrnChanged through VRN_Changed.
                        txtNumber.Text = data.ToString();
                    });
                }
            }
        }

        private async void BtnSave_Clicked(object sender, EventArgs e)
        {
            // An empty number blocks the whole save, including a member state change.
            if (string.IsNullOrEmpty(txtNumber.Text))
            {
                await DisplayAlert("", AppResource.VRNEmptyError, "Ok");
                return;
            }

            try
            {
                if (vrnChanged)
                {
                    var data = new VehicleRegistrationNumberDataType();

                    _newVRN = txtNumber.Text;
                    data.VRN = txtNumber.Text;

                    var cmd = new SmartLinkCmdVehicleRegistrationNumber((byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN));
                    cmd.SetWriteData(data);
                    // The VRN and member state writes are queued separately, each with
                    // SaveOperationCallback.
                    QueueManager.Instance.Add(cmd, SaveOperationCallback, false);
                }

                if (stateChanged)
                {
                    var current = _memberStateList.FirstOrDefault(x => x.IsSelected);

                    if (current != null)
                    {
                        // The state code is turned into its national alpha form by the helper
                        // before it is sent.
                        var cmd = new SmartLinkCmdRegisteringMemberState((byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN), Tool.Helpers.GetMemberStateNationalAlpha(current.StateCode));
                        QueueManager.Instance.Add(cmd, SaveOperationCallback, false);
                    }
                    else
                    {
                        // With no state marked nothing is sent, and lowering the flag keeps it
                        // from holding the page open in SaveOperationCallback.
                        stateChanged = false;
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error("Set Member State ERROR: " + ex.Message);
                await this.DisplayAlert("", ex.Message, "Ok");
            }
        }

        private void SaveOperationCallback(SmartLinkOperationResult operationResult)
        {
            if (operationResult.IsOk && !operationResult.IsNegativeResponse)
            {
                // Only a registration number write changes the side menu. Each accepted write clears
                // its edit's flag, so a refused one is sent again on the next save.
                if (operationResult.Cmd.CmdRDBI == SmartLinkCmdRDBIDictionaryEnum.VehicleRegistrationNumber)
                {
                    (AppDataStorage.Get(SmartLinkConstants.SIDE_MENU_MODEL) as SideMenuViewModel).VRN = _newVRN;
                    vrnChanged = false;
                }
                else
                {
                    // Any accepted command other than the VRN write is taken as the member state
                    // write.
                    stateChanged = false;
                }

                // When both writes were queued, the page closes only after the second success.
                if (!vrnChanged && !stateChanged)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Navigation.PopAsync();
                    });
                }
            }
            else
            {
                // A ConditionsNotCorrect refusal gets the localized update error; any other
                // failure shows the result's own message.
                var msg = (operationResult.NegativeResponseCode == SmartLinkNegativeResponseEnum.ConditionsNotCorrect)
                    ? $"{AppResource.Error}: {AppResource.UnableUpdateVrn}"
                    : operationResult.Message;

                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlert("", msg, "Ok");
                });
            }
        }
    }
}
