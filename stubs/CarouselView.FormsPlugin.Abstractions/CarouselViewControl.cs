// Stand-in for CarouselView.FormsPlugin's CarouselViewControl: shows one view per bound item; tapping
// an item selects it (Position) and raises PositionSelected.
using System;
using System.Collections;
using System.Linq;
using StandIn;
using Xamarin.Forms;

namespace CarouselView.FormsPlugin.Abstractions
{
    public class CarouselViewControl : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CarouselViewControl),
            propertyChanged: (b, o, n) => ((CarouselViewControl)b).items.Source = (IEnumerable)n);

        readonly ItemsPanel items;

        public CarouselViewControl()
        {
            Content = items = new ItemsPanel(this, (item, index) =>
            {
                Position = index;
                PositionSelected?.Invoke(this, new PositionSelectedEventArgs());
            });
        }

        public event EventHandler<PositionSelectedEventArgs> PositionSelected;

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        public DataTemplate ItemTemplate { get => items.Template; set => items.Template = value; }

        /// <summary>
        /// Position is a plain property here rather than the plugin's bindable PositionProperty, so
        /// bindings and change notifications do not see it.
        /// </summary>
        public int Position { get; set; }
    }

    public class PositionSelectedEventArgs : EventArgs
    {
    }

    public static class EnumerableExtensions
    {
        public static object GetItem(this IEnumerable items, int index) => items.Cast<object>().ElementAtOrDefault(index);
    }
}
