// Stand-in for Syncfusion's SfBadgeView (Syncfusion.SfBadgeView.XForms): shows its badge text as a label.
using Xamarin.Forms;

namespace Syncfusion.XForms.BadgeView
{
    public class SfBadgeView : ContentView
    {
        public static readonly BindableProperty BadgeTextProperty = BindableProperty.Create(nameof(BadgeText), typeof(string), typeof(SfBadgeView),
            propertyChanged: (b, o, n) => ((SfBadgeView)b).label.Text = (string)n);

        readonly Label label = new Label();

        public SfBadgeView() => Content = label;

        public string BadgeText { get => (string)GetValue(BadgeTextProperty); set => SetValue(BadgeTextProperty, value); }

        /// <summary>
        /// Stored but never applied here, unlike Syncfusion's control, where these settings style
        /// the badge.
        /// </summary>
        public BadgeSetting BadgeSettings { get; set; }
    }

    public class BadgeSetting
    {
        public BadgeType BadgeType { get; set; }
        public Color BackgroundColor { get; set; }
    }

    public enum BadgeType { None }
}
