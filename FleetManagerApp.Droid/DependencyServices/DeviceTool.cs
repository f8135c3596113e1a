using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Net;
using FleetManagerApp.Droid.DependencyServices;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.EventsArgs;
using FleetManagerApp.Interfaces;
using FleetManagerApp.Models;
using SkiaSharp;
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
        #region Variables

        /// <summary>
        /// The DTCO prints logo rows of 48 bytes, 384 dots.
        /// </summary>
        private const int LOGO_ROW_BYTES = 48;

        private const long MAX_IMAGE_FILE_BYTES = 128 * 1024;

        #endregion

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

        /// <summary>
        /// Draws rows of 48 bytes, leftmost dot in the top bit and black as 1, as a PNG.
        /// </summary>
        public Stream ConvertBytesToImageStream(byte[] array, int heightOfImg)
        {
            using (var bitmap = new SKBitmap(LOGO_ROW_BYTES * 8, heightOfImg))
            {
                for (int y = 0; y < heightOfImg; y++)
                {
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        bool black = (array[y * LOGO_ROW_BYTES + x / 8] & (0x80 >> (x % 8))) != 0;
                        bitmap.SetPixel(x, y, black ? SKColors.Black : SKColors.White);
                    }
                }
                using (var data = bitmap.Encode(SKEncodedImageFormat.Png, 100))
                {
                    return new MemoryStream(data.ToArray());
                }
            }
        }

        /// <summary>
        /// Raises OnImageConverted with the picture in black and white rows of (width + 7) / 8
        /// bytes, leftmost pixel in the top bit and dark pixels as 1; with null for a file over
        /// 128 KB.
        /// </summary>
        public Task ImageToBytes(string imgPath)
        {
            return Task.Run(() =>
            {
                ImageLogoModel model = null;
                if (new FileInfo(imgPath).Length <= MAX_IMAGE_FILE_BYTES)
                {
                    using (var bitmap = SKBitmap.Decode(imgPath))
                    {
                        model = new ImageLogoModel { LogoWidth = bitmap.Width, LogoHeight = bitmap.Height };
                        for (int y = 0; y < bitmap.Height; y++)
                        {
                            var row = new byte[(bitmap.Width + 7) / 8];
                            for (int x = 0; x < bitmap.Width; x++)
                            {
                                SKColor c = bitmap.GetPixel(x, y);
                                if (c.Alpha >= 128 && c.Red * 299 + c.Green * 587 + c.Blue * 114 < 128000)
                                {
                                    row[x / 8] |= (byte)(0x80 >> (x % 8));
                                }
                            }
                            model.LogoBytes.AddRange(row);
                        }
                    }
                }
                OnImageConverted?.Invoke(this, new ImageConvertedEventArgs { ImgLogoModel = model });
            });
        }

        /// <summary>
        /// Asks the gallery for a picture; keeps the picked file's path for the upload and returns
        /// its stream, or null when the user cancels.
        /// </summary>
        public async Task<Stream> PickPictureStreamAsync()
        {
            var intent = new Intent(Intent.ActionPick);
            intent.SetType("image/*");
            var activity = MainActivity.Instance;
            activity.PickImageTaskCompletionSource = new TaskCompletionSource<string>();
            activity.StartActivityForResult(intent, MainActivity.PICK_IMAGE_ID);
            string path = await activity.PickImageTaskCompletionSource.Task;
            if (path == null)
            {
                return null;
            }
            Tool.AppDataStorage.Set(SmartLinkConstants.IMAGE_PATH_KEY, path);
            return File.OpenRead(path);
        }

        #endregion
    }
}
