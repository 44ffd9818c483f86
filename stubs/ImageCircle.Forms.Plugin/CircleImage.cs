// Stand-in for ImageCircle's CircleImage (Xam.Plugins.Forms.ImageCircle): an Image with a border colour and thickness.
using Xamarin.Forms;

namespace ImageCircle.Forms.Plugin.Abstractions
{
    public class CircleImage : Image
    {
        public Color BorderColor { get; set; }
        public int BorderThickness { get; set; }
    }
}
