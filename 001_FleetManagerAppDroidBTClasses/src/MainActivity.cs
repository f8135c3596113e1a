using Android.App;
using Android.OS;

namespace FleetManagerApp.Droid
{
    /// <summary>
    /// The activity Android starts: it starts the Xamarin.Forms app.
    /// </summary>
    [Activity(Label = "FleetManagerApp", MainLauncher = true)]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            Xamarin.Forms.Forms.Init(this, bundle);
            LoadApplication(new App());
        }
    }
}
