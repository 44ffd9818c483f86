/*
 * Shows a list of Informacao items loaded through ListaInformacaoViewModel, filtered in one of
 * three ways picked by the constructor used. Each constructor runs the shared initializer, then
 * stores a search mode and its inputs in fields. OnAppearing reads that mode, awaits the matching
 * view model query and re-sorts the results newest first. Tapping an item opens either a financial
 * detail page, after looking up the student and the record, or the item's own page.
 */
using Plugin.Media.Abstractions;
using TorteLin.Helpers;
using TorteLin.Services;
using TorteLin.Services.DataAcess;
using TorteLin.ViewModels;
using static BriviNia.Core.EnumeradoresApi;
using BriviNia.Core.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListaInformacaoPage : ContentPage
    {
        ListaInformacaoViewModel vm;
        DateTime DataInicio;
        DateTime DataFim;
        List<TipoInformacao> LstTipos;
        List<TipoStatusNotificacao> LstStatus;
        ObservableCollection<Informacao> List;
        readonly FinanceiroDataAcessService serviceFinanceiro = new FinanceiroDataAcessService();
        public ObservableCollection<Financeiro> listFinanceiro { get; set; }

        /// <summary>
        /// Every constructor calls this first. It builds the XAML controls and the view model
        /// before any field is assigned. The MinValue dates and empty collections are only defaults
        /// that the constructor then overwrites.
        /// </summary>
        void inicializaListaInformacaoPage()
        {
            InitializeComponent();
            On<iOS>().SetUseSafeArea(true);
            BindingContext = vm = new ListaInformacaoViewModel();
            DataInicio = DateTime.MinValue;
            DataFim = DateTime.MinValue;
            LstTipos = new List<TipoInformacao>();
            LstStatus = new List<TipoStatusNotificacao>();
            List = new ObservableCollection<Informacao>();
        }

        /// <summary>
        /// Picks the query in OnAppearing. A value no case matches skips the switch, so
        /// vm.listInformacao is sorted as the view model already holds it.
        /// </summary>
        string tipoBusca = "";

        public ListaInformacaoPage(DateTime dataInicio, DateTime dataFim, List<TipoInformacao> lstTipos = null, string titulo="")
        {
            inicializaListaInformacaoPage();
            tipoBusca = "InicioFimTipos";
            DataInicio = dataInicio;
            DataFim = dataFim;
            // lstTipos is null when the caller omits it. It replaces the empty list from the
            // initializer, so null goes on to the view model.
            LstTipos = lstTipos;
            Title = titulo;
        }

        public ListaInformacaoPage(List<TipoStatusNotificacao> lstStatus, List<TipoInformacao> lstTipos = null, string titulo = "")
        {
            inicializaListaInformacaoPage();
            vm.IsBusy = true;
            tipoBusca = "StatusTipos";
            LstStatus = lstStatus;
            LstTipos = lstTipos;
            Title = titulo;
            vm.IsBusy = false;
        }

        public ListaInformacaoPage(ObservableCollection<Informacao> list, string titulo = "", bool porData = false)
        {
            inicializaListaInformacaoPage();
            vm.IsBusy = true;
            tipoBusca = "ListaInformacao";
            List = list;
            Title = titulo;
            vm.IsBusy = false;
        }

        /// <summary>
        /// Runs every time the page appears, so the query runs again when the user returns from a
        /// pushed detail page.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            vm.IsBusy = true;

            switch (tipoBusca)
            {
                case "InicioFimTipos":
                    await vm.buscaInformacao(DataInicio, DataFim, LstTipos, true);
                    break;
                case "StatusTipos":
                    await vm.buscaInformacao(LstStatus,LstTipos, true);
                    break;
                case "ListaInformacao":
                    await vm.buscaInformacao(List, true);
                    break;
            }

            // The sort builds a new collection rather than reordering in place. For example, items
            // starting at 09:00 and 10:00 end up with 10:00 first.
            vm.listInformacao = new ObservableCollection<Informacao>(vm.listInformacao.OrderByDescending(d => d.DataHoraInicio).ToList());
            vm.notificaPagina();
            vm.IsBusy = false;
        }

        private async void ItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            vm.IsBusy = true;
            Informacao informacao = e.ItemData as Informacao;
            // The student whose Id equals the first IdAluno becomes Settings.AlunoSelecionado
            // before BuscarFinanceiroAluno runs. The record whose Id equals LinkExterno is passed
            // on, and obj is null if none matches.
            if (informacao.TipoTexto == "Financeiro")
            {
                AlunosDataAcessService servicealuno = new AlunosDataAcessService();
                ObservableCollection<Aluno> listaAlunos = new ObservableCollection<Aluno>(await servicealuno.BuscarAlunos(true));
                Settings.AlunoSelecionado = listaAlunos.Where(alu => alu.Id == informacao.IdAluno.First()).FirstOrDefault();

                ObservableCollection<Financeiro> response = await serviceFinanceiro.BuscarFinanceiroAluno("");
                listFinanceiro = new ObservableCollection<Financeiro>(response);
                Financeiro obj = listFinanceiro.Where(s => s.Id == informacao.LinkExterno).FirstOrDefault();

                await Navigation.PushAsync(new FinanceiroDetalhePage(obj));
            }
            else
            {
                // The item is removed and reinserted at the same index to raise collection change
                // notifications for that row. This happens once PushAsync completes, which is when
                // the new page is pushed, not when it closes.
                int ind = vm.listInformacao.IndexOf(informacao);
                await Navigation.PushAsync(new InformacaoPage(informacao));
                vm.listInformacao.RemoveAt(ind);
                vm.listInformacao.Insert(ind, informacao);
            }
            vm.IsBusy = false;
        }
    }
}
