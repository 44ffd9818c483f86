/*
 * Builds a weekly class timetable for the selected student, choosing between an in-person list and
 * a distance-learning list, and selects which weekday's classes to show. carregaHorario loads both
 * lists, puts one into listHorarios, creates the day-selection commands and calls gerarobjetodia.
 * gerarobjetodia preselects today's weekday and flags classes that have an online link. Each day
 * selector filters listHorarios into horarioDia, and selecionardia and notifica raise the change
 * notifications that the auto-properties lack. After loading, exactly one of HorarioDisciplina,
 * DisciplinaHorario and DisciplinaHorarioEAD is true.
 */
using TorteLin.Services;
using TorteLin.Services.DataAcess;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using static BriviNia.Core.EnumeradoresApi;
using BriviNia.Core.Models;
using Plugin.Settings;
using TorteLin.CustomControls;
using Xamarin.Forms;

namespace TorteLin.ViewModels
{
    public class GradeHorariaPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Weekday number from 0 (Sunday) to 6 (Saturday), set by gerarobjetodia. It is today when
        /// today has classes, otherwise the first day that has classes.
        /// </summary>
        public int diaInicial = 0;
        public ObservableCollection<Horario> listHorarios { get; set; }
        public ObservableCollection<Horario> horarioDia { get; set; }
        public bool notfoundIsVisible { get; set; }
        public bool temEaD { get; set; } = false;
        /// <summary>
        /// When this is true and distance-learning classes exist, carregaHorario shows the
        /// distance-learning list instead of the in-person one.
        /// </summary>
        public bool ehEaD { get; set; } = false;
        /// <summary>
        /// Online class link taken from today's classes by gerarobjetodia; empty when none of
        /// today's classes has one.
        /// </summary>
        public string Link { get; set; } = "";

        private readonly GradeHorariaAsyncDataAcessServices serviceHorario = new GradeHorariaAsyncDataAcessServices();

        public int PrimeiroDiaDaSemana { get; set; }

        public bool DomingoIsVisible { get; set; }
        public bool SegundaIsVisible { get; set; }
        public bool TercaIsVisible { get; set; } = false;
        public bool QuartaIsVisible { get; set; } = false;
        public bool QuintaIsVisible { get; set; }
        public bool SextaIsVisible { get; set; }
        public bool SabadoIsVisible { get; set; }
        public Color CorSelecionado { get; set; }
        public Color DomingoColor { get; set; }
        public Color SegundaColor { get; set; }
        public Color TercaColor { get; set; }
        public Color QuartaColor { get; set; }
        public Color QuintaColor { get; set; }
        public Color SextaColor { get; set; }
        public Color SabadoColor { get; set; }
        public ICommand SelecionaDiaDomingo { get; set; }
        public ICommand SelecionaDiaSegunda { get; set; }
        public ICommand SelecionaDiaTerca { get; set; }
        public ICommand SelecionaDiaQuarta { get; set; }
        public ICommand SelecionaDiaQuinta { get; set; }
        public ICommand SelecionaDiaSexta { get; set; }
        public ICommand SelecionaDiaSabado { get; set; }
        /// <summary>
        /// Set in carregaHorario when any weekday has three or more classes and the unit is not
        /// "EAD". DisciplinaHorario and DisciplinaHorarioEAD are derived from it.
        /// </summary>
        public bool HorarioDisciplina { get; set; } = false;
        public bool DisciplinaHorario { get; set; } = false;

        public bool DisciplinaHorarioEAD { get; set; } = false;
        public string HorarioDisciplinaText { get; set; }

        /// <summary>
        /// These three flags are evaluated once, when the view model is built, by exact comparison
        /// with the course type name, so at most one of them is true.
        /// </summary>
        public bool Regular { get; set; } = Settings.AlunoSelecionado.NomeTipoCurso == "Regular";
        public bool Graduacao { get; set; } = Settings.AlunoSelecionado.NomeTipoCurso == "Graduação";
        public bool Pos { get; set; } = Settings.AlunoSelecionado.NomeTipoCurso == "Pós";


        public ObservableCollection<DiasDaSemana> _items { get; set; }
        /// <summary>
        /// Items raises no change notification of its own; notifica raises it.
        /// </summary>
        public ObservableCollection<DiasDaSemana> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        public string DiaDaSemana { get; set; }

        public IList<CarouselSourceItems> CarouselSource { get; set; }

        public int MyPosition { get; set; }

        /// <summary>
        /// Only the title text depends on the unit: the "EAD" unit gets the per-subject title and
        /// every other unit gets the timetable title.
        /// </summary>
        public GradeHorariaPageViewModel()
        {
            temEaD = false;
            ehEaD = false;
            Link = "";

           

            if (Settings.AlunoSelecionado.NomeUnidade != "EAD")
            {
                HorarioDisciplinaText = "Grade Horária";

            }
            else
            {
                HorarioDisciplinaText = "Grade Disciplinar";
            }

        }

