/*
 * Binds the page to its own DiaAlunoViewModel and, each time the page appears, marks the view
 * model busy while awaiting buscaDiaAluno, then clears the flag.
 */
using System;

using TorteLin.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiaAlunoPage : ContentPage
    {

        DiaAlunoViewModel vm;

        public DiaAlunoPage()
        {
            InitializeComponent();
            On<iOS>().SetUseSafeArea(true);
            // The same instance is kept in vm so OnAppearing can call it without casting
            // BindingContext.
            BindingContext = vm = new DiaAlunoViewModel();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            vm.IsBusy = true;
            await vm.buscaDiaAluno();
            vm.IsBusy = false;
        }

    }
}
