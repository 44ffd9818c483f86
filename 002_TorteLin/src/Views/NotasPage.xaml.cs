/*
 * Shows or hides the page's two note tabs each time it appears, following the flags in
 * Settings.TelasDisponiveis, and wraps that update in the bound view model's IsBusy flag.
 */
using TorteLin.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using TabbedPage = Xamarin.Forms.TabbedPage;

namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotasPage : TabbedPage
    {
        MenuPageViewModel vm;

        public NotasPage()
        {
            InitializeComponent();
            BindingContext = vm = new MenuPageViewModel();
            this.On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            vm.IsBusy = true;
            Telas();
            vm.IsBusy = false;

        }
        void Telas()
        {
            // When the setting is null, the tabs stay as they are.
            if (Settings.TelasDisponiveis != null)
            {
                // The Contains check keeps a tab from being added twice; a re-added tab goes at
                // the end, so tab order can change.
                if (!Settings.TelasDisponiveis.NotasGerais) Children.Remove(NotasGerais);
                else if (!Children.Contains(NotasGerais)) Children.Add(NotasGerais);

                if (!Settings.TelasDisponiveis.NotasDetalhada) Children.Remove(NotasEtapas);
                else if (!Children.Contains(NotasEtapas)) Children.Add(NotasEtapas);
            }
        }
    }
}