        /// <summary>
        /// The first assignment of Items is replaced at once by the weekday list. Both timetable
        /// lists are always fetched, because the distance-learning list is also needed to set
        /// temEaD.
        /// </summary>
        public async Task carregaHorario()
        {

            Items = new ObservableCollection<DiasDaSemana>();

            Items = await retornaDiasdaSemana();

            listHorarios = new ObservableCollection<Horario>();
            horarioDia = new ObservableCollection<Horario>();
            ObservableCollection<Horario> listHorariosPresencial = await serviceHorario.BuscarInformacoes();
            ObservableCollection<Horario> listHorariosEad = await serviceHorario.BuscarHorarioEaD();
            temEaD = listHorariosEad.Count > 0;
            // The distance-learning list is ordered by Descricao rather than by weekday, so
            // entries of one day need not be adjacent.
            if (temEaD && ehEaD)
            {
                foreach (var item in listHorariosEad.ToList().OrderBy(h => h.Descricao))
                {
                    listHorarios.Add(item);
                }


            }

            else
            {
                listHorarios = new ObservableCollection<Horario>(listHorariosPresencial.OrderBy(h => h.DiaSemana));
            }

            // With no classes, the day commands are not created and gerarobjetodia is skipped.
            if (listHorarios.Count == 0)
            {
                notfoundIsVisible = true;
                notifica();
            }
            else
            {

                SelecionaDiaDomingo = new Command(async obj => await SelecionarDiaDomingo());
                SelecionaDiaSegunda = new Command(async obj => await SelecionarDiaSegunda());
                SelecionaDiaTerca = new Command(async obj => await SelecionarDiaTerca());
                SelecionaDiaQuarta = new Command(async obj => await SelecionarDiaQuarta());
                SelecionaDiaQuinta = new Command(async obj => await SelecionarDiaQuinta());
                SelecionaDiaSexta = new Command(async obj => await SelecionarDiaSexta());
                SelecionaDiaSabado = new Command(async obj => await SelecionarDiaSabado());

                notfoundIsVisible = false;

                await gerarobjetodia();

            }

            // Counts classes per weekday and stops at the first day with three or more, but only
            // outside the "EAD" unit. Example: a Monday with 3 classes sets HorarioDisciplina,
            // while 2 classes on every day leaves it false.
            foreach (var grupo in listHorarios.GroupBy(h => h.DiaSemana)
                .Select(grupo => new { DiaSemana = grupo.Key, Contagem = grupo.Count() })
                .OrderBy(resultado => resultado.DiaSemana))
            {
                var contagem = grupo.Contagem;

                if (contagem >= 3 && Settings.AlunoSelecionado.NomeUnidade != "EAD")
                {
                    HorarioDisciplina = true;
                    break;
                }
            }

            // If HorarioDisciplina is false, exactly one of these two becomes true, depending on
            // the unit. If it is true, both are false.
            DisciplinaHorario = !HorarioDisciplina && Settings.AlunoSelecionado.NomeUnidade != "EAD";
            DisciplinaHorarioEAD = !HorarioDisciplina && Settings.AlunoSelecionado.NomeUnidade == "EAD";

            NotifyPropertyChanged("HorarioDisciplina");
            NotifyPropertyChanged("DisciplinaHorario");
            NotifyPropertyChanged("DisciplinaHorarioEAD");
        }

        /// <summary>
        /// Maps 0 to 6 onto the Sunday to Saturday selectors, the same numbering DayOfWeek uses.
        /// Any other value selects nothing but still raises the notifications.
        /// </summary>
        public async Task selecionardia(int idDia)
        {
            switch (idDia)
            {
                case 0:
                    await SelecionarDiaDomingo();
                    break;

                case 1:
                    await SelecionarDiaSegunda();
                    break;

                case 2:
                    await SelecionarDiaTerca();
                    break;

                case 3:
                    await SelecionarDiaQuarta();
                    break;

                case 4:
                    await SelecionarDiaQuinta();
                    break;

                case 5:
                    await SelecionarDiaSexta();
                    break;

                case 6:
                    await SelecionarDiaSabado();
                    break;
            }
            notifica();
        }

        /// <summary>
        /// The day selectors run synchronously. Each replaces horarioDia with a new collection
        /// without raising a change notification, which callers such as selecionardia raise. Only
        /// the Sunday selector also sets a color.
        /// </summary>
        public async Task SelecionarDiaDomingo()
        {

            var selecionados = listHorarios.Where(s => s.DiaSemana == 0);

            horarioDia = new ObservableCollection<Horario>(selecionados);
            DomingoColor = Color.Orange;
        }

        public async Task SelecionarDiaSegunda()
        {

            var selecionados = listHorarios.Where(s => s.DiaSemana == 1);

            horarioDia = new ObservableCollection<Horario>(selecionados);

        }

        public async Task SelecionarDiaTerca()
        {

            var selecionados = listHorarios.Where(s => s.DiaSemana == 2);
            horarioDia = new ObservableCollection<Horario>(selecionados);

        }

        public async Task SelecionarDiaQuarta()
        {

            var selecionados = listHorarios.Where(s => s.DiaSemana == 3);
            horarioDia = new ObservableCollection<Horario>(selecionados);

        }

