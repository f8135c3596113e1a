/*
 * Runs the app in-process for tests. The constructor resets static state left by an earlier start,
 * then starts a thread that prepares a looper, creates MainActivity and loops. Tests touch the UI
 * only through Run, which posts work to the main looper and blocks until it finishes or ten
 * seconds pass. The WaitFor helpers poll through Run every 50 ms. Printed output is read from
 * AndroidHost.Lines past the count taken at start. Dispose stops the app's worker threads, quits
 * the looper and clears the link state, so the next harness begins like a fresh start.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android;
using Android.OS;
using FleetManagerApp.Droid;
using FleetManagerApp.Models;
using FleetManagerApp.Tool;
using Xamarin.Forms;

namespace FleetManagerApp.Tests
{
    /// <summary>
    /// Starts the app as the launcher does (MainActivity on the main looper, HOME in a new
    /// temporary folder) and drives it through the main looper.
    /// </summary>
    public sealed class AppHarness : IDisposable
    {
        /// <summary>
        /// The thread that owns the looper the app runs on; Exited and Run both compare against it.
        /// </summary>
        private readonly Thread _thread;
        /// <summary>
        /// Count of host lines printed before this start. Lines skips them, so a harness sees only
        /// its own output even though AndroidHost.Lines keeps growing across starts.
        /// </summary>
        private readonly int _firstLine;

        public string Home { get; private set; }

        public AppHarness(string home = null)
        {
            // A caller may pass the HOME of an earlier harness to start again on the same files;
            // otherwise each start gets an empty temporary folder.
            Home = home ?? Directory.CreateTempSubdirectory("fleet").FullName;
            Environment.SetEnvironmentVariable("HOME", Home);
            // Each start is a new process on a phone: forget the database of the last one.
            typeof(App).GetField("database", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            // Stored values that would otherwise carry over between starts in one test process,
            // such as a session token or the PIN of the last adapter, are removed so the app
            // behaves as on a first start.
            foreach (var key in new[] { "SessionToken", "SmartLink_Name", "SmartLink_PIN", "Curr_Tachograph_Card_is_workshop", "CutomerLogoKey" })
            {
                AppDataStorage.Remove(key);
            }
            // Commands queued by an earlier start would otherwise be sent by this one, so the
            // private queue is drained by taking items until none are left.
            var items = (BlockingCollection<CmdQueueItemModel>)typeof(QueueManager).GetField("_items", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(QueueManager.Instance);
            CmdQueueItemModel item;
            while (items.TryTake(out item))
            {
            }
            _firstLine = AndroidHost.Lines.Length;
            // Set once the looper is prepared, so the constructor returns only when the thread can
            // take posted work; anything posted before OnCreate returns waits in the queue until
            // Loop starts.
            var started = new ManualResetEventSlim();
            _thread = new Thread(() =>
            {
                Looper.Prepare();
                started.Set();
                try
                {
                    new MainActivity().OnCreate(null);
                    Looper.Loop();
                }
                catch (Exception ex)
                {
                    // The failure is printed so it shows in the test output, then rethrown, which
                    // ends the thread and makes Exited true.
                    Console.Error.WriteLine(ex);
                    throw;
                }
            });
            _thread.Start();
            started.Wait();
        }

        /// <summary>
        /// Lines printed since this start.
        /// </summary>
        public string[] Lines
        {
            get
            {
                return AndroidHost.Lines.Skip(_firstLine).ToArray();
            }
        }

        public bool Exited
        {
            get
            {
                return !_thread.IsAlive;
            }
        }

        public Page Front
        {
            get
            {
                return AndroidHost.FrontPage as Page;
            }
        }

        /// <summary>
        /// Runs the function on the main looper and returns its result.
        /// </summary>
        public T Run<T>(Func<T> func)
        {
            // Code already on the looper thread runs the function directly: posting and then
            // waiting would block the only thread that can run the post.
            if (Thread.CurrentThread == _thread)
            {
                return func();
            }
            T result = default(T);
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                // The result and any exception are captured inside the posted callback and handed
                // back once done is set. An exception is rethrown on the calling thread, so an
                // assertion inside func fails the test.
                new Handler(Looper.MainLooper).Post(() =>
                {
                    try
                    {
                        result = func();
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    done.Set();
                });
                // Ten seconds without the post running means the looper is held by other work or
                // has stopped.
                if (!done.Wait(10000))
                {
                    throw new TimeoutException("main looper busy");
                }
            }
            if (error != null)
            {
                throw error;
            }
            return result;
        }

        public void Run(Action action)
        {
            Run(() =>
            {
                action();
                return true;
            });
        }

        /// <summary>
        /// Waits until the condition, checked on the main looper, holds.
        /// </summary>
        public void WaitFor(Func<bool> condition, string what, int seconds = 15, bool onMainLooper = true)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            // The loop also ends once the app thread has ended, so waiting on an exited app
            // returns at once without a timeout. Conditions that block, or that read state not
            // tied to the UI, pass onMainLooper false and run on the test thread.
            while (!Exited && !(onMainLooper ? Run(condition) : condition()))
            {
                if (DateTime.UtcNow > end)
                {
                    // The message includes every line printed since this start, so a timeout shows
                    // the alerts and pages that came instead.
                    throw new TimeoutException("waited for " + what + "; printed:\n" + string.Join("\n", Lines));
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Waits for the page of the type to come to the front and returns it.
        /// </summary>
        public T WaitForPage<T>(int seconds = 15) where T : Page
        {
            WaitFor(() => Front is T, typeof(T).Name, seconds);
            return (T)Front;
        }

        public void WaitForLine(string line, int seconds = 15)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            // Whole lines are compared, so the text must match a printed line exactly; unlike
            // WaitFor, this does not stop early when the app has exited.
            while (!Lines.Contains(line))
            {
                if (DateTime.UtcNow > end)
                {
                    throw new TimeoutException("waited for " + line + "; printed:\n" + string.Join("\n", Lines));
                }
                Thread.Sleep(50);
            }
        }

        public void WaitForExit(int seconds = 15)
        {
            // Join waits for the looper thread itself to end, which happens once the looper is
            // quit or an exception leaves it.
            if (!_thread.Join(seconds * 1000))
            {
                throw new TimeoutException("the app did not close");
            }
        }

        /// <summary>
        /// Picks the side menu's item at the index, as a tap would.
        /// </summary>
        public void SelectMenu(int index)
        {
            Run(() =>
            {
                // MainPage is taken to be a MenuPage whose Master holds the side menu list;
                // setting SelectedItem raises the same selection handling a tap does.
                var list = ((MenuItemsPage)((MenuPage)Application.Current.MainPage).Master).MenuList;
                list.SelectedItem = ((System.Collections.Generic.List<MenuPageItem>)list.ItemsSource)[index];
            });
        }

        public string MenuTitle(int index)
        {
            return Run(() =>
            {
                var list = ((MenuItemsPage)((MenuPage)Application.Current.MainPage).Master).MenuList;
                return ((System.Collections.Generic.List<MenuPageItem>)list.ItemsSource)[index].Title;
            });
        }

        public static T Find<T>(Element page, string name) where T : Element
        {
            return page.FindByName<T>(name);
        }

        public void Tap(View view)
        {
            Run(() =>
            {
                // The recognizers are copied to a list first, so a tap handler that changes the
                // view's recognizers does not break the loop.
                foreach (var recognizer in view.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
                {
                    recognizer.SendTapped(view);
                }
            });
        }

        public void Dispose()
        {
            // Worker threads stop before the looper quits, so none posts to a looper that no
            // longer runs; the join then gives the app thread up to five seconds to end.
            CmdQueueThread.Instance.Stop();
            WatchDogThread.Instance.Stop();
            Looper.MainLooper.Quit();
            _thread.Join(5000);
            // The next start is a new process on a phone: no link, and no page that listens, is
            // left from this one.
            BTInterfaces.BTManager.Instance.Disconnect();
            // After Disconnect, the private connected flag is forced to false. The image callback
            // set by a page of this start is cleared so the next start does not call it.
            typeof(Droid.BTClasses.BTManagerAndroid).GetField("_isConnected", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(BTInterfaces.BTManager.Instance, false);
            typeof(Droid.DependencyServices.DeviceTool).GetField("OnImageConverted", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Tool.DeviceTool.Instance, null);
        }
    }
}
