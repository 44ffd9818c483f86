using TorteLin.LocalDatabase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorteLin
{
    public partial class App : Application
    {
        public App()
        {
            // InitializeComponent must run first so the App.xaml resources and implicit styles
            // exist before the main page is built and styled.
            InitializeComponent();

            MainPage = GetMainPage();
        }


        public Page GetMainPage()
        {
            return new TorteLin.Views.TabbedMenu.TabbedMenu();
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
