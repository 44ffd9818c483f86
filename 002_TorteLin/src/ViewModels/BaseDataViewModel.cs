/*
 * Shared base for screens that pick an academic period and a student. recarregaPeriodos refreshes
 * periods through the login service and copies them from Settings.Usuario into ListaPeriodos.
 * recarregaPickerPeriodoAsync then fills a Picker from that list, so recarregaPeriodos must run
 * first. mudaPeriodoPadrao makes the picked period the default and reloads students; if none come
 * back, it restores the previous user and period and shows a warning. atualizaListaAlunos and the
 * selecionarAluno overloads keep the selected student in step with Settings.AlunoSelecionado.
 */
using BriviNia.Core.Models;
using TorteLin.Services.DataAcess;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TorteLin.ViewModels
{
    public class BaseDataViewModel : BaseViewModel
    {
        private MenuPrincipalViewModel vm;
        private PeriodoLetivo periodoAnterior;
        private Usuario usuarioAnterior;
        public ObservableCollection<Aluno> listaAlunos { get; set; }
        private List<Aluno> Alunos { get; set; }

        public ObservableCollection<PeriodoLetivo> ListaPeriodos { get; set; }
        private PeriodoLetivo _selectedPeriodo { get; set; }
        /// <summary>
        /// A different period updates the Periodo label and is written into Settings as the user's
        /// default period.
        /// </summary>
        public PeriodoLetivo SelectedPeriodo
        {
            get => _selectedPeriodo;
            set
            {
                if (_selectedPeriodo != value)
                {
                    _selectedPeriodo = value;

                    Periodo = "Periodo Selecionado: "+_selectedPeriodo.NomePeriodo;

                    Usuario usuarioAtual = new Usuario();
                    usuarioAtual = Settings.Usuario;
                    usuarioAtual.PeriodoLetivoPadrao = value;
                    Settings.Usuario = usuarioAtual; 
                }
            }
        }


        private string _periodo { get; set; }
        public string Periodo
        {
            get => _periodo;
            set
            {
                if (_periodo != value)
                {
                    _periodo = value;
                }

            }
        }

        public async Task recarregaPeriodos()
        {
            LoginDataAcessService servicoLogin = new LoginDataAcessService();

            await servicoLogin.buscaPeriodos(Settings.Token);
            ListaPeriodos = new ObservableCollection<PeriodoLetivo>();
            foreach (PeriodoLetivo item in Settings.Usuario.PeriodosLetivos)
            {
                ListaPeriodos.Add(item);
            }
            
        }

        /// <summary>
        /// The Picker holds only NomePeriodo strings, in ListaPeriodos order, so a Picker index
        /// equals the position in ListaPeriodos.
        /// </summary>
        public async Task<Picker> recarregaPickerPeriodoAsync(Picker PckPeriodo)
        {
            PckPeriodo.Items.Clear();
            foreach (PeriodoLetivo periodo in ListaPeriodos)
            {
                PckPeriodo.Items.Add(periodo.NomePeriodo);
            }

            PckPeriodo = await selecionaPeriodoAsync(PckPeriodo);

            return PckPeriodo;
        }

        private async Task<Picker> selecionaPeriodoAsync(Picker PckPeriodo)
        {
            // cont tracks the position in ListaPeriodos. If several periods share the default's
            // name, the last one is selected; if none matches, SelectedIndex is left as it was.
            int cont = 0;

            foreach (PeriodoLetivo periodo in ListaPeriodos)
            {
                if (periodo.NomePeriodo == Settings.Usuario.PeriodoLetivoPadrao.NomePeriodo)
                {
                    PckPeriodo.SelectedIndex = cont;
                }
                cont++;
            }


            return PckPeriodo;
        }

        public async Task<Picker> mudaPeriodoPadrao(Picker PckPeriodo)
        {
            // Deep copies are taken before SelectedPeriodo overwrites the default inside
            // Settings.Usuario, so the earlier state can be put back if the new period returns no
            // students.
            periodoAnterior = Settings.CreateDeepCopy(Settings.Usuario.PeriodoLetivoPadrao);
            usuarioAnterior = Settings.CreateDeepCopy(Settings.Usuario);

            // Picking the period that is already the default does nothing; periods are compared by
            // name.
            if (PckPeriodo.SelectedItem.ToString() != Settings.Usuario.PeriodoLetivoPadrao.NomePeriodo)
            {
                foreach (PeriodoLetivo periodo in ListaPeriodos)
                {
                    if (periodo.NomePeriodo == PckPeriodo.SelectedItem.ToString())
                    {
                        SelectedPeriodo = periodo;

                        AlunosDataAcessService servicoAlunos = new AlunosDataAcessService();

                        // The fetch runs after SelectedPeriodo has stored the new default. An
                        // empty result is treated as a period that cannot be accessed.
                        listaAlunos = await servicoAlunos.BuscarAlunos(true);

                        Alunos = new List<Aluno> (listaAlunos);

                        listaAlunos = new ObservableCollection<Aluno>(Alunos.OrderBy(a => a.Nome).ToList());

                        if (listaAlunos.Count > 0)
                        {
                            await atualizaListaAlunos();
                        }
                        else
                        {
                            // The user is restored first, then SelectedPeriodo, so the old period
                            // is back both in Settings and in the Periodo text. The Picker is set
                            // back by name.
                            Settings.Usuario = usuarioAnterior;
                            SelectedPeriodo = periodoAnterior;

                            PckPeriodo.SelectedItem = periodoAnterior.NomePeriodo;

                            await Application.Current.MainPage.DisplayAlert("", "Esse Período Letivo não pode ser acessado! Por favor escolha outro ou entre em contato com a secretaria da instituição para liberação.", "ok");

                            // Students are reloaded for the restored period so the screen does not
                            // keep the empty list.
                            await atualizaListaAlunos();
                        }
                        
                    }
                }
            }

            return PckPeriodo;
        }

        public async Task atualizaListaAlunos()
        {
            AlunosDataAcessService servicoAlunos = new AlunosDataAcessService();

            // Fetches, sorts by Nome and resolves the selection before notifying, because
            // listaAlunos and alunoSelecionado raise no change events of their own.
            listaAlunos = await servicoAlunos.BuscarAlunos(true);

            Alunos = new List<Aluno>(listaAlunos);

            listaAlunos = new ObservableCollection<Aluno>(Alunos.OrderBy(a => a.Nome).ToList());
            await selecionarAluno();
            NotifyPropertyChanged("listaAlunos");
            NotifyPropertyChanged("alunoSelecionado");
        }

        public async Task atualizaNotificacoesPendentes()
        {
            InformacoesDataAcessService servicoInformacoes = new InformacoesDataAcessService();

            await servicoInformacoes.buscarNotificacoesPendentes();
        }

        public async Task selecionarAluno()
        {
            // Starts from a blank Aluno, which remains the selection when no student is stored in
            // Settings.
            alunoSelecionado = new Aluno();
            if (Settings.AlunoSelecionado != null)
            {
                bool alunoIsPresent = false;
                // The stored student is matched by IdMatricula, so the freshly loaded object
                // replaces the stored one.
                foreach (Aluno aluno in listaAlunos)
                {
                    if (aluno.IdMatricula == Settings.AlunoSelecionado.IdMatricula)
                    {
                        alunoSelecionado = aluno;
                        alunoIsPresent = true;
                    }
                }

                // With an empty list the blank Aluno stays the selection.
                if (!alunoIsPresent && listaAlunos.Count > 0)
                {
                    alunoSelecionado = listaAlunos[0];
                }
            }

            // Wraps the enrolment number in parentheses for display; the wrapped value is what
            // gets stored in Settings. A number already wrapped is not wrapped again.
            alunoSelecionado.Matricula = "(" + alunoSelecionado.Matricula?.Trim('(', ')') + ")";

            // Even the blank Aluno is stored; a null Matricula becomes "()".
            Settings.AlunoSelecionado = alunoSelecionado;
        }

        public async Task selecionarAluno(Aluno aluno)
        {
            alunoSelecionado = aluno;

            // The passed object is modified in place; its parentheses are stripped first, so
            // selecting the same instance twice keeps a single pair.
            alunoSelecionado.Matricula = "(" + alunoSelecionado.Matricula?.Trim('(', ')') + ")";

            Settings.AlunoSelecionado = alunoSelecionado;
        }

        /// <summary>
        /// Lets callers raise the student-list and selection notifications after changing those
        /// values directly.
        /// </summary>
        public void notificaAlunos()
        {
            NotifyPropertyChanged("listaAlunos");
            NotifyPropertyChanged("alunoSelecionado");
        }
    }
}
