// Stand-in for Xamarin.CommunityToolkit's Expander: always shows Header and shows Content only while
// IsExpanded; tapping the header toggles IsExpanded.
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    [ContentProperty(nameof(Content))]
    public class Expander : StackLayout
    {
        public static readonly BindableProperty HeaderProperty = BindableProperty.Create(nameof(Header), typeof(View), typeof(Expander), propertyChanged: OnHeader);
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(Expander), propertyChanged: Refresh);
        public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(Expander), false, propertyChanged: Refresh);

        public View Header { get => (View)GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public bool IsExpanded { get => (bool)GetValue(IsExpandedProperty); set => SetValue(IsExpandedProperty, value); }

        static void OnHeader(BindableObject bindable, object oldValue, object newValue)
        {
            var expander = (Expander)bindable;
            if (newValue is View header)
            {
                var tap = new TapGestureRecognizer();
                tap.Tapped += (s, e) => expander.IsExpanded = !expander.IsExpanded;
                header.GestureRecognizers.Add(tap);
            }
            Refresh(bindable, oldValue, newValue);
        }

        /// <summary>
        /// Rebuilds the children at once on every change, so expanding and collapsing happen
        /// without the animation the toolkit's Expander plays, and a collapsed Content is taken out
        /// of the layout entirely.
        /// </summary>
        static void Refresh(BindableObject bindable, object oldValue, object newValue)
        {
            var expander = (Expander)bindable;
            expander.Children.Clear();
            if (expander.Header != null) expander.Children.Add(expander.Header);
            if (expander.IsExpanded && expander.Content != null) expander.Children.Add(expander.Content);
        }
    }
}
