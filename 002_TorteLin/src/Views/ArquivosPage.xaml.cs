/*
 * Code-behind for a page that shows the given Arquivo list through an ArquivosViewModel and, when
 * an item is tapped, downloads that item's Link under its NomeExtensao while the view model's
 * IsBusy flag is set.
 */
using BriviNia.Core.Models;
using TorteLin.CustomControls;
using TorteLin.ViewModels;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ArquivosPage : ContentPage
    {
        private ArquivosViewModel vm; 
        public ArquivosPage(List<Arquivo> arquivos)
        {
            InitializeComponent();
            // The same instance goes into vm so the tap handler can toggle IsBusy on the view
            // model the page is bound to.
            this.BindingContext = vm = new ArquivosViewModel(arquivos);
        }
        private async void ItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            vm.IsBusy = true;
            var arq = e.ItemData as Arquivo;
            await DownloadArquivos.efetuarDownload(arq.Link, arq.NomeExtensao);
            vm.IsBusy = false;
        }

    }
}
