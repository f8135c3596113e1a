using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Net;
using FleetManagerApp.Droid.DependencyServices;
using FleetManagerApp.EventsArgs;
using FleetManagerApp.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(DeviceTool))]
namespace FleetManagerApp.Droid.DependencyServices
{
    /// <summary>
    /// The Android side of the device tools: files, closing the app, settings, network state and
    /// pictures.
    /// </summary>
    public class DeviceTool : IDeviceTool
    {
        #region Events

        public event EventHandler<InsertCardEventArgs> OnCardInserted;

        public event EventHandler<ImageConvertedEventArgs> OnImageConverted;

        #endregion

        #region Methods

        public void InsertCard(bool isInserted)
        {
            OnCardInserted?.Invoke(this, new InsertCardEventArgs { IsInserted = isInserted });
        }

        public void CloseApp()
        {
            Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
        }

        public string GetDatabaseFilePath(string filename)
        {
            // The app's home folder, what Personal gives on Android.
            string path = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            return Path.Combine(path, filename);
        }

        public void OpenDeviceSettings()
        {
            var intent = new Intent(Android.Provider.Settings.ActionBluetoothSettings);
            intent.AddFlags(ActivityFlags.NewTask);
            Android.App.Application.Context.StartActivity(intent);
        }

        public bool IsOnline()
        {
            var manager = (ConnectivityManager)Android.App.Application.Context.GetSystemService(Context.ConnectivityService);
            return manager.ActiveNetworkInfo != null && manager.ActiveNetworkInfo.IsConnected;
        }

        public byte[] GetUpgradeFileBytes(string path)
        {
            return File.ReadAllBytes(path);
        }

        public Stream ConvertBytesToImageStream(byte[] array, int heightOfImg)
        {
            throw new NotImplementedException();
        }

        public Task ImageToBytes(string imgPath)
        {
            throw new NotImplementedException();
        }

        public Task<Stream> PickPictureStreamAsync()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
