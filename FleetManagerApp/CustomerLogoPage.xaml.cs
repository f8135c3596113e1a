/*
 * Lets the user view, replace and print the customer logo stored on a device reached through
 * SmartLink commands placed on QueueManager. Reading starts in the constructor: the logo height is
 * read first, then the logo data in blocks of five lines, each request sent from the previous
 * reply's callback, and finally the collected bytes are turned into an image. Uploading runs the
 * other way: the image at the stored path is converted off the UI thread, DeviceTool raises
 * OnImageConverted, and ProcessingLogo checks the size, writes the height and then writes logo
 * data until it reports finished. Loading marshals button and label state to the main thread, so
 * queue callbacks can call it.
 */
using System;
using System.Threading.Tasks;
using FleetManagerApp.DTCOSmartLinkLib;
using FleetManagerApp.DTCOSmartLinkLib.Commands;
using FleetManagerApp.DTCOSmartLinkLib.DataType;
using FleetManagerApp.EventsArgs;
using FleetManagerApp.Localization;
using FleetManagerApp.Tool;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
namespace FleetManagerApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerLogoPage : ContentPage
    {
        /// <summary>
        /// Logo height in lines, taken from the device's height reply; it is the upper bound for
        /// the block reads.
        /// </summary>
        ILogger _log;
        byte _sessionToken;
        /// <summary>
        /// Start line of the next block to read; it begins at zero and grows by five per request.
        /// </summary>
        int _numbersOfLine;
        /// <summary>
        /// Logo bytes from the read replies, appended in the order they arrive and converted only
        /// after the last block.
        /// </summary>
        int _currentNumberOfLine;
        /// <summary>
        /// Upload state, shared by ProcessingLogo, UploadLogo and UploadOperationCallback; it is
        /// reset at the start of each upload.
        /// </summary>
        List<byte> _customerLogoBytes;
        CustomerLogoDataType logoDataType;
        public CustomerLogoPage()
        {
            InitializeComponent();
            InitLocalization();
            _log = LoggerSingleton.LoggerInstance;
            _sessionToken = (byte)AppDataStorage.Get(SmartLinkConstants.SESSION_TOKEN);
            _customerLogoBytes = new List<byte>();
            logoDataType = new CustomerLogoDataType();
            btnCancel.Clicked += async (sender, e) => {
                await Navigation.PopAsync();
            };
            btnUploadLogo.Clicked += BtnUpload_Clicked;
            btnSelectLogo.Clicked += BtnSelectLogo_Clicked;
            btnPrint.Clicked += BtnPrint_Clicked;
            lblLoading.Text = "";
            // Both buttons stay off until the first read ends, because Loading(false) re-enables
            // them on success and on failure.
            btnUploadLogo.IsEnabled = false;
            // Starts the read chain that fills the image; its replies arrive in
            // ReadOperationCallback.
            btnSelectLogo.IsEnabled = false;
            ReadDataHeight();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The upload continues in ProcessingLogo when DeviceTool raises OnImageConverted, for
            // this page only while it is shown.
            DeviceTool.Instance.OnImageConverted += ProcessingLogo;
        }

        protected override void OnDisappearing()
        {
            DeviceTool.Instance.OnImageConverted -= ProcessingLogo;
            base.OnDisappearing();
        }

        void InitLocalization()
        {
            Title = AppResource.CustomerLogo;
            lblLoading.Text = AppResource.lblLoading;
            btnSelectLogo.Text = AppResource.btnSelectLogo;
            btnPrint.Text = AppResource.btnPrint;
            lblCustomerLogoHint.Text = AppResource.lblCustomerLogoHint;
            btnCancel.Text = AppResource.btnCancel;
            btnUploadLogo.Text = AppResource.btnUploadLogo;
        }
        /// <summary>
        /// Sends a height request with no height set; the reply becomes _numbersOfLine in
        /// ReadOperationCallback.
        /// </summary>
        void ReadDataHeight()
        {
            Loading(true);
            try
            {
                var dataType = new CustomerLogoHeightDataType();
                var cmd = new SmartLinkCmdCustomerLogo(_sessionToken);
                cmd.SetWriteData(dataType);
                QueueManager.Instance.Add(cmd, ReadOperationCallback, true);
            }
            catch (Exception e)
            {
                _log.Error("READ Customer Logo ERROR: " + e.Message);
            }
        }

        /// <summary>
        /// Requests the next block of up to five lines and clamps the end to the logo height, so
        /// the last block may be shorter. With height 12 the requests cover 0 to 5, 5 to 10 and 10
        /// to 12, and the counter ends at 15.
        /// </summary>
        void ReadLogoData()
        {
            try
            {
                var dataType = new CustomerLogoDataType();
                dataType.StartBlockId = _currentNumberOfLine;
                _currentNumberOfLine += 5;
                dataType.EndBlockId = _currentNumberOfLine > _numbersOfLine ? _numbersOfLine : _currentNumberOfLine;
                var cmd = new SmartLinkCmdCustomerLogo(_sessionToken, dataType);
                QueueManager.Instance.Add(cmd, ReadOperationCallback, true);
            }
            catch (Exception e)
            {
                _log.Error("READ CUSTOMER LOGO DATA ERROR: " + e.Message);
            }
        }

        /// <summary>
        /// Shared callback for the height read and every block read, so it also drives the loop. An
        /// error reply stops the chain and shows the device message.
        /// </summary>
        void ReadOperationCallback(SmartLinkOperationResult operationResult)
        {
            if (!operationResult.IsOk || operationResult.IsNegativeResponse)
            {
                Loading(false);
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlert("", operationResult.Message, "Ok");
                });
                return;
            }
            var response = operationResult.Cmd.ParseCommandResponse(operationResult);
            // The reply type shows which request this was: a height reply sets the bound and a
            // data reply adds bytes.
            if (response is CustomerLogoHeightDataType)
            {
                _numbersOfLine = ((CustomerLogoHeightDataType)response).LogoHeight;
            }
            else if (response is CustomerLogoDataType)
            {
                _customerLogoBytes.AddRange(((CustomerLogoDataType)response).LogoBytes);
            }
            // After the height reply the counter is still zero, so the first block is requested
            // here. A height of zero skips straight to conversion with no bytes.
            if (_currentNumberOfLine < _numbersOfLine)
            {
                ReadLogoData();
            }
            else
            {
                try
                {
                    // The height is passed along so DeviceTool can lay the flat byte list out as
                    // rows.
                    var stream = DeviceTool.Instance.ConvertBytesToImageStream(_customerLogoBytes.ToArray(), _numbersOfLine);
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        Loading(false);
                        imgSpot.Source = ImageSource.FromStream(() => { return stream; });
                    });

                }
                catch (Exception e)
                {
                    _log.Error("Convering To Image ERROR: " + e.Message);
                    Loading(false);
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DisplayAlert("", e.Message, "Ok");
                    });
                }
            }
        }
        /// <summary>
        /// Shows the picked picture only as a preview; the button is disabled while the picker is
        /// open and enabled again even if picking throws.
        /// </summary>
        async void BtnSelectLogo_Clicked(object sender, EventArgs e)
        {
            btnSelectLogo.IsEnabled = false;
            try
            {
                Stream stream;
                stream = await DeviceTool.Instance.PickPictureStreamAsync();
                if (stream != null)
                    imgSpot.Source = ImageSource.FromStream(() => { return stream; });

            }
            catch (Exception ex)
            {
                _log.Error("PicturePicker ERROR: " + ex.Message);
            }
            btnSelectLogo.IsEnabled = true;
        }
        /// <summary>
        /// Clears logoDataType before a new upload and starts converting the image at the stored
        /// path on a worker task. The upload continues only when OnImageConverted reaches
        /// ProcessingLogo; with no stored path the user is told the image is missing.
        /// </summary>
        async void BtnUpload_Clicked(object sender, EventArgs e)
        {
            Loading(true);
            logoDataType.Reset();
            var path = AppDataStorage.Get(SmartLinkConstants.IMAGE_PATH_KEY);
            if (path != null)
                Task.Run(() =>
                {
                    return DeviceTool.Instance.ImageToBytes(path.ToString());
                });
            else
            {
                Loading(false);
                await DisplayAlert("", AppResource.msgImageNotFound, "Ok");
            }
        }
        /// <summary>
        /// A null model and a model larger than CUSTOMER_LOGO_WIDTH or CUSTOMER_LOGO_HEIGHT both
        /// end the upload with the same too-large message. A valid model fills logoDataType before
        /// the height is written.
        /// </summary>
        void ProcessingLogo(object sender, ImageConvertedEventArgs e)
        {
            var imgLogoModel = e.ImgLogoModel;
            if (imgLogoModel == null)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await DisplayAlert("", AppResource.msgImageIsToLarge, "Ok");
                });
                Loading(false);
                return;
            }
            _log.Info(string.Format("width: {0}; height: {1}", imgLogoModel.LogoWidth, imgLogoModel.LogoHeight));
            if (imgLogoModel.LogoWidth > SmartLinkConstants.CUSTOMER_LOGO_WIDTH || imgLogoModel.LogoHeight > SmartLinkConstants.CUSTOMER_LOGO_HEIGHT)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await DisplayAlert("", AppResource.msgImageIsToLarge, "Ok");
                });
                Loading(false);
                return;
            }
            logoDataType.LogoWidth = imgLogoModel.LogoWidth;
            logoDataType.LogoBytes.AddRange(imgLogoModel.LogoBytes);
            UploadDataHeight(imgLogoModel.LogoHeight);

        }
        /// <summary>
        /// Writes the new logo height; only a successful reply lets UploadHeightOperationCallback
        /// start the data writes.
        /// </summary>
        void UploadDataHeight(int height)
        {
            var dataType = new CustomerLogoHeightDataType();
            dataType.LogoHeight = height;
            var cmd = new SmartLinkCmdCustomerLogo(_sessionToken);
            cmd.SetWriteData(dataType);
            QueueManager.Instance.Add(cmd, UploadHeightOperationCallback, false);
        }
        void UploadHeightOperationCallback(SmartLinkOperationResult operationResult)
        {
            if (operationResult.IsOk && !operationResult.IsNegativeResponse)
            {
                UploadLogo();
            }
            else
            {
                Loading(false);
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlert("", operationResult.Message, "Ok");
                });
            }
        }
        /// <summary>
        /// Sends the same logoDataType object on each call; UploadOperationCallback calls this
        /// again after every successful write.
        /// </summary>
        void UploadLogo()
        {
            try
            {
                var cmd = new SmartLinkCmdCustomerLogo(_sessionToken);
                cmd.SetWriteData(logoDataType);
                QueueManager.Instance.Add(cmd, UploadOperationCallback, false);
            }
            catch (Exception e)
            {
                _log.Error("UPLOAD LOG ERROR: " + e.Message);
            }
        }

        /// <summary>
        /// Keeps writing while logoDataType.IsFinished is false and clears the loading state once
        /// it is true. Any failed or negative reply stops the loop and shows the device message.
        /// </summary>
        void UploadOperationCallback(SmartLinkOperationResult operationResult)
        {
            if (operationResult.IsOk && !operationResult.IsNegativeResponse)
            {
                if (!logoDataType.IsFinished)
                    UploadLogo();
                else
                    Loading(false);
            }
            else
            {
                Loading(false);
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlert("", operationResult.Message, "Ok");
                });
            }
        }

        /// <summary>
        /// All three action buttons are turned off together while work runs, and the label shows
        /// the loading text.
        /// </summary>
        void Loading(bool isOn)
        {
            Device.BeginInvokeOnMainThread(() => {
                btnSelectLogo.IsEnabled = !isOn;
                btnUploadLogo.IsEnabled = !isOn;
                btnPrint.IsEnabled = !isOn;
                lblLoading.Text = isOn ? AppResource.lblLoading : "";
            });
        }

        /// <summary>
        /// Sends the print command only when the stored workshop-card flag is a boolean true, and
        /// adds no callback for its result. Otherwise, and if building or queueing the command
        /// throws, the print hint is shown.
        /// </summary>
        async void BtnPrint_Clicked(object sender, EventArgs e)
        {
            var saveObj = AppDataStorage.Get(SmartLinkConstants.IS_WORKSHOP_CARD);
            if (saveObj is bool && (bool)saveObj)
            {
                try
                {
                    var cmd = new FleetManagerApp.DTCOSmartLinkLib.Commands.SmartLinkCmdPrintLogo(_sessionToken, new byte[] { 49, 01, 01, 82, 00, 10, 00, 00, 00, 00, 00, 00 });
                    QueueManager.Instance.Add(cmd, null, true);
                }
                catch (Exception ex)
                {
                    _log.Error("Print Customer Logo ERROR: " + ex.Message);
                    await DisplayAlert("", AppResource.PrintHint, "Ok");
                }
                return;
            }
            await DisplayAlert("", AppResource.PrintHint, "Ok");
        }
    }
}
