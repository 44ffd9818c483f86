/*
 * A Button that enlarges its requested size by a bindable Padding once layout has given it a size.
 */
using Xamarin.Forms;

namespace TorteLin.CustomControls
{
    public class RoundedButton : Button
    {
        public RoundedButton()
        {
        }

        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create("Padding", typeof(Thickness), typeof(RoundedButton), new Thickness(0, 0, 0, 0));

        public Thickness Padding
        {
            set { SetValue(PaddingProperty, value); }
            get { return (Thickness)GetValue(PaddingProperty); }
        }

        /// <summary>
        /// _measured marks a measure pass not caused by this class's own size requests; _self marks
        /// that the coming layout follows such a request.
        /// </summary>
        bool _measured, _self;

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            if (!_self)
                _measured = true;

            return base.OnMeasure(widthConstraint, heightConstraint);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Only after an outside measure: setting the requests starts a new layout, whose
            // measure sees _self and skips the growth, so a width of 80 with Padding 10/10
            // requests 100 once instead of growing on every pass.
            if (_measured)
            {
                _measured = false;
                _self = true;

                WidthRequest = width + Padding.Left + Padding.Right;
                HeightRequest = height + Padding.Top + Padding.Bottom;
            }

            else
            {
                _self = false;
            }
        }
    }
}
