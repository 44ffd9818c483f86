/*
 * Builds the student's GSuite login text once, at construction, from Settings.AlunoSelecionado,
 * for display.
 */
using BriviNia.Core.Models;

namespace TorteLin.ViewModels.Customers.Dalsano
{
    public class GSuiteViewModel : BaseViewModel
    {
        public string GSuiteEmail { get; private set; }

        public string GSuitePassword { get; private set; }

        public GSuiteViewModel()
        {
            InitializeDataGSuite();
            NotifyPage();
        }

        private void InitializeDataGSuite()
        {
            var aluno = Settings.AlunoSelecionado;

            // A missing student or a blank EmailGSuite gives the same placeholder message for both
            // values; otherwise the address is the stored name plus a fixed domain.
            GSuiteEmail = string.IsNullOrWhiteSpace(aluno?.EmailGSuite) ? "E-mail não gerado!" : $"{aluno.EmailGSuite }@estudante.faculdade.example";
            GSuitePassword = string.IsNullOrWhiteSpace(aluno?.EmailGSuite) ? "E-mail não gerado!" : "<SENHA_PADRAO>";
        }

        private void NotifyPage() 
        {
            NotifyPropertyChanged("GSuiteEmail");        
        }
    }
}
