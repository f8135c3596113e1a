using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;

namespace FleetManagerApp.Droid
{
    /// <summary>
    /// The activity Android starts: it starts the Xamarin.Forms app.
    /// </summary>
    [Activity(Label = "FleetManagerApp", MainLauncher = true)]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        public const int PICK_IMAGE_ID = 1000;

        /// <summary>
        /// The running activity, which the dependency services start activities from.
        /// </summary>
        public static MainActivity Instance { get; private set; }

        /// <summary>
        /// Completed with the picked picture's path, or null, when the gallery returns.
        /// </summary>
        public TaskCompletionSource<string> PickImageTaskCompletionSource { get; set; }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Instance = this;

            Xamarin.Forms.Forms.Init(this, bundle);
            LoadApplication(new App());
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent intent)
        {
            base.OnActivityResult(requestCode, resultCode, intent);
            if (requestCode == PICK_IMAGE_ID)
            {
                PickImageTaskCompletionSource?.TrySetResult(resultCode == Result.Ok && intent != null ? intent.Data.Path : null);
            }
        }
    }
}
