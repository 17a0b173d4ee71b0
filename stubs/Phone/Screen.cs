// Stand-in for the phone's screen and touch: shows the current page as text and takes typed taps.
// Commands: type NAME TEXT, date NAME yyyy-MM-dd, pick NAME ITEM, check NAME, tap TEXT, row N,
// tab TITLE, back, open PAGE (the launcher opening a page of the app by its class name).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using CheckBox = mRegistration.Controls.CheckBox;

namespace Phone
{
    public class Screen
    {
        readonly Application _app;
        readonly StringBuilder _out = new StringBuilder();
        Page _shown;
        Page _shownTab;

        public Screen(Application app)
        {
            _app = app;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) =>
            {
                if (Application.Current != _app) return;
                _out.AppendLine("ALERT " + alert.Title + ": " + alert.Message + " [" + alert.Cancel + "]");
                // Every alert is answered at once with false, as if its cancel button were
                // pressed, and is only written to the output. A phone shows a dialog and waits for
                // a tap.
                alert.SetResult(false);
            });
        }

        /// <summary>Runs one typed command and returns what the screen shows after it.</summary>
        public string Run(string command)
        {
            try
            {
                Sync();
                Do(command.Trim());
                Sync();
            }
            catch (Exception e)
            {
                _out.AppendLine("ERROR " + (e.InnerException ?? e).Message);
            }
            var text = _out + Render();
            _out.Clear();
            return text;
        }

        Page Top => _app.MainPage is NavigationPage nav ? nav.CurrentPage : _app.MainPage;

        /// <summary>What a platform does when the shown page or tab changes: appearing and disappearing.</summary>
        void Sync()
        {
            while (true)
            {
                while (HeadlessPlatform.MainThread.Count > 0) HeadlessPlatform.MainThread.Dequeue()();
                var top = Top;
                var tab = (top as TabbedPage)?.CurrentPage;
                if (top == _shown && tab == _shownTab) return;
                if (top == _shown)
                {
                    ((IPageController)_shownTab)?.SendDisappearing();
                    _shownTab = tab;
                    Enable(tab);
                    ((IPageController)tab)?.SendAppearing();
                    continue;
                }
                ((IPageController)_shown)?.SendDisappearing();
                _shown = top;
                _shownTab = tab;
                Enable(top);
                ((IPageController)top).SendAppearing();
            }
        }

        static void Enable(Page page)
        {
            if (page == null) return;
            // On a phone the platform sets IsPlatformEnabled when it makes a renderer for a page.
            // With no renderer here it is set by hand for the page and, for a TabbedPage, for each
            // child.
            page.IsPlatformEnabled = true;
            if (page is TabbedPage tabs) foreach (var child in tabs.Children) child.IsPlatformEnabled = true;
        }

        Page Content => _shownTab ?? _shown;

        Dictionary<Element, string> Names()
        {
            var names = new Dictionary<Element, string>();
            foreach (var page in new[] { _shown, _shownTab }.Where(p => p != null))
                foreach (var field in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (field.GetValue(page) is Element element && !names.ContainsKey(element)) names[element] = field.Name;
            return names;
        }

        static IEnumerable<Element> Descendants(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible) yield break;
            yield return element;
            if (element is CheckBox || element is ListView) yield break;
            foreach (var child in ((IElementController)element).LogicalChildren)
                foreach (var e in Descendants(child)) yield return e;
        }

        IEnumerable<Element> Visible => Descendants(Content);

        T Named<T>(string name) where T : Element
        {
            var names = Names();
            return Visible.OfType<T>().FirstOrDefault(e => names.TryGetValue(e, out var n) && n == name)
                ?? throw new InvalidOperationException("no " + typeof(T).Name + " named " + name);
        }

        void Do(string command)
        {
            if (command == "") return;
            var (verb, arg) = FirstWord(command);
            var (name, value) = FirstWord(arg);
            switch (verb)
            {
                case "type":
                    Named<Entry>(name).Text = value;
                    break;
                case "date":
                    Named<DatePicker>(name).Date = DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    break;
                case "pick":
                    var picker = Named<Picker>(name);
                    picker.SelectedIndex = Choices(picker).IndexOf(value);
                    break;
                case "check":
                    var box = Named<CheckBox>(name);
                    var target = AllDescendants(box).OfType<View>()
                        .First(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any());
                    target.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(target);
                    break;
                case "tap":
                    Tap(arg);
                    break;
                case "row":
                    var list = Visible.OfType<ListView>().First();
                    var item = ((IList)list.ItemsSource)[int.Parse(arg) - 1];
                    if (list.SelectedItem == item) list.SelectedItem = null;
                    list.SelectedItem = item;
                    break;
                case "tab":
                    var tabbed = (TabbedPage)Top;
                    tabbed.CurrentPage = tabbed.Children.First(c => c.Title == arg);
                    break;
                case "back":
                    // Back on the root page does nothing here, whereas Android's back key leaves
                    // the app.
                    if (_app.MainPage is NavigationPage nav && nav.StackDepth > 1) nav.PopAsync();
                    break;
                case "open":
                    var type = _app.GetType().Assembly.GetTypes().First(t => t.Name == arg && typeof(Page).IsAssignableFrom(t));
                    _app.MainPage.Navigation.PushAsync((Page)Activator.CreateInstance(type));
                    break;
                default:
                    throw new InvalidOperationException("unknown command " + verb);
            }
        }

        static (string, string) FirstWord(string text)
        {
            var parts = text.Split(' ', 2);
            return (parts[0], parts.Length > 1 ? parts[1] : "");
        }

        static List<string> Choices(Picker picker) =>
            picker.ItemsSource?.Cast<object>().Select(i => i.ToString()).ToList() ?? picker.Items.ToList();

        static IEnumerable<Element> AllDescendants(Element element) =>
            ((IElementController)element).LogicalChildren.SelectMany(c => new[] { c }.Concat(AllDescendants(c)));

        void Tap(string text)
        {
            var names = Names();
            bool Fits(Element e, string label) => label == text || (names.TryGetValue(e, out var n) && n == text);
            var toolbar = _shown.ToolbarItems.OrderBy(t => t.Order == ToolbarItemOrder.Secondary ? 0 : 1);
            var menuItem = toolbar.FirstOrDefault(t => Fits(t, t.Text));
            if (menuItem != null)
            {
                ((IMenuItemController)menuItem).Activate();
                return;
            }
            var button = Visible.OfType<Button>().FirstOrDefault(b => Fits(b, b.Text))
                ?? throw new InvalidOperationException("nothing to tap named " + text);
            ((IButtonController)button).SendClicked();
        }

        string Render()
        {
            var names = Names();
            string NameOf(Element e) => names.TryGetValue(e, out var n) ? n : "";
            var s = new StringBuilder();
            s.AppendLine("== " + _shown.GetType().Name + (string.IsNullOrEmpty(_shown.Title) ? "" : ": " + _shown.Title) + " ==");
            var items = _shown.ToolbarItems.Where(t => !string.IsNullOrEmpty(t.Text)).ToList();
            var toolbar = items.Where(t => t.Order != ToolbarItemOrder.Secondary).Select(t => t.Text).ToList();
            var menu = items.Where(t => t.Order == ToolbarItemOrder.Secondary).Select(t => t.Text).ToList();
            if (toolbar.Count > 0) s.AppendLine("toolbar: " + string.Join(" | ", toolbar));
            if (menu.Count > 0) s.AppendLine("menu: " + string.Join(" | ", menu));
            if (_shown is TabbedPage tabbed)
                s.AppendLine("tabs: " + string.Join(" | ", tabbed.Children.Select(c => c == _shownTab ? "[" + c.Title + "]" : c.Title)));
            foreach (var e in Visible)
            {
                switch (e)
                {
                    case CheckBox box:
                        s.AppendLine((box.Checked ? "[x] " : "[ ] ") + NameOf(box) + " " + box.DefaultText);
                        break;
                    case Label label when !string.IsNullOrEmpty(label.Text):
                        s.AppendLine(label.Text);
                        break;
                    case Entry entry:
                        s.AppendLine(NameOf(entry) + ": [" + entry.Text + "]");
                        break;
                    case DatePicker date:
                        s.AppendLine(NameOf(date) + ": [" + date.Date.ToString("yyyy-MM-dd") + "]");
                        break;
                    case Picker picker:
                        s.AppendLine(NameOf(picker) + ": [" + picker.SelectedItem + "] (" + string.Join(" | ", Choices(picker)) + ")");
                        break;
                    case Button button:
                        s.AppendLine("<" + button.Text + ">");
                        break;
                    case ListView list when list.ItemsSource != null:
                        var n = 0;
                        foreach (var item in list.ItemsSource)
                        {
                            var cell = (ViewCell)list.ItemTemplate.CreateContent();
                            cell.BindingContext = item;
                            var texts = AllDescendants(cell.View).OfType<Label>().Select(l => l.Text).Where(t => !string.IsNullOrEmpty(t));
                            s.AppendLine("row " + ++n + ": " + string.Join(" | ", texts));
                        }
                        break;
                }
            }
            return s.ToString();
        }
    }
}
