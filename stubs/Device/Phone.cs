// Stand-in for the phone's screen and touch (the Xamarin.Forms Android renderers): shows the current page as text and plays a user's commands on it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Android.StandIn;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using AndroidSpecific = Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace Device
{
    public sealed class Phone
    {
        readonly TextWriter output;
        readonly List<object> dialogs = new List<object>();
        Application app;
        readonly List<string> log = new List<string>();
        List<Page> shown = new List<Page>();
        // Rebuilt by every Render: the lines, what can be tapped, the numbered inputs and the rows of lists.
        readonly List<string> lines = new List<string>();
        readonly List<(string Text, Action Tap)> targets = new List<(string, Action)>();
        readonly List<View> inputs = new List<View>();
        readonly Dictionary<Element, Action> rows = new Dictionary<Element, Action>();
        readonly Dictionary<(ItemsView, object), View> made = new Dictionary<(ItemsView, object), View>();

        public Phone(TextWriter output = null)
        {
            this.output = output ?? Console.Out;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (p, a) => Dialogs.Add(a));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (p, a) => Dialogs.Add(a));
            MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, (p, a) => Dialogs.Add(a));
            // Asked by Pump when nothing is queued but async handlers run: pages get enabled, so that alerts they queued open,
            // and a handler awaiting an open dialog or popup waits for the user, so Pump need not wait for it.
            Host.WaitingForUser = () =>
            {
                Enable();
                return Dialogs.Count > 0 || Popup.Open.Count > 0;
            };
        }

        public void Start()
        {
            Guard(() => Host.Launch(typeof(TorteLin.Droid.MainActivity).Assembly));
            output.WriteLine(Screen());
        }

        public string Screen()
        {
            Settle();
            Render();
            var text = string.Join("\n", log.Concat(lines));
            log.Clear();
            return text;
        }

        public string Run(string command)
        {
            command = command.Trim();
            var sp = command.IndexOf(' ');
            var verb = sp < 0 ? command : command.Substring(0, sp);
            var rest = sp < 0 ? "" : command.Substring(sp + 1).Trim();
            var eq = rest.IndexOf('=');
            var target = eq < 0 ? rest : rest.Substring(0, eq).Trim();
            var value = eq < 0 ? "" : rest.Substring(eq + 1).Trim();
            Settle();
            Render();
            Action act;
            switch (verb)
            {
                case "screen": act = () => { }; break;
                case "back": act = Back; break;
                case "tap": act = Tap(rest); break;
                case "answer": act = Answer(rest); break;
                case "type":
                    // The text is set in one step and Completed is then always raised, whereas on
                    // Android's keyboard an Entry raises Completed only when the user confirms
                    // with the return key.
                    act = Find<InputView>(target, v => v is Entry e ? e.Placeholder : (v as Editor)?.Placeholder) is InputView iv ? () =>
                    {
                        // As Android's length filter does, typing stops at the entry's MaxLength.
                        Set(iv, InputView.TextProperty, value.Length > iv.MaxLength ? value.Substring(0, iv.MaxLength) : value);
                        if (iv is Entry en) en.SendCompleted(); else ((Editor)iv).SendCompleted();
                    } : (Action)null;
                    break;
                case "pick":
                    var picker = Find<Picker>(target, p => p.Title);
                    var index = picker == null ? -1 : picker.Items.IndexOf(Matches(picker.Items, value, s => s).FirstOrDefault());
                    // The picker's SelectedIndex is set directly, without the list dialog that
                    // Android's picker renderer opens first. A value that matches no item, or a
                    // missing picker, gives no action.
                    act = index < 0 ? null : () => Set(picker, Picker.SelectedIndexProperty, index);
                    break;
                case "date":
                    var dp = Find<DatePicker>(target, d => null);
                    act = dp != null && DateTime.TryParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
                        ? () => Set(dp, DatePicker.DateProperty, date) : (Action)null;
                    break;
                case "push":
                    // A ';' starts the next pair only before "key=", so a value may hold one (financeirodetalhe's id "student;charge").
                    var data = Regex.Split(rest, @";(?=[^;=]+=)").Select(p => p.Split(new[] { '=' }, 2)).Where(p => p.Length == 2)
                        .ToDictionary(p => p[0].Trim(), p => p[1].Trim());
                    act = () => Host.SendPush(data);
                    break;
                case "notification":
                    act = int.TryParse(rest, out var n) && n >= 1 && n <= Host.Notifications.Count ? () => Host.TapNotification(n - 1) : (Action)null;
                    break;
                case "photo": act = rest.Length == 0 ? null : () => Plugin.Media.CrossMedia.NextPath = Path.GetFullPath(rest); break;
                default: return $"[error] unknown command: {verb}";
            }
            if (act == null)
                return $"[error] nothing on the screen for: {command}";
            Guard(act);
            return Screen();
        }

        // The open dialogs, newest last; those of an app that is gone (its activity finished) went with it.
        List<object> Dialogs
        {
            get
            {
                if (app != Application.Current)
                    dialogs.Clear();
                app = Application.Current;
                return dialogs;
            }
        }

        // As Android's Forms platform does: the back button cancels the newest dialog, else dismisses an open popup, else goes to the top modal page,
        // popping it if the page does not handle it.
        void Back()
        {
            var modal = Application.Current?.MainPage?.Navigation.ModalStack.LastOrDefault();
            if (Answer(null) is Action cancel)
                cancel();
            else if (Popup.Open.LastOrDefault() is Popup popup)
                popup.Dismiss(null);
            else if (modal == null)
                Host.Back();
            else if (!modal.SendBackButtonPressed())
                modal.Navigation.PopModalAsync();
        }

        // What a renderer does for the user's input: the value changes, its bindings stay.
        static void Set(Element e, BindableProperty property, object value) => ((IElementController)e).SetValueFromRenderer(property, value);

        void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Crash(e); }
        }

        void Crash(Exception e)
        {
            while ((e is TargetInvocationException || e is AggregateException) && e.InnerException != null)
                e = e.InnerException;
            log.Add($"[crash] {e.GetType().Name}: {e.Message}");
        }

        // Runs the app's pending work, then does a renderer's part for the pages now on screen (IsPlatformEnabled, Appearing/Disappearing) until nothing changes.
        void Settle()
        {
            for (int round = 0; round < 20; round++)
            {
                for (int tries = 0; tries < 50; tries++)
                    try { Host.Pump(); break; }
                    catch (Exception e) { Crash(e); }
                var chain = Chain();
                var gone = shown.Except(chain).Reverse().ToList();
                var come = chain.Except(shown).ToList();
                if (!Enable() && gone.Count + come.Count == 0)
                    return;
                shown = chain;
                foreach (var p in gone)
                    Guard(p.SendDisappearing);
                foreach (var p in come)
                    Guard(p.SendAppearing);
            }
        }

        // A renderer's first part: every page in the app's tree gets IsPlatformEnabled, which also opens the alerts it queued. Whether any was new.
        static bool Enable()
        {
            var main = Application.Current?.MainPage;
            var fresh = main == null ? new List<Page>() : new[] { main }.Concat(main.Navigation.ModalStack).SelectMany(Pages).Where(p => !p.IsPlatformEnabled).ToList();
            fresh.ForEach(p => p.IsPlatformEnabled = true);
            return fresh.Count > 0;
        }

        static IEnumerable<Page> Pages(Page p) =>
            new[] { p }.Concat(((IElementController)p).LogicalChildren.OfType<Page>().SelectMany(Pages));

        // The pages on screen, outermost first: the top modal page or MainPage, down through the containers' current pages.
        static List<Page> Chain()
        {
            var list = new List<Page>();
            var p = Application.Current?.MainPage;
            if (p != null && p.Navigation.ModalStack.Count > 0)
                p = p.Navigation.ModalStack.Last();
#pragma warning disable CS0618
            for (; p != null; p = p is IPageContainer<Page> c ? c.CurrentPage : p is FlyoutPage f ? f.Detail : (p as MasterDetailPage)?.Detail)
#pragma warning restore CS0618
                list.Add(p);
            return list;
        }

        void Render()
        {
            lines.Clear(); targets.Clear(); inputs.Clear(); rows.Clear();
            try
            {
                var chain = shown;
                var popup = Popup.Open.LastOrDefault();
                if (Host.Current == null || chain.Count == 0 && popup == null)
                    lines.Add(Host.Current == null ? "== (the app is closed) ==" : "== (no page) ==");
                else if (popup != null)
                {
                    lines.Add($"== popup {popup.GetType().Name} ==");
                    Walk(popup);
                }
                else
                {
                    var leaf = chain.Last();
                    lines.Add($"== {(string.IsNullOrEmpty(leaf.Title) ? leaf.GetType().Name : leaf.Title)} ==");
                    // Tab bars where Android puts them: above the page, or below it when placed at the bottom.
                    var tabs = chain.OfType<TabbedPage>().ToLookup(t => AndroidSpecific.TabbedPage.GetToolbarPlacement(t) == AndroidSpecific.ToolbarPlacement.Bottom);
                    foreach (var t in tabs[false])
                        Tabs(t);
                    foreach (var item in chain.SelectMany(p => p.ToolbarItems))
                        Add($"[toolbar {item.Text}]", item.Text, ((IMenuItemController)item).Activate);
                    Walk(leaf);
                    foreach (var t in tabs[true])
                        Tabs(t);
                }
            }
            catch (Exception e) { Crash(e); }
            foreach (var d in Dialogs)
                lines.Add(d is AlertArguments a ? $"ALERT {a.Title}: {a.Message}{Buttons(a.Accept, a.Cancel)}"
                    : d is ActionSheetArguments s ? $"SHEET {s.Title}:{Buttons(new[] { s.Destruction }.Concat(s.Buttons ?? new string[0]).Concat(new[] { s.Cancel }).ToArray())}"
                    : d is PromptArguments p ? $"PROMPT {p.Title}: {p.Message}{Buttons(p.Accept, p.Cancel)}" : d.ToString());
            var notes = Host.Notifications;
            for (int i = 0; i < notes.Count; i++)
                lines.Add($"notification #{i + 1}: {notes[i].Title} - {notes[i].Text}");
        }

        void Tabs(TabbedPage t)
        {
            lines.Add("tabs: " + string.Join(" | ", t.Children.Select(c => c == t.CurrentPage ? $"[{c.Title}]" : c.Title)));
            foreach (var c in t.Children)
                targets.Add((c.Title, () => t.CurrentPage = c));
        }

        static string Buttons(params string[] names) => string.Concat(names.Where(b => !string.IsNullOrEmpty(b)).Select(b => $" [{b}]"));

        void Add(string line, string text, Action tap)
        {
            lines.Add(line);
            if (!string.IsNullOrEmpty(text))
                targets.Add((text, tap));
        }

        void Walk(Element e)
        {
            if (e is VisualElement ve && !ve.IsVisible)
                return;
            switch (e)
            {
                case Label l:
                    var spans = l.FormattedText?.Spans;
                    foreach (var s in spans ?? Enumerable.Empty<Span>())
                        if (s.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer g)
                            targets.Add((s.Text, () => g.SendTapped(l)));
                    // Icon-font glyphs (private use area) show nothing readable.
                    var text = new string((spans != null ? string.Concat(spans.Select(s => s.Text)) : l.Text ?? "").Where(ch => ch < '\uE000' || ch > '\uF8FF').ToArray()).Trim();
                    if (text.Length > 0)
                        Add(text, text, TapOf(l));
                    return;
                case Button b: Add($"[button {b.Text}]", b.Text, b.SendClicked); return;
                case ImageButton ib: var name = Source(ib.Source); Add($"[button {name}]", name, ib.SendClicked); return;
                case Image i: if (Source(i.Source) is string file) Add($"[image {file}]", file, TapOf(i)); return;
                case Entry en: Input(en, "entry", en.Placeholder, en.IsPassword ? new string('*', en.Text?.Length ?? 0) : en.Text); return;
                case Editor ed: Input(ed, "editor", ed.Placeholder, ed.Text); return;
                case Picker p: Input(p, "picker", p.Title, p.SelectedIndex >= 0 && p.SelectedIndex < p.Items.Count ? p.Items[p.SelectedIndex] : "-"); return;
                case DatePicker d: Input(d, "date", null, d.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)); return;
                case Switch sw: Input(sw, "switch", null, sw.IsToggled ? "on" : "off", () => Set(sw, Switch.IsToggledProperty, !sw.IsToggled)); return;
                case CheckBox c: Input(c, "check", null, c.IsChecked ? "on" : "off", () => Set(c, CheckBox.IsCheckedProperty, !c.IsChecked)); return;
                case ListView lv: List(lv); return;
                case ItemsView iv: Items(iv); return;
            }
            foreach (var child in ((IElementController)e).LogicalChildren.ToList())
                Walk(child);
        }

        // An input, numbered in screen order: "[entry #2 Placeholder] text"; a switch or check is tapped by its number.
        void Input(View v, string kind, string label, string text, Action toggle = null)
        {
            inputs.Add(v);
            Add($"[{kind} #{inputs.Count}{(string.IsNullOrEmpty(label) ? "" : " " + label)}] {text}".TrimEnd(), "#" + inputs.Count, toggle);
        }

        static string Source(ImageSource s) => s is FileImageSource f ? f.File : (s as UriImageSource)?.Uri?.ToString();

        // A tap on an element that is no button: the nearest tap gesture on it or an ancestor, else the list row it is in.
        Action TapOf(Element e)
        {
            for (; e != null && !(e is Page); e = e.Parent)
            {
                // Only the first tap recognizer is fired, and NumberOfTapsRequired is not read, so
                // a recognizer that needs a double tap fires on one tap here, unlike on Android.
                if (e is View v && v.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault() is TapGestureRecognizer g)
                    return () => g.SendTapped(v);
                if (rows.TryGetValue(e, out var row))
                    return row;
            }
            return null;
        }

        void List(ListView lv)
        {
            if (lv.Header is View header)
                Walk(header);
            var items = ((ITemplatedItemsView<Cell>)lv).TemplatedItems;
            if (lv.IsGroupingEnabled)
                for (int g = 0; g < items.Count; g++)
                {
                    var group = items.GetGroup(g);
                    if (group.HeaderContent != null)
                        Row(group.HeaderContent, null);
                    for (int i = 0; i < group.Count; i++)
                    {
                        var (gi, ii, cell) = (g, i, group[i]);
                        Row(cell, () => lv.NotifyRowTapped(gi, ii, cell));
                    }
                }
            else
                for (int i = 0; i < items.Count; i++)
                {
                    var (ii, cell) = (i, items[i]);
                    Row(cell, () => lv.NotifyRowTapped(ii, cell));
                }
            if (lv.Footer is View footer)
                Walk(footer);
        }

        void Items(ItemsView iv)
        {
            // Only the items are shown: unlike CollectionView on Android, no header, footer or
            // empty view appears. A view made for an item is cached per item in made and reused on
            // later renders, not recycled.
            foreach (var item in iv.ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>())
            {
                if (!made.TryGetValue((iv, item), out var view))
                {
                    var template = iv.ItemTemplate is DataTemplateSelector sel ? sel.SelectTemplate(item, iv) : iv.ItemTemplate;
                    made[(iv, item)] = view = template?.CreateContent() as View ?? new Label { Text = item?.ToString() };
                    view.BindingContext = item;
                    view.Parent = iv;
                }
                Row(view, iv is SelectableItemsView s && s.SelectionMode != SelectionMode.None ? () => Set(s, SelectableItemsView.SelectedItemProperty, item) : (Action)null);
            }
        }

        // One line a row: the texts of the row's content joined.
        void Row(Element row, Action tap)
        {
            if (tap != null)
                rows[row] = tap;
            var start = lines.Count;
            if (row is TextCell tc)
                Add(string.IsNullOrEmpty(tc.Detail) ? tc.Text : $"{tc.Text} - {tc.Detail}", tc.Text, tap);
            else
                Walk(row is ViewCell vc ? vc.View : row);
            var text = string.Join(" | ", lines.Skip(start));
            lines.RemoveRange(start, lines.Count - start);
            if (text.Length > 0)
                Add("  - " + text, text, tap);
        }

        T Find<T>(string target, Func<T, string> label) where T : View
        {
            var page = shown.LastOrDefault();
            var found = inputs.OfType<T>().ToList();
            return found.FirstOrDefault(v => "#" + (inputs.IndexOf(v) + 1) == target)
                ?? found.FirstOrDefault(v => new[] { label(v), v.StyleId, v.AutomationId }.Any(s => string.Equals(s, target, StringComparison.OrdinalIgnoreCase)))
                ?? found.FirstOrDefault(v => v == page?.FindByName(target) as T);
        }

        // The entries whose text equals the wanted text, else those containing it (case-insensitive).
        static List<T> Matches<T>(IEnumerable<T> list, string wanted, Func<T, string> text)
        {
            var equal = list.Where(x => string.Equals(text(x), wanted, StringComparison.OrdinalIgnoreCase)).ToList();
            return equal.Count > 0 || wanted.Length == 0 ? equal : list.Where(x => text(x)?.IndexOf(wanted, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
        }

        // "tap <text>": the first tappable element showing the text, in screen order; "tap <text> #k": the k-th of them.
        Action Tap(string text)
        {
            var k = Regex.Match(text, @"^(.+) #(\d+)$");
            var found = Matches(targets.Where(t => t.Tap != null), k.Success ? k.Groups[1].Value : text, t => t.Text);
            var i = k.Success ? int.Parse(k.Groups[2].Value) - 1 : 0;
            return i < found.Count ? found[i].Tap : null;
        }

        // Answers the newest dialog (the one on top): an alert's or a sheet's button, a prompt's typed text; null cancels it.
        Action Answer(string text)
        {
            var d = Dialogs.LastOrDefault();
            return d != null && Reply(d, text) is Action reply ? () => { dialogs.Remove(d); reply(); } : (Action)null;
        }

        static Action Reply(object dialog, string text)
        {
            bool Is(string name) => name != null && string.Equals(name, text, StringComparison.OrdinalIgnoreCase);
            switch (dialog)
            {
                case AlertArguments a when text == null || Is(a.Accept) || Is(a.Cancel):
                    return () => a.SetResult(Is(a.Accept));
                case ActionSheetArguments s:
                    var chosen = new[] { s.Cancel, s.Destruction }.Concat(s.Buttons ?? new string[0]).FirstOrDefault(Is);
                    return text == null || chosen != null ? () => s.SetResult(chosen) : (Action)null;
                case PromptArguments p:
                    return () => p.SetResult(text == null || Is(p.Cancel) || Is("cancel") ? null : text);
            }
            return null;
        }
    }
}
