using Xamarin.Forms;

namespace FleetManagerApp
{
	public partial class App : Xamarin.Forms.Application
	{
	}
}
