/*
 * Shows one Informacao item. The constructor keeps the item, makes an InformacaoViewModel the
 * binding context and wires the two list taps. Each time the page appears, the item's details and
 * then its replies are loaded through the view model. The tap handlers open links, download files
 * or the image, or push pages for the file list and for replying. Each handler sets the shared
 * IsBusy flag before its awaited call and clears it afterwards.
 */
using BriviNia.Core.Models;
using TorteLin.CustomControls;
using TorteLin.ViewModels;
using System;
using System.Collections.Generic;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

#pragma warning disable CS1998 // Async method lacks 'await' operators and will run synchronously

namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InformacaoPage : ContentPage
    {
        /// <summary>
        /// Kept from the constructor so that OnAppearing and Responder can use it later.
        /// </summary>
        Informacao _Informacao;
        InformacaoViewModel vm;

        public InformacaoPage(Informacao informacao)
        {
            InitializeComponent();

            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(On<Xamarin.Forms.PlatformConfiguration.iOS>(), true);

            _Informacao = informacao;
            // One instance serves both as the field and as the binding context, so IsBusy changes
            // made here reach the bound view.
            BindingContext = vm = new InformacaoViewModel();

            lsvArquivos.ItemTapped += ItemTapped;
            lsvLinks.ItemTapped += tapAbrirLink;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            vm.IsBusy = true;
            // The details load finishes before the replies load starts, and IsBusy stays true
            // until both are done.
            await vm.mostraInformacao(_Informacao);
            await vm.buscaRepostas(_Informacao);

            vm.IsBusy = false;
        }

        public async void tapAbrirLink(Object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            vm.IsBusy = true;

            await Launcher.OpenAsync(new Uri((e.ItemData as Link).link));

            vm.IsBusy = false;
        }

        private async void Stack_Clicked(System.Object sender, System.EventArgs e)
        {
            vm.IsBusy = true;

            // Reads the file list from the CommandParameter of the first gesture recognizer on the
            // tapped StackLayout, so the XAML must put a List<Arquivo> recognizer there.
            var arquivos = (((TapGestureRecognizer)((StackLayout)sender).GestureRecognizers[0]).CommandParameter);
            await Navigation.PushAsync(new ArquivosPage((List<Arquivo>)arquivos));

            vm.IsBusy = false;
        }

        private async void ItemTapped(Object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            vm.IsBusy = true;

            Arquivo a = e.Item as Arquivo;

            await DownloadArquivos.efetuarDownload(a.Link, a.NomeExtensao);

            vm.IsBusy = false;
        }

        public async void tapImagem(Object obj, EventArgs args)
        {
            vm.IsBusy = true;

            // Builds an Arquivo from the name "Imagem" and vm.Image so the same download call used
            // for file taps applies.
            Arquivo a = new Arquivo("Imagem", vm.Image);
            await DownloadArquivos.efetuarDownload(a.Link, a.NomeExtensao);

            vm.IsBusy = false;
        }

        private async void Responder(object sender, EventArgs e)
        {
            vm.IsBusy = true;

            // The reply page gets only the item's Id.
            await Navigation.PushAsync(new RespostaPage(_Informacao.Id));

            vm.IsBusy = false;
        }
    }
}
