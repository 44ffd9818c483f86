/*
 * Adds to ViewCell a bindable SelectedBackgroundColor, Color.Default unless set; nothing here
 * applies the color, so any effect comes from whatever reads the property.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace TorteLin.CustomControls
{
    public class ExtendedViewCell : ViewCell
    {
        public static readonly BindableProperty SelectedBackgroundColorProperty =
           BindableProperty.Create(nameof(SelectedBackgroundColor),
                                   typeof(Color),
                                   typeof(ExtendedViewCell),
                                   Color.Default);

        public Color SelectedBackgroundColor
        {
            get { return (Color)GetValue(SelectedBackgroundColorProperty); }
            set { SetValue(SelectedBackgroundColorProperty, value); }
        }

        /// <summary>
        /// Only forwards to the base, so it adds no behavior of its own.
        /// </summary>
        protected override void OnPropertyChanging(string propertyName = null)
        {
            base.OnPropertyChanging(propertyName);
        }
    }
}
