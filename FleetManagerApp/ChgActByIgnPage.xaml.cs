/*
 * Lets the user view and change the target activity set for the driver and co-driver slots when
 * ignition goes on and off. The constructor fills four pickers with the translated name of every
 * SmartLinkTargetActivityEnum value, then queues a read command whose callback selects each
 * picker's entry by matching translated text. Saving maps the selected names back to enum values,
 * stamps the current time and queues a write command; its callback pops the page on success or
 * shows the result message. Both commands are built with the session token from AppDataStorage,
 * and callbacks do their UI work through Device.BeginInvokeOnMainThread.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using FleetManagerApp.Tool;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.DTCOSmartLinkLib.Commands;
using FleetManagerApp.DTCOSmartLinkLib.Enums;
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.ViewModels;
using FleetManagerApp.Extensions;
using FleetManagerApp.Localization;

namespace FleetManagerApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChgActByIgnPage : ContentPage
    {
        private ILogger _log;

        public ChgActByIgnPage()
        {
            InitializeComponent();
            InitLocalization();

            TargetActivityViewModel viewModel = new TargetActivityViewModel();
            BindingContext = viewModel;

            _log = LoggerSingleton.LoggerInstance;

            btnSave.Clicked += BtnSave_Clicked;
            btnCancel.Clicked += async (sender, e) => await Navigation.PopAsync();

            // Pickers must be filled before the read is queued, because the read callback finds
            // selections by IndexOf in their Items; with empty lists every index would be -1 and
            // nothing would be selected.
            InitPickers();
            ReadData();
        }

        #region init

        private void InitLocalization()
        {
            Title = AppResource.ChangeActivityByIgnition;
            btnCancel.Text = AppResource.btnCancel;
            btnSave.Text = AppResource.btnSave;
            lblDriverSlotOn.Text = AppResource.lblDriverSlotOn;
            lblDriverSlotOff.Text = AppResource.lblDriverSlotOff;
            lblCoDriverSlotOn.Text = AppResource.lblCoDriverSlotOn;
            lblCoDriverSlotOff.Text = AppResource.lblCoDriverSlotOff;
        }

        public void ReadData()
        {
            try
            {
                // The session token is unboxed straight to byte, so a missing or differently typed
                // stored value throws and lands in the catch, where it is only logged.
                SmartLinkCmdChgActByIgn cmd = new SmartLinkCmdChgActByIgn((byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN));
                QueueManager.Instance.Add(cmd, ReadOperationCallback, true);
            }
            catch (Exception ex)
            {
                _log.Error("READ ERROR: " + ex.Message);
            }
        }

        public void ReadOperationCallback(SmartLinkOperationResult operationResult)
        {
            // A failed or negative response shows the whole result's text and leaves the pickers
            // as they are.
            if (!operationResult.IsOk || operationResult.IsNegativeResponse)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlert("", operationResult.ToString(), "Ok");
                });
                return;
            }

            // If parsing yields anything other than ChgActByIgnDataType, the as-cast gives null
            // and the page stays unselected without any alert.
            ChgActByIgnDataType data = operationResult.Cmd.ParseCommandResponse(operationResult) as ChgActByIgnDataType;
            if (data != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    // A value whose translation is not among the items gives IndexOf -1, which
                    // clears that picker; Save then throws on that index and reports an internal
                    // error.
                    ddlSlot1On.SelectedIndex = ddlSlot1On.Items.IndexOf(data.Slot1On.GetTranslation());
                    ddlSlot2On.SelectedIndex = ddlSlot2On.Items.IndexOf(data.Slot2On.GetTranslation());
                    ddlSlot1Off.SelectedIndex = ddlSlot1Off.Items.IndexOf(data.Slot1Off.GetTranslation());
                    ddlSlot2Off.SelectedIndex = ddlSlot2Off.Items.IndexOf(data.Slot2Off.GetTranslation());
                });
            }
        }

        public void InitPickers()
        {
            // Every picker gets the same names in enum declaration order, so a given index means
            // the same activity in all four.
            foreach (var item in Enum.GetValues(typeof(SmartLinkTargetActivityEnum)))
            {
                string name = ((SmartLinkTargetActivityEnum)item).GetTranslation();
                ddlSlot1On.Items.Add(name);
                ddlSlot2On.Items.Add(name);
                ddlSlot1Off.Items.Add(name);
                ddlSlot2Off.Items.Add(name);
            }
        }

        #endregion

        #region save

        private void BtnSave_Clicked(object sender, EventArgs e)
        {
            ChgActByIgnDataType data = new ChgActByIgnDataType();
            try
            {
                // A picker left with no selection throws here, and the catch tells the user.
                data.Slot1On = GetTargetActivityType(ddlSlot1On.Items[ddlSlot1On.SelectedIndex]);
                data.Slot2On = GetTargetActivityType(ddlSlot2On.Items[ddlSlot2On.SelectedIndex]);
                data.Slot1Off = GetTargetActivityType(ddlSlot1Off.Items[ddlSlot1Off.SelectedIndex]);
                data.Slot2Off = GetTargetActivityType(ddlSlot2Off.Items[ddlSlot2Off.SelectedIndex]);

                // The time of this change is sent along with the four slot values.
                data.LastChangeTime = DateTime.Now.ToLocalTime();

                SmartLinkCmdChgActByIgn cmd = new SmartLinkCmdChgActByIgn((byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN));
                cmd.SetWriteData(data);

                QueueManager.Instance.Add(cmd, SaveOperationCallback, false);
            }
            catch (Exception ex)
            {
                _log.Error("Set ChgActByIgn ERROR: " + ex.Message);
                DisplayAlert("", AppResource.Error + ": " + AppResource.InternalError, "Ok");
            }
        }

        public void SaveOperationCallback(SmartLinkOperationResult operationResult)
        {
            if (operationResult.IsOk && !operationResult.IsNegativeResponse)
            {
                // On success the page closes; on failure it stays open so the user can retry.
                Device.BeginInvokeOnMainThread(async () => { await Navigation.PopAsync(); });
            }
            else
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlert("", operationResult.Message, "Ok");
                });
            }
        }

        #endregion

        #region helper
        /// <summary>
        /// Turns a displayed name back into its enum value by translating each value in turn; the
        /// first match wins, so two values sharing a translation resolve to the earlier one, and an
        /// unknown name falls back to BreakOrRest.
        /// </summary>
        private SmartLinkTargetActivityEnum GetTargetActivityType(string name)
        {
            foreach (var item in Enum.GetValues(typeof(SmartLinkTargetActivityEnum)))
            {
                if (((SmartLinkTargetActivityEnum)item).GetTranslation() == name) return (SmartLinkTargetActivityEnum)item;
            }
            return SmartLinkTargetActivityEnum.BreakOrRest;
        }
        #endregion
    }
}
