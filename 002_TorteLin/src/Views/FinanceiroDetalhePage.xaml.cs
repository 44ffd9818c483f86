/*
 * Shows a details page for one Financeiro record, binding it through a view model that also gets
 * page navigation, with iOS safe area on.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using TorteLin.ViewModels;
using BriviNia.Core.Models;

namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FinanceiroDetalhePage : ContentPage
    {
        FinanceiroDetalheViewModel vm;

        public FinanceiroDetalhePage(Financeiro info)
        {
            InitializeComponent();
            On<iOS>().SetUseSafeArea(true);
            this.BindingContext = vm = new FinanceiroDetalheViewModel(info, this.Navigation);

            // Copied once rather than bound, so the section reflects BoletoVisible only as it
            // stood at construction.
            stackBoleto.IsVisible = vm.BoletoVisible;
        }
    }
}
