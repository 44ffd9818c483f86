// Stand-in for Syncfusion's SfExpander (Syncfusion.Expander.XForms): the toolkit Expander stand-in
// (Header always shown, Content while IsExpanded, header tap toggles) plus the animation setting.
namespace Syncfusion.XForms.Expander
{
    public class SfExpander : Xamarin.CommunityToolkit.UI.Views.Expander
    {
        public AnimationEasing AnimationEasing { get; set; }
    }

    public enum AnimationEasing { Linear, SinInOut }
}
