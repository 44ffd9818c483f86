/*
 * Fills a calendar with inline events for the information items returned for a date, coloured by
 * information type, and opens a detail page when an event is chosen. AddAppointmentsAsync must run
 * first: it resets the service's list, loads into it, and keeps the result in listInformacao,
 * which Informacoesappointment later searches. Items whose type text is "Financeiro" open a
 * financial detail page for their student; all other items open the general information page.
 */
using static BriviNia.Core.EnumeradoresApi;
using BriviNia.Core.Models;
using TorteLin.Services.DataAcess;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Syncfusion.SfCalendar.XForms;
using Xamarin.Forms;
using TorteLin.Services;
using TorteLin.Views;
using Xamarin.CommunityToolkit.UI.Views.Options;

namespace TorteLin.ViewModels
{
    public class CalendarioViewModel : BaseViewModel
    {

        public bool notfoundIsVisible { get; set; }
        public ObservableCollection<Informacao> listInformacao { get; set; }
        public ObservableCollection<Financeiro> listFinanceiro { get; set; }
        public DateTime Date { get; set; }
        private CalendarEventCollection appointments;
        public CalendarEventCollection Appointments
        {
            get { return appointments; }
            set
            {
                appointments = value;
                // Calls this class's own OnPropertyChanged, which raises the PropertyChanged event
                // declared in this class.
                this.OnPropertyChanged("Appointments");
            }
        }
        private readonly InformacoesDataAcessService serviceInformacao = new InformacoesDataAcessService();
        private readonly FinanceiroDataAcessService serviceFinanceiro = new FinanceiroDataAcessService();
        public CalendarioViewModel()
        {
            Appointments = new CalendarEventCollection();
        }

        public async Task AddAppointmentsAsync(object obj)
        {
            // Clearing first means each call shows only the events for the newly requested date.
            // The argument is cast to DateTime, so any other type throws InvalidCastException.
            Appointments.Clear();
            DateTime data = (DateTime)obj;
            // The service fills lstTodos instead of returning a result, so the list is reset
            // before the call and no items carry over from an earlier date.
            serviceInformacao.lstTodos = new ObservableCollection<Informacao>();
            await serviceInformacao.BuscarInformacoesCalendario(data);
            listInformacao = serviceInformacao.lstTodos;
            // Sorts by start day only; Distinct relies on Informacao's equality to decide which
            // items are duplicates.
            List<Informacao> InformList = listInformacao.OrderBy(s => s.DataHoraInicio.Date).ToList().Distinct().ToList();

            foreach (Informacao informParam in InformList)
            {
                CalendarInlineEvent inlineEvent = new CalendarInlineEvent
                {
                    Subject = informParam.Descricao,
                    StartTime = informParam.DataHoraInicio,
                    EndTime = informParam.DataHoraFim,
                };

                // Types not listed in the switch keep Transparent, so their events are added
                // without a visible colour.
                var cor = Color.Transparent;
                switch (informParam.Tipo)
                {
                    case TipoInformacao.Comum:
                        cor = Color.DarkGreen;
                        break;
                    case TipoInformacao.Financeiro:
                        cor = Color.Gold;
                        break;
                    case TipoInformacao.Prova:
                        cor = Color.SaddleBrown;
                        break;
                    case TipoInformacao.Tarefa:
                        cor = Color.DarkOrange;
                        break;
                    case TipoInformacao.ATT:
                        cor = Color.Gray;
                        break;
                    default:
                        break;
                }
                inlineEvent.Color = cor;
                this.Appointments.Add(inlineEvent);
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Items are identified by exact start, end and description, and every item that matches
        /// opens a page. Being async void, the method cannot be awaited by its caller.
        /// </summary>
        public async void Informacoesappointment(DateTime dateInit, DateTime dateFinish, string description)
        {
            foreach (var item in listInformacao)
            {
                if (item.DataHoraInicio == dateInit)
                {
                    if (item.DataHoraFim == dateFinish && item.Descricao == description)
                    {
                        // The branch is chosen by the TipoTexto string, not by the Tipo enum used
                        // for colouring.
                        if(item.TipoTexto == "Financeiro")
                        {
                            AlunosDataAcessService servicoAlunos = new AlunosDataAcessService();
                            var alunos = await servicoAlunos.BuscarAlunos(true);
                            var alunosList = new ObservableCollection<Aluno>(alunos);

                            // The student is taken from the item's first IdAluno and stored in
                            // Settings as the selected student before the financial entries are
                            // fetched.
                            Settings.AlunoSelecionado = alunosList.Where(alu => alu.Id == item.IdAluno.First()).FirstOrDefault();
                            var financeiros = await serviceFinanceiro.BuscarFinanceiroAluno("");
                            listFinanceiro = new ObservableCollection<Financeiro>(financeiros);
                            // Picks the entry whose Id equals the item's LinkExterno; when none
                            // matches, null is passed to the page.
                            Financeiro financeiro = listFinanceiro.Where(s => s.Id == item.LinkExterno).FirstOrDefault();
                            await Application.Current.MainPage.Navigation.PushAsync(new FinanceiroDetalhePage(financeiro));
                        }
                        else
                        {
                            await Application.Current.MainPage.Navigation.PushAsync(new InformacaoPage(item));
                        }
                    }
                }
            }

        }
    }
}
