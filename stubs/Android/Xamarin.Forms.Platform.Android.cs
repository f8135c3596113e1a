// Stand-in for Xamarin.Forms' Android platform: Forms.Init, FormsAppCompatActivity and what a
// renderer would do (enable the pages shown, print them, show alerts).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        private static readonly PropertyInfo _isPlatformEnabled = typeof(VisualElement).GetProperty("IsPlatformEnabled", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

        private static Page _front;

        private static Page _mainPage;

        private static bool _initialized;

        /// <summary>
        /// The activity and bundle go unused here, while Xamarin.Forms' own Init takes its Android
        /// context from the activity.
        /// </summary>
        public static void Init(Android.Content.Context activity, Bundle bundle)
        {
            Device.PlatformServices = new AndroidPlatformServices();
            Device.Info = new AndroidDeviceInfo();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            _front = null;
            _mainPage = null;
            AndroidHost.FrontPage = null;
            if (_initialized)
            {
                return;
            }
            _initialized = true;
            // Every alert is only printed and answered true at once, where Xamarin.Forms on
            // Android shows a dialog and gives the result of the button pressed.
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Forms), Page.AlertSignalName, (page, args) =>
            {
                AndroidHost.Print("ALERT: " + args.Message);
                args.SetResult(true);
            });
            Looper.Idle += ShowPages;
        }

        /// <summary>
        /// As a renderer would: enables each page of the app, and prints the page that comes to
        /// the front, which appears as the last one disappears. A new main page gets a new
        /// platform, without the modal pages of the last.
        /// </summary>
        private static void ShowPages()
        {
            var app = Application.Current;
            if (app == null || app.MainPage == null)
            {
                return;
            }
            if (app.MainPage != _mainPage)
            {
                while (_mainPage != null && app.MainPage.Navigation.ModalStack.Count > 0)
                {
                    app.MainPage.Navigation.PopModalAsync(false);
                }
                _mainPage = app.MainPage;
            }
            var pages = new List<Page>();
            Collect(app.MainPage, pages);
            foreach (var modal in app.MainPage.Navigation.ModalStack)
            {
                Collect(modal, pages);
            }
            foreach (var page in pages)
            {
                if (!page.IsPlatformEnabled())
                {
                    _isPlatformEnabled.SetValue(page, true);
                }
            }
            var front = FrontPage(app.MainPage);
            if (front != null && front != _front)
            {
                _front?.SendDisappearing();
                front.SendAppearing();
                _front = front;
                AndroidHost.FrontPage = front;
                AndroidHost.Print("PAGE: " + front.GetType().Name + " " + front.Title);
            }
        }

        /// <summary>
        /// The page in front: the last modal page, else the main page, down through the detail
        /// of a master-detail page and the current page of a navigation page.
        /// </summary>
        internal static Page FrontPage(Page mainPage)
        {
            var front = mainPage.Navigation.ModalStack.LastOrDefault() ?? mainPage;
            while (true)
            {
                if (front is MasterDetailPage)
                {
                    front = ((MasterDetailPage)front).Detail;
                }
                else if (front is NavigationPage)
                {
                    front = ((NavigationPage)front).CurrentPage;
                }
                else
                {
                    return front;
                }
            }
        }

        private static bool IsPlatformEnabled(this VisualElement element)
        {
            return (bool)_isPlatformEnabled.GetValue(element);
        }

        private static void Collect(Page page, List<Page> pages)
        {
            if (page == null)
            {
                return;
            }
            pages.Add(page);
            if (page is MasterDetailPage)
            {
                Collect(((MasterDetailPage)page).Master, pages);
                Collect(((MasterDetailPage)page).Detail, pages);
            }
            else if (page is NavigationPage)
            {
                foreach (var child in ((NavigationPage)page).Navigation.NavigationStack)
                {
                    Collect(child, pages);
                }
            }
        }

        private class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources()
            {
                // An empty dictionary, so the system styles that Xamarin.Forms on Android supplies
                // through this provider are absent here.
                return new ResourceDictionary();
            }
        }

        private class AndroidDeviceInfo : DeviceInfo
        {
            /// <summary>
            /// Fixed sizes and scale, where Xamarin.Forms reads them from the device's display.
            /// </summary>
            public override Size PixelScreenSize { get { return new Size(1080, 1920); } }
            public override Size ScaledScreenSize { get { return new Size(360, 640); } }
            public override double ScalingFactor { get { return 3; } }
        }

        private class AndroidTicker : Ticker
        {
            private Timer _timer;

            protected override void EnableTimer()
            {
                _timer = new Timer(_ => Device.BeginInvokeOnMainThread(() => SendSignals()), null, 16, 16);
            }

            protected override void DisableTimer()
            {
                _timer?.Dispose();
                _timer = null;
            }
        }

        private class AndroidPlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired
            {
                get
                {
                    return Looper.MainLooper.Thread != Thread.CurrentThread;
                }
            }

            public OSAppTheme RequestedTheme
            {
                get
                {
                    // Always Light, where Xamarin.Forms follows the system's night mode.
                    return OSAppTheme.Light;
                }
            }

            public string RuntimePlatform
            {
                get
                {
                    return Device.Android;
                }
            }

            public void BeginInvokeOnMainThread(Action action)
            {
                new Handler(Looper.MainLooper).Post(action);
            }

            public Ticker CreateTicker()
            {
                return new AndroidTicker();
            }

            public Assembly[] GetAssemblies()
            {
                return AppDomain.CurrentDomain.GetAssemblies();
            }

            public string GetHash(string input)
            {
                return GetMD5Hash(input);
            }

            public string GetMD5Hash(string input)
            {
                return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
            }

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 14;
                    case NamedSize.Medium: return 17;
                    case NamedSize.Large: return 22;
                    default: return 14;
                }
            }

            public Color GetNamedColor(string name)
            {
                return Color.Default;
            }

            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
            {
                // Completes with a null stream instead of downloading the URI as Xamarin.Forms
                // does.
                return Task.FromResult<Stream>(null);
            }

            public IIsolatedStorageFile GetUserStoreForApplication()
            {
                // Throws, where Xamarin.Forms gives the application's isolated storage.
                throw new NotSupportedException();
            }

            public void OpenUriAction(Uri uri)
            {
                // Only printed, where Xamarin.Forms starts an activity to view the URI.
                AndroidHost.Print("OPEN " + uri);
            }

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => BeginInvokeOnMainThread(() =>
                {
                    if (!callback())
                    {
                        timer.Dispose();
                    }
                }), null, interval, interval);
            }

            public void QuitApplication()
            {
                Looper.MainLooper.Quit();
            }

            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
            {
                // The same 100 by 40 for any view and constraints, where Xamarin.Forms measures
                // the native control.
                return new SizeRequest(new Size(100, 40));
            }
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        /// <summary>
        /// Makes the app the running application and starts it.
        /// </summary>
        protected void LoadApplication(Application application)
        {
            Application.Current = application;
            application.SendStart();
        }
    }
}
