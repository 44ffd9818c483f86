/*
 * Page that binds to its own FaltasViewModel and, whenever it appears, keeps the view model's busy
 * flag raised while buscaFaltas is awaited.
 */
using Plugin.Settings;
using TorteLin.ViewModels;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FaltasPage : ContentPage
    {
        FaltasViewModel vm;

        public FaltasPage()
        {
            InitializeComponent();

            // On iOS, keeps content inside the safe area, clear of notches and system bars.
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(this.On<Xamarin.Forms.PlatformConfiguration.iOS>(), true);
            this.BindingContext = vm = new FaltasViewModel();
        }
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            vm.IsBusy = true;
            await vm.buscaFaltas();
            vm.IsBusy = false;
        }

    }
}
