using BriviNia.Core.Models;
using TorteLin.Services.DataAcess;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace TorteLin.ViewModels
{
    /// <summary>
    /// Fetches the student's surveys and a chosen survey's question groups, and exposes them with
    /// answered/total text and a background colour for the view.
    /// </summary>
    public class CPAViewModel : BaseViewModel
    {
        #region Variaveis
        CPADataAcessService servicoCPA = new CPADataAcessService();
        public int totalPerguntas;//total de perguntas do grupo da enquete
        public int respondidas;//qtd de perguntas respondidas do grupo da enquete
        public bool existeEnquete { get; set; } 
        public bool existeGrupo { get; set; }
        public ObservableCollection<EnqueteCompleto> listEnquetes { get; set; } //lista de enquetes do funcionario para exibição na view
        public ObservableCollection<GrupoCompleto> listGrupos { get; set; }      //lista de grupos que pertencem a cada enquete.
        #endregion
        /// <summary>
        /// classe despachadora de serviços.
        /// seta alunoselecionado atraves do id.
        /// </summary>
        public CPAViewModel()
        {
            string alunoSelecionado = Settings.AlunoSelecionado.Id;
            existeEnquete = false;
        }
        /// <summary>
        /// Metodo responsavel por buscar os dados das enquetes que o aluno ainda não respondeu.
        /// prenche listEnquetes e notifica a view de sua alteração
        /// </summary>
        /// <returns></returns>
        public async Task recarregaEnquetes()
        {
            //busca a lista de enquetes do aluno
            ObservableCollection<Enquete> listaEnquetes = await servicoCPA.BuscarEnquetesAluno();
            //Converte para a lista de enquetes da ViewModel completa
            listEnquetes = new ObservableCollection<EnqueteCompleto>();
            foreach (Enquete tmp in listaEnquetes)
            {
                EnqueteCompleto tmpEnquete = new EnqueteCompleto();
                //executa os dados que faltam no objeto até estar valido
                tmpEnquete.Id = tmp.Id;
                tmpEnquete.Nome = tmp.Nome;
                tmpEnquete.QtdPerguntas = tmp.QtdPerguntas;
                tmpEnquete.QtdRespondidas = tmp.QtdRespondidas;
                listEnquetes.Add(tmpEnquete);
            }
            //verifica se existe aguma enquete para exibir ou naõ
            // Set on every reload, so a reload that returns none clears it again.
            if (listEnquetes.Count > 0)
            {
                existeEnquete = true;
            }
            else
            {
                existeEnquete = false;
            }
            //Notifica alteração
            NotifyPropertyChanged("existeEnquete");
            // The list is replaced rather than cleared, so the view must be told about the new
            // instance through this notification or it keeps showing the old collection.
            NotifyPropertyChanged("listEnquetes");
        }

        /// <summary>
        /// Metodo responsavel por buscar o conteudo da enquete referente ao id.
        /// chama o serviço para popular a variável do sistema que contem o resultado da busca e notifica a view da alteração.
        /// </summary>
        /// <param name="idEnquete">id da enquete que se deseja buscar</param>
        /// <returns></returns>
        public async Task buscaEnquete(string idEnquete)
        {
            string alunoSelecionado = Settings.AlunoSelecionado.Id;
            //busca todos os grupos de perguntas da enquete escolhida
            existeGrupo = false;
            // The second argument is passed as true on every call from this view model.
            ObservableCollection<GrupoEnquete> listaGrupoDaEnquete = await servicoCPA.BuscarGruposEnquetesAluno(idEnquete, true);
            //Converte para a lista de grupos da viewmodel completa
            listGrupos = new ObservableCollection<GrupoCompleto>();
            foreach (GrupoEnquete tmp in listaGrupoDaEnquete)
            {
                GrupoCompleto tmpGrupo = new GrupoCompleto();
                //executa os dados que faltam no objeto até estar valido
                tmpGrupo.Id = tmp.Id;
                tmpGrupo.Descricao = tmp.Descricao;
                tmpGrupo.QtdPerguntas = tmp.QtdPerguntas;
                tmpGrupo.QtdRespondidas = tmp.QtdRespondidas;
                // The group shares the same question list instance as the service result; no copy
                // is made.
                tmpGrupo.perguntas = tmp.perguntas;
                tmpGrupo.PorDisciplinaProfessor = tmp.PorDisciplinaProfessor;
                listGrupos.Add(tmpGrupo);
            }
            existeGrupo = listGrupos.Count > 0;
            //Notifica alteração
            NotifyPropertyChanged("existeGrupo");
            NotifyPropertyChanged("listGrupos");
        }
        /// <summary>
        /// Metodo responsavel por chamar o serviço que envia as alterações das respostas da pergiunta escolhida
        /// </summary>
        /// <param name="pergunta">pergunta que se deseja alterar.</param>
        /// <param name="resposta">resposta que o usuario escolheu</param>
        /// <param name="textoResposta">textp que o usuario digitou</param>
        /// <returns></returns>
        public RespostaEnquete alteraResposta(PerguntaEnquete pergunta,short resposta, string textoResposta, string idDisciplina = null, string idProfessor = null, bool excluir = false)
        {
            // Runs synchronously on the caller's thread. pergunta must not be null, since its Id
            // is read before the service is reached.
            return servicoCPA.AlteraRespostaAluno(pergunta.Id, resposta, textoResposta, idDisciplina, idProfessor, excluir);
        }
        #region classes complementares
        //Classe que é extendida a enquete padrão para completar com os dados que faltavam, sem afetar o funcionamento atual do aplicativo.
        public class EnqueteCompleto : Enquete
        {
            public string textoCompletado { get { return obterTexto(); } }
            public Color corFundo { get { return obterCor(); } }
            private string obterTexto()
            {
                // For example, 3 answered out of 10 gives "3 de 10 Perguntas Respondidas.".
                return QtdRespondidas.ToString() + " de " +QtdPerguntas.ToString() + " Perguntas Respondidas.";
            }
            private Color obterCor()
            {
                Color retorno = Color.LightCoral;
                // Only an exact match turns green, so a survey with 0 of 0 questions also shows
                // green.
                if (QtdPerguntas == QtdRespondidas)
                {
                    retorno = Color.LightGreen;
                }
                return retorno;
            }
        }
        //Classe que é extendida a Grupo de Pergunta Enquete padrão para completar com os dados que faltavam, sem afetar o funcionamento atual do aplicativo.
        public class GrupoCompleto : GrupoEnquete
        {
            public string textoCompletado { get { return obterTexto(); } }
            public Color corFundo { get { return obterCor(); } }
            private string obterTexto()
            {
                return QtdRespondidas.ToString() + " de " + QtdPerguntas.ToString() + " Perguntas Respondidas.";
            }
            private Color obterCor()
            {
                Color retorno = Color.LightCoral;
                // Same rule as for surveys: equal counts, including 0 and 0, show green; anything
                // else shows coral.
                if (QtdPerguntas == QtdRespondidas)
                {
                    retorno = Color.LightGreen;
                }
                return retorno;
            }
        }
        //Classe que é extendida a pergunta da enquete padrão para completar com os dados que faltavam, sem afetar o funcionamento atual do aplicativo.
        public class PerguntaCompleta : PerguntaEnquete
        {
            public string perguntaCompleta { get { return montarPergunta(); } }
            public string respostaCompleta { get { return montarResposta(); } }
            private string montarPergunta()
            {
                return Ordem.ToString() + " - " + Descricao;
            }
            private string montarResposta()
            {
                string retorno = "Resposta: ";
                // Each link in the chain can be missing, and any gap shows "---" instead of
                // throwing.
                if (resposta == null || resposta.opcao == null || resposta.opcao.Descricao == null)
                {
                    retorno += "---";
                }
                else
                {
                    retorno += resposta.opcao.Descricao;
                }
                return retorno;
            }
        }
        //classe responsavel pelo funcionamento do grupo de enquetes que são alimentadas por disciplina x professor
        public class Pergunta
        {
            public int ordemGrupo { get; set; } 
            public string nomeGrupo { get; set; } 
            public string nomeDisciplina { get; set; } 
            public string nomeProfessor { get; set; } 
            public string idPergunta { get; set; } 
            public string descricaoPergunta { get; set; } 
            public string resposta { get; set; } 
            public int QtdRespondidas { get; set; }
            public int QtdPerguntas { get; set; }
            public string textoCompletado { get { return obterTexto(); } }
            public Color corFundo { get { return obterCor(); } }
            private string obterTexto()
            {
                return QtdRespondidas.ToString() + " de " + QtdPerguntas.ToString() + " Perguntas Respondidas.";
            }
            private Color obterCor()
            {
                Color retorno = Color.LightGray;
                if (QtdPerguntas == QtdRespondidas)
                {
                    retorno = Color.LightGreen;
                }
                return retorno;
            }
        }
        #endregion
    }
}
