/*
 * Loads a student's grades by stage in two steps: carregaEtapas fills the stage list, sorted by
 * Ordem, and SelecionarCmd then loads one stage's grades by its id, sorted by the subject's Ordem.
 * Each step replaces its collection rather than changing it, so each one raises
 * NotifyPropertyChanged for bindings to pick up the new instance. The selected student and the
 * screen flags are copied from Settings once, in the constructor, and the view model does not see
 * later changes to them.
 */
using BriviNia.Core.Models;
using TorteLin.Services.DataAcess;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace TorteLin.ViewModels
{
    /// <summary>
    /// Grades per stage: the stages of the student's series, and the subjects' grades of the
    /// picked one.
    /// </summary>
    public class NotasEtapaViewModel : BaseViewModel
    {
        private readonly NotasDataAcessService serviceNotas = new NotasDataAcessService();
        public ObservableCollection<Etapa> listaEtapas { get; set; } = new ObservableCollection<Etapa>();
        public ObservableCollection<NotasEtapa> listGrupoEtapasHorizontal { get; set; } = new ObservableCollection<NotasEtapa>();
        public Etapa etapaSelecionada { get; set; }
        public DisponibilidadeTelas TelasDisponiveis { get; set; }

        public NotasEtapaViewModel()
        {
            alunoSelecionado = Settings.AlunoSelecionado;
            TelasDisponiveis = Settings.TelasDisponiveis;
        }

        public async Task carregaEtapas()
        {
            // OrderBy reads Ordem from every stage, so a null entry from the service would throw
            // here.
            listaEtapas = new ObservableCollection<Etapa>((await serviceNotas.BuscaEtapasSerie()).OrderBy(e => e.Ordem));
            NotifyPropertyChanged("listaEtapas");
        }

        public async Task SelecionarCmd(string idEtapa)
        {
            // A subject's Disciplina defaults to a new object. It is null here only if the service
            // sets it to null, and then OrderBy throws.
            listGrupoEtapasHorizontal = new ObservableCollection<NotasEtapa>((await serviceNotas.BuscaNotasEtapas(idEtapa)).OrderBy(n => n.Disciplina.Ordem));
            NotifyPropertyChanged("listGrupoEtapasHorizontal");
        }

        public async Task<string> solicitaBoletim() => await serviceNotas.linkBoletim();

        public async Task<string> solicitaFichaAproveitamento(string id) => await serviceNotas.linkFichaAproveitamento(id);
    }
}
