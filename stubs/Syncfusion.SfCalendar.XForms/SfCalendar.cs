// Stand-in for Syncfusion's SfCalendar (Syncfusion.SfCalendar.XForms): shows the displayed month with
// "<" and ">" buttons that move it and raise MonthChanged (also raised once for the first month when
// the events collection arrives), and that month's inline events, each raising InlineItemTapped.
using System;
using System.Collections.ObjectModel;
using StandIn;
using Xamarin.Forms;

namespace Syncfusion.SfCalendar.XForms
{
    public class SfCalendar : ContentView
    {
        public static readonly BindableProperty DataSourceProperty = BindableProperty.Create(nameof(DataSource), typeof(CalendarEventCollection), typeof(SfCalendar),
            propertyChanged: (b, o, n) => ((SfCalendar)b).OnDataSource((CalendarEventCollection)n));

        readonly Label month = new Label();
        readonly ItemsPanel events;
        DateTime moveToDate;
        bool shown;

        public SfCalendar()
        {
            events = new ItemsPanel(this, (item, index) => InlineItemTapped?.Invoke(this, new InlineItemTappedEventArgs((CalendarInlineEvent)item)))
            {
                Filter = e => ((CalendarInlineEvent)e).StartTime.Year == moveToDate.Year && ((CalendarInlineEvent)e).StartTime.Month == moveToDate.Month
            };
            Content = new StackLayout
            {
                Children = { new StackLayout { Orientation = StackOrientation.Horizontal, Children = { MoveButton("<", -1), month, MoveButton(">", 1) } }, events }
            };
            MoveToDate = DateTime.Today;
        }

        public event EventHandler<MonthChangedEventArgs> MonthChanged;
        public event EventHandler<InlineItemTappedEventArgs> InlineItemTapped;

        public CalendarEventCollection DataSource { get => (CalendarEventCollection)GetValue(DataSourceProperty); set => SetValue(DataSourceProperty, value); }

        // A date in the displayed month.
        public DateTime MoveToDate
        {
            get => moveToDate;
            set
            {
                moveToDate = value;
                month.Text = value.ToString("MMMM yyyy");
                events.Rebuild();
            }
        }

        /// <summary>
        /// These four settings are only stored: the stub always lists the displayed month's events
        /// under the month row, while Syncfusion's calendar uses them to choose and size the inline
        /// or agenda view and to colour and shape the month cells.
        /// </summary>
        public bool ShowInlineEvents { get; set; }
        public InlineViewMode InlineViewMode { get; set; }
        public double AgendaViewHeight { get; set; }
        public MonthViewSettings MonthViewSettings { get; set; }

        Button MoveButton(string text, int months)
        {
            var button = new Button { Text = text };
            button.Clicked += (s, e) => Move(MoveToDate.AddMonths(months));
            return button;
        }

        void Move(DateTime date)
        {
            MoveToDate = date;
            MonthChanged?.Invoke(this, new MonthChangedEventArgs(this));
        }

        void OnDataSource(CalendarEventCollection source)
        {
            events.Source = source;
            if (source == null || shown) return;
            shown = true;
            Move(MoveToDate);
        }
    }

    public class CalendarEventCollection : ObservableCollection<CalendarInlineEvent>
    {
    }

    public class CalendarInlineEvent
    {
        public string Subject { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public Color Color { get; set; }

        public override string ToString() => $"{StartTime:dd/MM HH:mm} - {EndTime:dd/MM HH:mm} {Subject}";
    }

    public class MonthChangedEventArgs : EventArgs
    {
        public MonthChangedEventArgs(SfCalendar calendar) => Calendar = calendar;
        public SfCalendar Calendar { get; }
    }

    public class InlineItemTappedEventArgs : EventArgs
    {
        public InlineItemTappedEventArgs(CalendarInlineEvent inlineEvent) => InlineEvent = inlineEvent;
        public CalendarInlineEvent InlineEvent { get; }
    }

    public class MonthViewSettings
    {
        public SelectionShape SelectionShape { get; set; }
        public Color PreviousMonthTextColor { get; set; }
        public Color TodayTextColor { get; set; }
        public Color DayHeaderTextColor { get; set; }
    }

    public enum SelectionShape { Circle, Fill }

    public enum InlineViewMode { Inline, Agenda }
}
