// Shared by the stand-ins for Syncfusion's SfListView and SfCalendar and CarouselView.FormsPlugin's
// CarouselViewControl (linked into each): the visible list of a bound collection, one view per item
// made from the item template with the item as BindingContext, each tappable; rebuilt on every change.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using Xamarin.Forms;

namespace StandIn
{
    sealed class ItemsPanel : StackLayout
    {
        readonly BindableObject owner;
        readonly Action<object, int> tapped;
        IEnumerable source;
        DataTemplate template;
        string groupBy;

        public ItemsPanel(BindableObject owner, Action<object, int> tapped)
        {
            this.owner = owner;
            this.tapped = tapped;
        }

        public IEnumerable Source
        {
            get => source;
            set
            {
                if (source is INotifyCollectionChanged old) old.CollectionChanged -= Changed;
                if ((source = value) is INotifyCollectionChanged now) now.CollectionChanged += Changed;
                Rebuild();
            }
        }

        public DataTemplate Template { get => template; set { template = value; Rebuild(); } }

        // Name of the item property whose values head the groups (null: no groups).
        public string GroupBy { get => groupBy; set { groupBy = value; Rebuild(); } }

        public Func<object, bool> Filter { get; set; }

        void Changed(object sender, NotifyCollectionChangedEventArgs e) => Rebuild();

        public void Rebuild()
        {
            Children.Clear();
            if (source == null) return;
            var items = source.Cast<object>().Select((item, index) => (item, index)).Where(p => Filter == null || Filter(p.item));
            foreach (var group in items.GroupBy(p => groupBy == null ? null : p.item?.GetType().GetProperty(groupBy)?.GetValue(p.item)))
            {
                if (groupBy != null) Children.Add(new Label { Text = group.Key?.ToString() });
                foreach (var (item, index) in group) Children.Add(Create(item, index));
            }
        }

        View Create(object item, int index)
        {
            var t = template is DataTemplateSelector selector ? selector.SelectTemplate(item, owner) : template;
            var content = t?.CreateContent();
            if (content is ViewCell cell)
            {
                cell.BindingContext = item;
                content = cell.View;
            }
            var view = content as View ?? new Label { Text = item?.ToString() };
            view.BindingContext = item;
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => tapped(item, index);
            view.GestureRecognizers.Add(tap);
            return view;
        }
    }
}
