/*
 * Loads publications from the information service, keeps only those that list disciplines, and
 * orders them newest first. From them it builds one entry per professor, each carrying a
 * comma-separated string of the discipline names that professor appears with. buscaAreaProfessor
 * rebuilds both lists on every call and chooses between the empty-state view and the list view. It
 * then raises change notifications for all four bound properties, because they are plain
 * auto-properties that raise none themselves. ProfessorCompleto copies a Professor's identifying
 * fields and adds the discipline string.
 */
using Newtonsoft.Json;
using static BriviNia.Core.EnumeradoresApi;
using BriviNia.Core.Models;
using TorteLin.Services.DataAcess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.UI.Views.Options;

namespace TorteLin.ViewModels
{
    public class AreaProfessorViewModel : BaseViewModel
    {
        public Informacao InformacaoSelecionado;

        public System.Collections.ObjectModel.ObservableCollection<Informacao> listPublicacoes { get; set; }

        public bool notfoundIsVisible { get; set; }
        public bool listaIsVisible { get; set; }

        public string iconeImagem { get; set; }
        public List<ProfessorCompleto> Professores { get; set; }

        private readonly InformacoesDataAcessService servicePublicacao = new InformacoesDataAcessService();

        public AreaProfessorViewModel()
        {
            var dataInicio = Settings.Usuario.PeriodoLetivoPadrao.DataInicio;
            var dataFinal = Settings.Usuario.PeriodoLetivoPadrao.DataFim;
            Professores = new List<ProfessorCompleto>();
        }

        public async Task buscaAreaProfessor()
        {
            Professores = new List<ProfessorCompleto>();
            listPublicacoes = await servicePublicacao.BuscaAreaProfessor();
            listPublicacoes = new System.Collections.ObjectModel.ObservableCollection<Informacao>(listPublicacoes);
            // Publications with a null Disciplines collection are dropped here, so the nested loop
            // below can walk atividade.Disciplinas without a null check.
            listPublicacoes = new System.Collections.ObjectModel.ObservableCollection<Informacao>(listPublicacoes.Where(p => p.Disciplinas != null).OrderByDescending(c => c.DataHoraPublicacao));
            if (listPublicacoes.Count == 0)
            {
                notfoundIsVisible = true;
                listaIsVisible = false;
            }
            else
            {
                notfoundIsVisible = false;
                listaIsVisible = true;
                foreach(var atividade in listPublicacoes)
                {
                    foreach(var DisciplinasProfessor in atividade.Disciplinas)
                    {
                        bool addProfBoll = false;
                        // Professors are matched by Id, so one professor seen in several
                        // publications or disciplines ends up as a single entry.
                        var prof = Professores.Where(pro => pro.Id == DisciplinasProfessor.Professor.Id).FirstOrDefault();
                        if(prof == null)
                        {
                            prof = new ProfessorCompleto(DisciplinasProfessor.Professor);
                            addProfBoll = true;
                        }
                        if(prof.Disciplinas == null)
                        {
                            prof.Disciplinas = DisciplinasProfessor.Nome;
                        }
                        else if(!(prof.Disciplinas.Split(new[] { ", " }, StringSplitOptions.None).Contains(DisciplinasProfessor.Nome)))
                        {
                            prof.Disciplinas += ", "+ DisciplinasProfessor.Nome;
                        }
                        if(addProfBoll)
                        {
                            Professores.Add(prof);
                        }
                        // The check runs for every discipline, so an empty or null incoming photo
                        // also replaces the photo on an entry that already exists.
                        if(DisciplinasProfessor.Professor.Foto == null || DisciplinasProfessor.Professor.Foto == "")
                        {
                            prof.Foto = "profile.png";
                        }
                    }
                }
                // The sort runs once, after all publications are merged, and orders entries
                // alphabetically by Nome.
                Professores.Sort((x, y) => x.Nome.CompareTo(y.Nome));
            }
            NotifyPropertyChanged("Professores");
            NotifyPropertyChanged("listPublicacoes");
            NotifyPropertyChanged("notfoundIsVisible");
            NotifyPropertyChanged("listaIsVisible");
        }
    }
    public class ProfessorCompleto : Professor{
        /// <summary>
        /// With no argument, the entry starts empty. Otherwise Apelido, Foto, Id and Nome are
        /// copied. Disciplinas always starts null, which buscaAreaProfessor treats as meaning no
        /// discipline has been recorded yet.
        /// </summary>
        public ProfessorCompleto(Professor professor = null)
        {
            if(professor != null)
            {
                Apelido = professor.Apelido;
                Foto = professor.Foto;
                Id = professor.Id;
                Nome = professor.Nome;
            }
            
        }
        public string Disciplinas { get; set; }
    }
}
