// Stand-in for Xamarin.CommunityToolkit's XCT.Init and its XAML schema: Init has nothing to set up here;
// the schema http://xamarin.com/schemas/2020/toolkit names the views' namespace.
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.UI.Views")]

namespace Xamarin.CommunityToolkit.Helpers
{
    public static class XCT
    {
        public static void Init()
        {
        }
    }
}
