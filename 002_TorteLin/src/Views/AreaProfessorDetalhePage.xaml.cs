/*
 * A Xamarin.Forms page that shows a list of Informacao items under a heading, both supplied by the
 * caller. The constructor only stores them, and each time the page appears it hands them to its
 * view model for loading. Tapping an item opens an InformacaoPage for that item. The view model's
 * IsBusy flag is set around both the load and the navigation.
 */
using BriviNia.Core.Models;
using TorteLin.ViewModels;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AreaProfessorDetalhePage : ContentPage
    {
        List<Informacao> List;
        string Titulo;

        ListaInformacaoViewModel vm;

        public AreaProfessorDetalhePage(List<Informacao> lstInformacoes, string titulo)
        {
            InitializeComponent();

            this.On<iOS>().SetUseSafeArea(true);

            BindingContext = vm = new ListaInformacaoViewModel();

            // The list and the heading are only stored here; the view model receives them in
            // OnAppearing, so they are passed again each time the page reappears.
            List = lstInformacoes;
            Titulo = titulo;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // IsBusy stays true until the view model call finishes awaiting.
            vm.IsBusy = true;

            await vm.InformacaoAreaProfessorDetalhe(List, Titulo);

            vm.IsBusy = false;
        }

        private async void AreaProfessor_Tapped(object sender, EventArgs e)
        {
            vm.IsBusy = true;

            // The tapped Frame's binding context is the item it displays, so that item goes to the
            // detail page.
            Informacao informacao = (sender as Frame).BindingContext as Informacao;

            await Navigation.PushAsync(new InformacaoPage(informacao));

            vm.IsBusy = false;
        }
    }
}