        public async Task SelecionarDiaQuinta()
        {

            var selecionados = listHorarios.Where(s => s.DiaSemana == 4);
            horarioDia = new ObservableCollection<Horario>(selecionados);

        }

        public async Task SelecionarDiaSexta()
        {

            var selecionados = listHorarios.Where(s => s.DiaSemana == 5);
            horarioDia = new ObservableCollection<Horario>(selecionados);


        }

        public async Task SelecionarDiaSabado()
        {

            var selecionados = listHorarios.Where(s => s.DiaSemana == 6);
            horarioDia = new ObservableCollection<Horario>(selecionados);

        }

        /// <summary>
        /// Builds the list of weekdays that have classes by adding a day whenever it differs from
        /// the previous entry's day. It yields each day only once when listHorarios is grouped by
        /// day, as the in-person list is after sorting.
        /// </summary>
        public async Task gerarobjetodia()
        {
            int anterior = 0;
            bool primeiro = true;

            List<int> lstDias = new List<int>();

            foreach (var horario in listHorarios)
            {
                if (primeiro)
                {
                    lstDias.Add(horario.DiaSemana);
                    anterior = horario.DiaSemana;
                    PrimeiroDiaDaSemana = anterior;
                    primeiro = false;
                }
                else
                {
                    if (anterior != horario.DiaSemana)
                    {
                        lstDias.Add(horario.DiaSemana);
                        anterior = horario.DiaSemana;
                        CorSelecionado = Color.Transparent;
                    }
                }

            }

            // Looks for today's weekday among those days. The encontrou flag keeps a repeated day
            // from being handled twice. Example: classes on days 1, 3 and 5 viewed on a Wednesday
            // give diaInicial 3 and put Wednesday's classes in horarioDia.
            diaInicial = 0;
            bool encontrou = false;
            Link = "";

            foreach (var item in lstDias)
            {
                if (DateTime.Now.DayOfWeek == (DayOfWeek)item && !encontrou)
                {
                    diaInicial = item;

                    var aulaDoDia = listHorarios.Where(s => s.DiaSemana == item);
                    encontrou = true;
                    foreach (var aula in aulaDoDia)
                    {
                        // Every class today with a non-empty online link is marked aulaAgora, and
                        // Link keeps the last such link.
                        if (aula.Disciplina.LinkAulaOnline != null && aula.Disciplina.LinkAulaOnline != "")
                        {
                            Link = aula.Disciplina.LinkAulaOnline;
                            aula.aulaAgora = true;
                        }
                    }

                    await selecionardia(item);
                }
            }

            // When today has no classes, diaInicial falls back to the first day in the list, for
            // example 1 for classes on 1 and 3 viewed on a Sunday, and horarioDia is left as it
            // was.
            if (!encontrou && lstDias.Count > 0)
            {
                diaInicial = lstDias[0];
            }

            notifica();
        }

        /// <summary>
        /// Returns seven entries with ids 0 to 6 in weekday order. The first label has only a
        /// forward arrow and the last only a back arrow.
        /// </summary>
        public async Task<ObservableCollection<DiasDaSemana>> retornaDiasdaSemana()
        {
            ObservableCollection<DiasDaSemana> diasdaSemana = new ObservableCollection<DiasDaSemana>();

            DiasDaSemana horario = new DiasDaSemana(0, "Domingo >>");
            diasdaSemana.Add(horario);
            horario = new DiasDaSemana(1, "<< Segunda >>");
            diasdaSemana.Add(horario);
            horario = new DiasDaSemana(2, "<< Terça >>");
            diasdaSemana.Add(horario);
            horario = new DiasDaSemana(3, "<< Quarta >>");
            diasdaSemana.Add(horario);
            horario = new DiasDaSemana(4, "<< Quinta >>");
            diasdaSemana.Add(horario);
            horario = new DiasDaSemana(5, "<< Sexta >>");
            diasdaSemana.Add(horario);
            horario = new DiasDaSemana(6, "<< Sábado");
            diasdaSemana.Add(horario);

            return diasdaSemana;
        }

        /// <summary>
        /// Raises change notifications for the day, list and course-type properties. The layout
        /// flags are notified separately at the end of carregaHorario.
        /// </summary>
        public void notifica()
        {
            NotifyPropertyChanged("temEaD");
            NotifyPropertyChanged("Items");
            NotifyPropertyChanged("horarioDia");
            NotifyPropertyChanged("notfoundIsVisible");
            NotifyPropertyChanged("listHorarios");
            NotifyPropertyChanged("Regular");
            NotifyPropertyChanged("Graduacao");
            NotifyPropertyChanged("Pos");

        }

        public class CarouselSourceItems
        {
            public ImageSource Source { get; set; }
        }

        public class DiasDaSemana
        {
            public int id { get; set; }
            public string nomeDia { get; set; }

            public DiasDaSemana(int Id, string NomeDia)
            {
                id = Id;
                nomeDia = NomeDia;
            }
        }

        /// <summary>
        /// Registers attendance through the service using the normal class type.
        /// </summary>
        public async Task RegistraPresenca()
        {
            await serviceHorario.RegistraPresenca(TipoAula.Normal);

        }


    }
}
