/*
 * Loads a student's class contents for a date range and shapes them for display. buscarTarefas
 * fetches the contents, sorts them newest first and, through configura, wraps each one in a
 * ConteudoFormatado whose flags say which sections to show. It also sets the empty-state and list
 * visibility and raises the change notifications. TarefasDataAula and TarefasDataEntrega then
 * regroup those rows into DataTar by class date or by due date, so they must run after
 * buscarTarefas; each clears DataTar first. reconfigura toggles the subject display for every row
 * that shares a date.
 */
using BriviNia.Core.Models;
using TorteLin.Services.DataAcess;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TorteLin.ViewModels
{
    public class TarefasViewModel : BaseViewModel
    {
        public ObservableCollection<ConteudoFormatado> listConteudosFormatados { get; set; }
        public List<Conteudo> listConteudos;
        public bool notfoundIsVisible { get; set; }
        public bool listaIsVisible { get; set; }
        public Conteudo ConteudoSelecionado;
        public string iconeImagem { get; set; }
        public List<Disciplina> Disciplinas { get; set; }
        public ObservableCollection<DataTarefa> DataTar { get; set; } = new ObservableCollection<DataTarefa>();

        /// <summary>
        /// One collapsible group in DataTar: the date text shared by its rows, the rows in list
        /// order, and whether the group starts expanded.
        /// </summary>
        public class DataTarefa
        {
            public string Data { get; set; }
            public ObservableCollection<ConteudoFormatado> TarefaOrdenado { get; set; }
            public bool Expandido { get; set; }
        }

        private readonly ConteudoAcessService serviceConteudo = new ConteudoAcessService();

        public TarefasViewModel()
        {
            listConteudos = new List<Conteudo>();
            listConteudosFormatados = new ObservableCollection<ConteudoFormatado>();
        }

        public async Task buscarTarefas(DateTime dataInicio, DateTime dataFim)
        {
            // Uses the first class of the first series of the selected student's course; an empty
            // Series or Turmas throws before any fetch.
            string idTurma = Settings.AlunoSelecionado.Curso.Series[0].Turmas[0].Id;
            Disciplinas = new List<Disciplina>();

            var lstConteudosAcess = await serviceConteudo.BuscarConteudoAluno(idTurma, null, dataInicio, dataFim);
            listConteudos = new List<Conteudo>(lstConteudosAcess);
            // configura needs this newest-first order, because it shows a date header only when a
            // row's date differs from the previous row's. For example, dates 10, 10, 9 give
            // headers on the first and third rows only.
            listConteudos = listConteudos.OrderByDescending(c => c.Data).ToList();
            // With no results the old rows are cleared in place, so the grouping methods then
            // produce an empty DataTar.
            if (listConteudos.Count == 0)
            {
                notfoundIsVisible = true;
                listaIsVisible = false;
                listConteudosFormatados.Clear();
            }
            else
            {
                configura();
                notfoundIsVisible = false;
                listaIsVisible = true;
            }
            NotifyPropertyChanged("notfoundIsVisible");
            NotifyPropertyChanged("listaIsVisible");
            NotifyPropertyChanged("listConteudosFormatados");
            NotifyPropertyChanged("PeriodoTarefa");
        }

        /// <summary>
        /// Replaces listConteudosFormatados with a new collection instead of filling the old one,
        /// which is why buscarTarefas raises its change notification afterwards.
        /// </summary>
        private void configura()
        {
            string dataFormatada = "";
            listConteudosFormatados = new ObservableCollection<ConteudoFormatado>();
            foreach (var c in listConteudos)
            {
                ConteudoFormatado cF = new ConteudoFormatado();
                cF.MostraData = false;
                cF.MostraDisciplinas = false;
                cF.MostraConteudo = false;
                cF.MostraAtividade = false;
                cF.MostraTarefa = false;
                cF.MostraDataTarefa = false;
                cF.MostraArquivos = false;
                cF.DataEntregaFormatada = "";

                // dataFormatada carries over between iterations, so every row in a run of the same
                // day gets that day's text in DataFormatada, while only the first row gets
                // MostraData.
                if (dataFormatada != c.Data.Date.ToShortDateString())
                {
                    dataFormatada = c.Data.Date.ToShortDateString();
                    cF.MostraData = true;
                }
                cF.MostraDisciplinas = false;
                if (c.ConteudoDado != null && c.ConteudoDado != "")
                {
                    cF.MostraConteudo = true;
                }

                if (c.AtividadesSala != null && c.AtividadesSala != "")
                {
                    cF.MostraAtividade = true;
                }

                if (c.TarefaCasa != null && c.TarefaCasa != "")
                {
                    cF.MostraTarefa = true;
                }

                // A DataEntregaTarefa still at DateTime.MinValue means no due date and leaves
                // DataEntregaFormatada empty; TarefasDataEntrega relies on that empty text to skip
                // the row.
                if (c.DataEntregaTarefa.Date > DateTime.MinValue.Date)
                {
                    cF.DataEntregaFormatada = c.DataEntregaTarefa.Date.ToShortDateString();
                    cF.MostraDataTarefa = true;
                }

                if (c.ListaArquivos != null && c.ListaArquivos.Count > 0)
                {
                    cF.MostraArquivos = true;
                }
                else
                {
                    cF.MostraArquivos = false;
                }

                cF.DataFormatada = dataFormatada;
                cF.Conteudo = c;

                // Gives a teacher with no photo a default image name; a null Professor would throw
                // here.
                if (c.Professor.Foto == null || c.Professor.Foto == "")
                {
                    cF.Conteudo.Professor.Foto = "profile.png";
                }
                listConteudosFormatados.Add(cF);
            }
        }

        /// <summary>
        /// Reads the clicked row's flag before the loop because that row is also in the list and
        /// flips during it. Capturing the flag first gives every row of that date the same new
        /// value.
        /// </summary>
        public void reconfigura(ConteudoFormatado conteudoFormatado)
        {
            var data = conteudoFormatado.DataFormatada;
            var mostraDisciplinas = conteudoFormatado.MostraDisciplinas;
            foreach (var cf in listConteudosFormatados)
            {
                if (cf.DataFormatada == data)
                {
                    if (mostraDisciplinas)
                    {
                        cf.MostraDisciplinas = false;
                    }
                    else
                    {
                        cf.MostraDisciplinas = true;
                    }
                    NotifyPropertyChanged("MostraDisciplinas");
                }
            }
        }

        /// <summary>
        /// The start of the default one-week range of class dates: the week that ends on the date
        /// given.
        /// </summary>
        public Task<DateTime> AddDate(DateTime data)
        {
            return Task.FromResult(data.Date.AddDays(-7));
        }

        /// <summary>
        /// Builds one group per distinct DataFormatada in the order the dates first appear, so the
        /// groups stay newest first. A Conteudo Id already in a group is not added twice.
        /// </summary>
        public async Task TarefasDataAula()
        {
            DataTar.Clear();

            foreach (ConteudoFormatado CF in listConteudosFormatados)
            {
                DataTarefa TarefasData = DataTar.ToList().Find(x => x.Data == CF.DataFormatada);
                if (TarefasData != null)
                {
                    ConteudoFormatado checkConteudo = TarefasData.TarefaOrdenado.ToList().Find(x => x.Conteudo.Id == CF.Conteudo.Id);
                    if (checkConteudo == null)
                    {
                        TarefasData.TarefaOrdenado.Add(CF);
                    }

                }
                else
                {
                    bool isDateToday;
                    // DataFormatada came from ToShortDateString, so Parse reads it back under the
                    // same current culture; only today's group starts expanded.
                    if (DateTime.Parse(CF.DataFormatada) == DateTime.Today)
                    {
                        isDateToday = true;
                    }
                    else
                    {
                        isDateToday = false;
                    }

                    DataTar.Add(new DataTarefa()
                    {
                        Data = CF.DataFormatada,
                        TarefaOrdenado = new ObservableCollection<ConteudoFormatado>
                                {
                                    CF
                                },
                        Expandido = isDateToday
                    });
                }
            }
        }

        /// <summary>
        /// Groups by due date instead. The groups follow the order in which due dates first appear
        /// in the newest-first list, not due-date order.
        /// </summary>
        public async Task TarefasDataEntrega()
        {
            DataTar.Clear();

            foreach (ConteudoFormatado CF in listConteudosFormatados)
            {
                // Rows with no due date have an empty DataEntregaFormatada and are left out of
                // every group.
                if (!string.IsNullOrEmpty(CF.DataEntregaFormatada))
                {
                    DataTarefa TarefasData = DataTar.ToList().Find(x => x.Data == CF.DataEntregaFormatada);
                    if (TarefasData != null)
                    {
                        ConteudoFormatado checkConteudo = TarefasData.TarefaOrdenado.ToList().Find(x => x.Conteudo.Id == CF.Conteudo.Id);
                        if (checkConteudo == null)
                        {
                            TarefasData.TarefaOrdenado.Add(CF);
                        }

                    }
                    else
                    {
                        bool isDateToday;
                        if (DateTime.Parse(CF.DataEntregaFormatada) == DateTime.Today)
                        {
                            isDateToday = true;
                        }
                        else
                        {
                            isDateToday = false;
                        }

                        DataTar.Add(new DataTarefa()
                        {
                            Data = CF.DataEntregaFormatada,
                            TarefaOrdenado = new ObservableCollection<ConteudoFormatado>
                                {
                                    CF
                                },
                            Expandido = isDateToday
                        });
                    }
                }
            }
        }
    }
}
