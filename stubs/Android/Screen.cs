// Stand-in for the phone's screen and touch (not Android's API): the launcher hands each line
// typed on standard input to the main looper, and this class acts on the page in front as a
// finger would, or prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Android
{
    public static class Screen
    {
        private const string COMMANDS = "commands: show, tap <target>, type <x:Name> [text], pick <x:Name> <item>, menu, back, resume";

        private static readonly FieldInfo _names = typeof(NameScope).GetField("_names", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// What the screen shows of one view, a span or a list row, and what a tap on it reaches.
        /// </summary>
        private sealed class Shown
        {
            public Element Element;
            public string Name;
            public string Text;
            public ListView List;
            public int Row;
        }

        /// <summary>
        /// Acts on one typed line: show, tap, type, pick, menu, back or resume.
        /// </summary>
        public static void Touch(string line)
        {
            var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return;
            }
            string rest = words.Length > 1 ? words[1] : "";
            var app = Application.Current;
            switch (words[0])
            {
                case "show":
                    Show();
                    return;
                case "tap":
                    Tap(rest);
                    return;
                case "type":
                    var typed = rest.Split(' ', 2);
                    Act<Entry>(typed[0], entry =>
                    {
                        string text = typed.Length > 1 ? typed[1] : "";
                        // A real keyboard changes the text one key at a time and can raise
                        // Completed, but here the whole text is set in one step, so TextChanged
                        // fires once and Completed never does.
                        entry.Text = text.Length > entry.MaxLength ? text.Substring(0, entry.MaxLength) : text;
                    });
                    return;
                case "pick":
                    var picked = rest.Split(' ', 2);
                    // The selection is set directly without opening the picker's dialog that a
                    // finger would see on a phone.
                    Act<Picker>(picked[0], picker =>
                    {
                        int index = picker.Items.IndexOf(picked.Length > 1 ? picked[1] : "");
                        if (index < 0)
                        {
                            AndroidHost.Print("no such item; " + picked[0] + " has: " + string.Join(", ", picker.Items));
                            return;
                        }
                        picker.SelectedIndex = index;
                    });
                    return;
                case "menu":
                    var master = app.MainPage as MasterDetailPage;
                    if (master == null || app.MainPage.Navigation.ModalStack.Count > 0)
                    {
                        AndroidHost.Print("no side menu on this page");
                        return;
                    }
                    master.IsPresented = true;
                    return;
                case "back":
                    // An open side menu closes, as its renderer does; else Android hands the back
                    // button to Xamarin.Forms, and unhandled, the activity finishes.
                    if (Front() != Forms.FrontPage(app.MainPage))
                    {
                        ((MasterDetailPage)app.MainPage).IsPresented = false;
                        return;
                    }
                    var page = app.MainPage.Navigation.ModalStack.LastOrDefault() ?? app.MainPage;
                    if (!page.SendBackButtonPressed())
                    {
                        Looper.MainLooper.Quit();
                    }
                    return;
                case "resume":
                    // On a phone the app sleeps while it is in the background and resumes later;
                    // here both events are sent one right after the other, with no time between.
                    app.SendSleep();
                    app.SendResume();
                    return;
                default:
                    AndroidHost.Print("unknown command: " + words[0] + "; " + COMMANDS);
                    return;
            }
        }

        /// <summary>
        /// The page in front, or the side menu while it is open.
        /// </summary>
        private static Page Front()
        {
            var app = Application.Current;
            var master = app.MainPage as MasterDetailPage;
            if (master != null && master.IsPresented && app.MainPage.Navigation.ModalStack.Count == 0)
            {
                return master.Master;
            }
            return Forms.FrontPage(app.MainPage);
        }

        private static void Show()
        {
            var page = Front();
            AndroidHost.Print(page.GetType().Name + " " + page.Title);
            foreach (var shown in Collect(page))
            {
                if (shown.Element is Span || (shown.List != null && shown.Element != shown.List))
                {
                    continue;
                }
                if (shown.Row >= 0)
                {
                    AndroidHost.Print("  " + (shown.Row + 1) + ". " + shown.Text);
                    continue;
                }
                var view = (VisualElement)shown.Element;
                AndroidHost.Print(view.GetType().Name + (shown.Name == null ? "" : " " + shown.Name) + (string.IsNullOrEmpty(shown.Text) ? "" : ": " + shown.Text) + (view.IsEnabled ? "" : " (disabled)"));
            }
        }

        private static void Tap(string target)
        {
            var shown = Collect(Front()).FirstOrDefault(s => target.Length > 0 && (s.Name == target || s.Text == target));
            if (shown == null)
            {
                AndroidHost.Print("not on the screen: " + target);
                return;
            }
            var view = shown.Element as VisualElement;
            // A real tap on a disabled view does nothing, but here it prints "disabled:". An
            // enabled Button gets only SendClicked, while a finger on a phone also raises Pressed
            // and Released.
            if (view != null && !view.IsEnabled)
            {
                AndroidHost.Print("disabled: " + target);
            }
            else if (view is Button)
            {
                ((Button)view).SendClicked();
            }
            else if (shown.List != null)
            {
                // The row is tapped by index with no cell passed, whereas a finger's tap on a
                // phone reaches the row through its rendered cell.
                shown.List.NotifyRowTapped(shown.Row, null);
            }
            else if (view is Switch)
            {
                ((Switch)view).IsToggled = !((Switch)view).IsToggled;
            }
            else
            {
                // A tap on a span without recognizers of its own reaches its label.
                var span = shown.Element as Span;
                var tapped = span != null ? (View)span.Parent.Parent : (View)view;
                var recognizers = span != null && span.GestureRecognizers.Count > 0 ? span.GestureRecognizers : tapped.GestureRecognizers;
                foreach (var recognizer in recognizers.OfType<TapGestureRecognizer>().ToList())
                {
                    recognizer.SendTapped(tapped);
                }
            }
        }

        /// <summary>
        /// Runs the action on the view of the x:Name on the screen.
        /// </summary>
        private static void Act<T>(string name, Action<T> action) where T : VisualElement
        {
            var view = Collect(Front()).Where(s => s.Name == name).Select(s => s.Element).OfType<T>().FirstOrDefault();
            if (view == null)
            {
                AndroidHost.Print("not on the screen: " + typeof(T).Name + " " + name);
                return;
            }
            if (!view.IsEnabled)
            {
                AndroidHost.Print("disabled: " + name);
                return;
            }
            action(view);
        }

        /// <summary>
        /// The visible views of the page's tree in order, with their x:Names and what they show;
        /// a list view is followed by its rows.
        /// </summary>
        private static List<Shown> Collect(Page page)
        {
            var names = new Dictionary<Element, string>();
            var all = new List<Shown>();
            Walk(page, names, all, null, -1);
            return all;
        }

        private static void Walk(Element element, Dictionary<Element, string> names, List<Shown> all, ListView list, int row)
        {
            var scope = NameScope.GetNameScope(element) as NameScope;
            if (scope != null)
            {
                foreach (var pair in (Dictionary<string, object>)_names.GetValue(scope))
                {
                    names[(Element)pair.Value] = pair.Key;
                }
            }
            var view = element as VisualElement;
            if (view != null && !view.IsVisible)
            {
                return;
            }
            if (view is View && !(view is Layout) && !(view is ListView))
            {
                all.Add(new Shown { Element = element, Name = names.GetValueOrDefault(element), Text = OneLine(Text(view)), List = list, Row = row });
                var label = view as Label;
                if (label != null && label.FormattedText != null)
                {
                    all.AddRange(label.FormattedText.Spans.Select(s => new Shown { Element = s, Name = names.GetValueOrDefault(s), Text = OneLine(s.Text) }));
                }
            }
            var listView = element as ListView;
            if (listView != null)
            {
                all.Add(new Shown { Element = listView, Name = names.GetValueOrDefault(listView), Row = -1 });
                for (int i = 0; i < listView.TemplatedItems.Count; i++)
                {
                    int first = all.Count;
                    Walk(listView.TemplatedItems[i], names, all, listView, i);
                    var parts = all.Skip(first).Where(s => !string.IsNullOrEmpty(s.Text)).Select(s => s.Text);
                    all.Add(new Shown { Element = listView, Text = string.Join(" | ", parts), List = listView, Row = i });
                }
                return;
            }
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                Walk(child, names, all, list, row);
            }
        }

        /// <summary>
        /// The text with its line breaks as spaces, so that a view takes one line.
        /// </summary>
        private static string OneLine(string text)
        {
            return text == null ? null : Regex.Replace(text, @"\s*\n\s*", " ");
        }

        /// <summary>
        /// What a user sees of the view.
        /// </summary>
        private static string Text(VisualElement view)
        {
            if (view is Label)
            {
                var label = (Label)view;
                return label.FormattedText != null ? string.Concat(label.FormattedText.Spans.Select(s => s.Text)) : label.Text;
            }
            if (view is Button)
            {
                return ((Button)view).Text;
            }
            if (view is Entry)
            {
                var entry = (Entry)view;
                return entry.IsPassword ? new string('*', (entry.Text ?? "").Length) : entry.Text;
            }
            if (view is Switch)
            {
                return ((Switch)view).IsToggled ? "on" : "off";
            }
            if (view is Picker)
            {
                var picker = (Picker)view;
                return picker.SelectedIndex >= 0 ? picker.Items[picker.SelectedIndex] : "";
            }
            if (view is Image)
            {
                return (((Image)view).Source as FileImageSource)?.File;
            }
            return null;
        }
    }
}
