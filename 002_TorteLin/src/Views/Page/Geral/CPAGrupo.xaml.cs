/*
 * Shows a survey as a grid of question frames and saves each answer as the user gives it. On first
 * appearance the page loads the survey through CPAViewModel and builds one frame per question.
 * Only after that do picker and check box events save, so restoring stored answers while building
 * doesn't save them again. A picker change or the Salvar button goes through salvaResposta, and a
 * check box goes through salvaMultiplaEscolha. Both call vm.alteraResposta, update the answered
 * count shared with the header, and reveal the next frame, which is found by its ClassId.
 */
using BriviNia.Core.Models;
using TorteLin.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.UI.Views.Options;
using TorteLin.Services.Mensagem;

namespace TorteLin.Views.Page.Geral
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CPAGrupo : ContentPage
    {
        CPAViewModel vm;
        String idEnquete;
        /// <summary>
        /// Set once the first load finishes, so later OnAppearing calls skip reloading the survey
        /// and adding the frames to the grid again.
        /// </summary>
        Boolean ativo;
        /// <summary>
        /// Visibility given to the next frame built. carregaGrade clears it after the first
        /// unanswered question, so that question shows and the ones after it start hidden.
        /// </summary>
        Boolean mostraPergunta = true;
        /// <summary>
        /// True while the grid is built. The picker and check box handlers ignore their events
        /// until OnAppearing clears it.
        /// </summary>
        Boolean carregando = true;
        private class disciplinaProfessor
        {
            public String nomeDisciplina { get; set; }
            public String nomeProfessor { get; set; }
        }
        public CPAGrupo(String id)
        {
            InitializeComponent();
            ativo = false;
            this.idEnquete = id;

            BindingContext = vm = new CPAViewModel();
        }
        protected async override void OnAppearing()
        {
            base.OnAppearing();
            if (ativo) 
                return;
            vm.IsBusy = true;
            await vm.buscaEnquete(idEnquete);
            // Runs after the await so the groups and stored answers are already in vm when the
            // frames are built.
            carregaGrade();

            carregando = false;//Só aqui o aplicativo vai liberar as alterações dos campos. Após a tela estar pronta

            // Called after carregaGrade so the counts it computed reach the header. If every
            // question is already answered, the completion message shows on opening.
            notificaTextoTopo();
            vm.IsBusy = false;
            ativo = true;
        }
        private void salvaResposta(PerguntaEnquete p, ref Picker pckResposta, Editor textoResposta, StackLayout stkPergunta, Boolean excluir = false)
        {
            String id_disciplina = null;
            String id_professor = null;
            Boolean primeiraResposta = true;

            // A question that already holds a resposta is being edited, so saving it must not
            // raise the answered count again.
            if (p.resposta != null)
                primeiraResposta = false;

            if (p.disciplina != null)
            {
                id_disciplina = p.disciplina.Id;
                id_professor = p.disciplina.Professor.Id;
            }

            //TextFrade
            Boolean temTexto = false;
            Int32 totalCaracteres = 0;
            String descricaoComTextoFrade = "";

            // An empty description on the first option marks a text-only question, whose editor
            // must be filled before anything is saved.
            if (p.opcoes[0].Descricao == "")
                temTexto = true;

            RespostaEnquete resp = new RespostaEnquete();
            MensagemService ms = new MensagemService();
            // Picker indexes start at 0 and option Ordem at 1, so index 1 is option 2. With
            // nothing selected this gives 0.
            int opcao = pckResposta.SelectedIndex + 1;

            foreach (OpcaoEnquete o in p.opcoes)
            {
                if ((o.Ordem == opcao) && (o.temTexto == true))
                {
                    temTexto = true;
                    totalCaracteres = o.tamanhoTexto;
                    descricaoComTextoFrade = o.texto;

                    //Vai tirar os : no final caso tenha para os : não ficar repetido
                    Char vDoisPontos = descricaoComTextoFrade.ElementAt(descricaoComTextoFrade.Length - 1);
                    if (vDoisPontos.ToString() == ":")
                        descricaoComTextoFrade = descricaoComTextoFrade.Substring(0, descricaoComTextoFrade.Length - 1);

                    // For an option text "Qual?:" with tamanhoTexto 50, the trailing colon is
                    // dropped and this gives "Qual? (até 50 caracteres):".
                    descricaoComTextoFrade = descricaoComTextoFrade + " (até " + totalCaracteres.ToString() + " caracteres):";
                }
            }

            // When a complement is needed and the editor is still empty, nothing is saved. The
            // editor and its button are shown and the limit is announced; pressing Salvar later
            // calls this method again with the text.
            if (temTexto)
            {
                if (textoResposta.Text == null || textoResposta.Text == "")
                {
                    //Vai salvar somente depois de uma reposta escrita, se não a pessoa fica dando UP na setinha direcional e salvando fora do foco
                    StackLayout st = (StackLayout)pckResposta.Parent.Parent;
                    // Relies on the layout built by carregaGrade: the picker sits in its own
                    // StackLayout inside stkPergunta, whose children 2 and 3 are the editor and
                    // the Salvar button.
                    Editor e = (Editor)st.Children[2];
                    Button bDisciplina = (Button)st.Children[3];
                    if (e != null)
                    {
                        e.IsVisible = true;
                        bDisciplina.IsVisible = true;
                    }
                    // A text-only question with no option size leaves the length unlimited.
                    if (totalCaracteres > 0)
                        e.MaxLength = totalCaracteres;
                    // Editors allowing more than 20 characters get a taller box.
                    if (totalCaracteres > 20)
                        e.HeightRequest = 100;

                    ms.MostrarMensagem("Complemento", descricaoComTextoFrade);
                    return;
                }
            }

            // Both callers in this page leave excluir false, so a single-choice answer is only
            // ever stored or replaced here.
            resp = vm.alteraResposta(p, (short)opcao, textoResposta.Text, id_disciplina, id_professor, excluir);

            //Deu Erro
            if (resp == null || resp.Id == null) 
            {
                ms.MostrarMensagem("Erro", "Resposta não foi Salva!!!");
                // Clearing the picker after a failed save leaves the question showing no choice.
                pckResposta.SelectedIndex = -1;
                return;
            }
            else if (primeiraResposta)
            {
                vm.respondidas++;
                notificaTextoTopo();
            }
            if (p.resposta == null)
                p.resposta = new RespostaEnquete();

            // Copying the saved Id, option and text into p.resposta makes the next call see an
            // existing answer and skip the count.
            p.resposta.Id = resp.Id;
            p.resposta.opcao = resp.opcao;
            p.resposta.textoResposta = resp.textoResposta;

            // For the last question liberaPergunta returns a Frame that isn't in the grid, so
            // setting IsVisible has no visible effect there.
            var respondido = liberaPergunta(stkPergunta);
            if (respondido != null)
                respondido.IsVisible = true;
            textoResposta.TextColor = Color.Black;

            // Both scrolls target the question's Frame, end first and then start, and are started
            // without waiting for either to finish.
            scroll.ScrollToAsync(stkPergunta.Parent, ScrollToPosition.End, true);
            scroll.ScrollToAsync(stkPergunta.Parent, ScrollToPosition.Start, true);
        }

        /*
         * Faz todo o serviço das respostas do tipo Múltipla Escolha
         */
        private void salvaMultiplaEscolha(PerguntaEnquete p, int opcao, Boolean resposta, ref Label lblOpcao, StackLayout stkPergunta)
        {            
            try
            {
                String id_disciplina = null;
                String id_professor = null;
                Boolean primeiraRespostaMultipla = true;

                // Any stored option means the question already counts as answered.
                if (p.respostaMultipla?.Count > 0)
                    primeiraRespostaMultipla = false;

                if (p.disciplina != null)
                {
                    id_disciplina = p.disciplina.Id;
                    id_professor = p.disciplina.Professor.Id;
                }

                // The exclusion flag is the inverse of the new check state: unchecking passes
                // true, checking passes false.
                RespostaEnquete respMultipla = vm.alteraResposta(p, (short)opcao, "", id_disciplina, id_professor, !resposta);

                // Only a failed save of a checked box stops here. A failed removal still goes on
                // to update the count and the local list.
                if (resposta)
                {
                    if (respMultipla == null || respMultipla.Id == null)
                    {
                        MensagemService ms = new MensagemService();
                        ms.MostrarMensagem("Erro", "Resposta não foi Salva!!!");
                        // Failing to save a checked option turns the label red, the colour of an
                        // option not stored, and returns before the count or local list changes.
                        lblOpcao.TextColor = Color.Red;
                        return;
                    }
                }
                if (primeiraRespostaMultipla)
                {
                    vm.respondidas++;
                    notificaTextoTopo();
                }
                else if (!resposta && p.respostaMultipla.Count == 1)
                {
                    vm.respondidas--;
                    notificaTextoTopo();
                }

                if (p.respostaMultipla == null)
                    p.respostaMultipla = new List<RespostaEnquete>();

                RespostaEnquete respApenasOpcao = new RespostaEnquete();
                OpcaoEnquete opcaoVazia = new OpcaoEnquete();
                opcaoVazia.Ordem = opcao;
                respApenasOpcao.opcao = opcaoVazia;
                //não tem nada se a opção não veio da, só guarda a opção que contém a ordem
                if (resposta)
                    p.respostaMultipla.Add(respApenasOpcao);
                else
                    p.respostaMultipla.RemoveAll(r => r.opcao?.Ordem == opcao);

                var respondido = liberaPergunta(stkPergunta);
                if (respondido != null)
                    respondido.IsVisible = true;

                scroll.ScrollToAsync(stkPergunta.Parent, ScrollToPosition.End, true);
                scroll.ScrollToAsync(stkPergunta.Parent, ScrollToPosition.Start, true);

                // Final colour is green for a checked option and red for an unchecked one.
                lblOpcao.TextColor = Color.Red;
                if (resposta == true)
                    lblOpcao.TextColor = Color.Green;                
            }
            catch
            {
                // Any exception above ends in the same message, and count or list changes already
                // made before it are kept.
                new MensagemService().MostrarMensagem("Erro", "Resposta não foi Salva!!!");
            }
        }
        /// <summary>
        /// Builds one frame per question of the survey's groups, numbered in ClassId, and counts
        /// the questions and the answered ones. Questions after the first unanswered one stay
        /// hidden until liberaPergunta shows them. A single-choice question is a picker with the
        /// complement editor and its button after it; a multiple-choice one is a check box per
        /// option.
        /// </summary>
        private void carregaGrade()
        {
            int ordem = 0;
            vm.totalPerguntas = 0;
            vm.respondidas = 0;
            foreach (var grupo in vm.listGrupos)
                foreach (var p in grupo.perguntas.OrderBy(x => x.Ordem))
                {
                    // A question counts as answered with a single stored resposta or with at least
                    // one stored multiple-choice option.
                    bool respondida = p.resposta != null || p.respostaMultipla?.Count > 0;
                    vm.totalPerguntas++;
                    if (respondida)
                        vm.respondidas++;
                    string titulo = grupo.Descricao + " - " + p.Descricao;
                    if (p.disciplina != null)
                        titulo += " (" + p.disciplina.Nome + " - " + p.disciplina.Professor?.Nome + ")";
                    var stkPergunta = new StackLayout();
                    stkPergunta.Children.Add(new Label { Text = titulo, FontAttributes = FontAttributes.Bold, TextColor = Color.Black });
                    if (p.MultiplaEscolha)
                    {
                        foreach (var o in p.opcoes)
                        {
                            int opcao = o.Ordem;
                            // Copying o.Ordem into a local per option gives each check box handler
                            // its own option number.
                            bool marcada = p.respostaMultipla?.Any(r => r.opcao?.Ordem == opcao) == true;
                            var lblOpcao = new Label { Text = o.Descricao, TextColor = marcada ? Color.Green : Color.Black };
                            var chk = new CheckBox { IsChecked = marcada };
                            chk.CheckedChanged += (s, e) => { if (!carregando) salvaMultiplaEscolha(p, opcao, e.Value, ref lblOpcao, stkPergunta); };
                            stkPergunta.Children.Add(new StackLayout { Orientation = StackOrientation.Horizontal, Children = { chk, lblOpcao } });
                        }
                    }
                    else
                    {
                        var pckResposta = new Picker { Title = "Selecione uma resposta", ItemsSource = p.opcoes.Select(o => o.Descricao).ToList() };
                        var textoResposta = new Editor { Text = p.resposta?.textoResposta, IsVisible = !string.IsNullOrEmpty(p.resposta?.textoResposta) };
                        var bSalvar = new Button { Text = "Salvar", IsVisible = textoResposta.IsVisible };
                        // The stored choice is restored before the handler is attached, and
                        // carregando is still true, so this doesn't trigger a save.
                        if (p.resposta?.opcao != null)
                            pckResposta.SelectedIndex = p.resposta.opcao.Ordem - 1;
                        pckResposta.SelectedIndexChanged += (s, e) => { if (!carregando) salvaResposta(p, ref pckResposta, textoResposta, stkPergunta); };
                        bSalvar.Clicked += (s, e) => salvaResposta(p, ref pckResposta, textoResposta, stkPergunta);
                        stkPergunta.Children.Add(new StackLayout { Children = { pckResposta } });
                        stkPergunta.Children.Add(textoResposta);
                        stkPergunta.Children.Add(bSalvar);
                    }
                    // The frame goes in column 0 at row ordem, and its ClassId holds the same row
                    // number for liberaPergunta. For example, the third question built gets row 2
                    // and ClassId "2".
                    grade.Children.Add(new Frame { ClassId = ordem.ToString(), Content = stkPergunta, IsVisible = mostraPergunta }, 0, ordem++);
                    if (!respondida)
                        mostraPergunta = false;
                }
        }

        private Frame liberaPergunta(StackLayout stkPergunta)
        {
            // Returned when no next frame exists, so callers always get a Frame and never null.
            Frame proxFrame = new Frame();
            // The question's Frame carries its row number in ClassId, so a ClassId of "3" looks
            // for the frame with ClassId "4".
            int id = Convert.ToInt32(stkPergunta.Parent.ClassId);
            id++;
            View vwFrame = grade.Children.Where(x => x.ClassId == id.ToString()).FirstOrDefault();
            if (vwFrame != null)
                proxFrame = (Frame)vwFrame;

            return proxFrame;
        }
        private void notificaTextoTopo()
        {
            lblRespondidas.Text = vm.respondidas.ToString();
            lblTotalPerguntas.Text = vm.totalPerguntas.ToString();
            

            Color cor = Color.LightCoral;
            // With no questions both counts are 0 and the survey counts as complete. The message
            // shows on every call where the counts match, such as re-checking the last emptied
            // multiple-choice question.
            if(vm.totalPerguntas == vm.respondidas)
            {
                cor = Color.LightGreen;
                MensagemService ms = new MensagemService();
                ms.MostrarMensagem("QUESTIONÁRIO COMPLETO", "Parabéns. Você completou o questionário. Obrigado pela participação.");
            }
            stkTextoTopo.BackgroundColor = cor;
        }
    }
}
