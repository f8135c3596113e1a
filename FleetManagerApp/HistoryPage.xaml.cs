/*
 * Shows past device connections from the local database in reverse of their stored order; pressing
 * back stops both background threads, closes any open device session, then exits the app.
 */
using FleetManagerApp.BTInterfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FleetManagerApp.Localization;
using FleetManagerApp.Tool;
using System;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.DTCOSmartLinkLib.Commands;
using System.Collections.Generic;

namespace FleetManagerApp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HistoryPage : ContentPage
	{
		public HistoryPage()
		{
			InitializeComponent ();
            Title = AppResource.HistoryOfConnections;
            // The loader is async void, so the constructor returns before the list is filled.
            InitHistoryListView();
        }

        private async void InitHistoryListView()
        {
            listHistory.ItemSelected += (sender, e) =>
            {
                // Clearing the selection keeps tapped rows from staying highlighted.
                listHistory.SelectedItem = null;
            };
            List<Data.ConnectedDtcoEntity> entities = await App.Database.GetAllConnectedDtcoAsync();
            entities.Reverse();
            listHistory.ItemsSource = entities;
        }
        protected override bool OnBackButtonPressed()
        {
            WatchDogThread.Instance.Stop();
            CmdQueueThread.Instance.Stop();
            object obj = AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN);
            if (obj != null && BTManager.Instance.IsConnected)
            {
                // The cast only succeeds if the stored token is a boxed byte.
                SmartLinkCmdCloseSession closeSessionCmd = new SmartLinkCmdCloseSession((byte)obj);
                BTManager.Instance.ExecuteWriteCommand(closeSessionCmd, (result) =>
                {
                    // The app closes only after this write reports back.
                    DeviceTool.Instance.CloseApp();
                });
            }
            else
            {
                DeviceTool.Instance.CloseApp();
            }
            // Returning true stops the default back navigation.
            return true;
        }
    }
}
