// Stand-in for Syncfusion's SfListView (Syncfusion.SfListView.XForms): shows one view per bound item,
// grouped under a label per key when its DataSource has a GroupDescriptor; a tap raises ItemTapped.
using System;
using System.Collections;
using System.Linq;
using StandIn;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public class SfListView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView),
            propertyChanged: (b, o, n) => ((SfListView)b).items.Source = (IEnumerable)n);

        readonly ItemsPanel items;
        DataSource.DataSource dataSource;

        public SfListView()
        {
            Content = items = new ItemsPanel(this, (item, index) =>
            {
                SelectedItem = item;
                ItemTapped?.Invoke(this, new ItemTappedEventArgs(item));
            });
        }

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        public DataTemplate ItemTemplate { get => items.Template; set => items.Template = value; }

        public DataSource.DataSource DataSource
        {
            get => dataSource;
            set => items.GroupBy = (dataSource = value)?.GroupDescriptors.FirstOrDefault()?.PropertyName;
        }

        public StackOrientation Orientation { get => items.Orientation; set => items.Orientation = value; }

        public object SelectedItem { get; set; }
        /// <summary>
        /// These are only stored: unlike Syncfusion's list, they never change item sizing, spacing,
        /// group collapsing or selection, and a tap sets SelectedItem even when SelectionMode is
        /// None.
        /// </summary>
        public AutoFitMode AutoFitMode { get; set; }
        public SelectionMode SelectionMode { get; set; }
        public Thickness ItemSpacing { get; set; }
        public bool AllowGroupExpandCollapse { get; set; }
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object itemData) => ItemData = itemData;
        public object ItemData { get; }
    }

    public enum AutoFitMode { None, DynamicHeight }

    public enum SelectionMode { None, Single, Multiple }
}
