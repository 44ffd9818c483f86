/*
 * Builds the home screen: a grid of tiles, a period picker and a student carousel, all bound to a
 * MenuPrincipalViewModel. The constructor builds the tiles and, when Settings already holds a user
 * and a student list, fills the view model and loads the period picker. OnAppearing refills the
 * view model from Settings each time the page shows, then refreshes notifications, icons and data.
 * Changing the period or the student goes through the view model and reloads data, with the tile
 * area disabled meanwhile. The tap handlers set IsBusy around their work, and dataInicio and
 * dataFim are page state shared by the handlers that open information lists.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Essentials;
using TorteLin.ViewModels;
using BriviNia.Core.Models;
using TorteLin.Helpers;
using static BriviNia.Core.EnumeradoresApi;
using TorteLin.CustomControls;
using TorteLin.Services;
using CarouselView.FormsPlugin.Abstractions;
using TorteLin.Views.Page.Cliente.Dalsano;
using TorteLin.Services.DataAcess;

namespace TorteLin.Views.Page.Geral
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPrincipalPage : ContentPage
    {
        /// <summary>
        /// Both the page's BindingContext and the object the handlers call, so the tile visibility
        /// bindings and the busy indicator read the same instance.
        /// </summary>
        private MenuPrincipalViewModel vm;
        /// <summary>
        /// Start of the date range passed to ListaInformacaoPage; OnAppearing resets it to the
        /// default period, and the list handlers overwrite it.
        /// </summary>
        private DateTime dataInicio;
        private DateTime dataFim;
        private string idMatriculaRenovacao;
        /// <summary>
        /// Starts at -1 so the first PositionSelected, whose position is not negative, always
        /// counts as a change.
        /// </summary>
        private int posicaoCarousel = -1;

        /// <summary>
        /// Filled by abreItemAsync with the student's charges, then searched for the one a tapped
        /// notice points to.
        /// </summary>
        public ObservableCollection<Financeiro> listFinanceiro { get; set; }

        public MenuPrincipalPage()
        {
            InitializeComponent();
            // The view model is set before montaMenu so the tiles' TelasDisponiveis bindings have
            // a context as soon as they are added.
            this.BindingContext = vm = new MenuPrincipalViewModel();
            montaMenu();

            // On iOS this keeps the page's content inside the safe area of the screen.
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);

            vm.IsBusy = true;

            // Both lists share one handler; abreItemAsync picks the destination from the tapped
            // item's TipoTexto.
            lsvInformacao.ItemTapped += ItemTapped;
            lsvAlerta.ItemTapped += ItemTapped;

            // Both values are checked because carregaComponentes reads the user's periods and the
            // student list.
            if (Settings.listaAlunos != null && Settings.Usuario != null)
            {
                carregaComponentes(
                    Settings.Usuario.PeriodosLetivos,
                    Settings.listaAlunos.ToList(),
                    Settings.Usuario.PeriodoLetivoPadrao,
                    Settings.AlunoSelecionado);
                // PeriodoLetivo is async void and is not awaited, so it keeps running and setting
                // IsBusy after the constructor returns.
                PeriodoLetivo();
            }

            vm.IsBusy = false;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            vm.IsBusy = true;

            // Changing HeightRequest on each appearance makes the carousel lay out again: 110
            // becomes 111, and on the next appearance 111 becomes 110.
            if (carousel.HeightRequest == 110)
            {
                carousel.HeightRequest = 111;
            }
            else
            {
                carousel.HeightRequest = 110;
            }

            // Movido para baixo do carrossel para em dispositivos lento, dar tempo do carrossel carregar.
            dataInicio = Settings.Usuario.PeriodoLetivoPadrao.DataInicio.Date;
            dataFim = Settings.Usuario.PeriodoLetivoPadrao.DataFim.Date;

            if (Settings.listaAlunos != null)
            {
                carregaComponentes(
                Settings.Usuario.PeriodosLetivos,
                Settings.listaAlunos.ToList(),
                Settings.Usuario.PeriodoLetivoPadrao,
                Settings.AlunoSelecionado);
            }

            // The three refreshes run one after another in this order, each awaited before the
            // next starts.
            await vm.atualizaNotificacoesPendentes();
            await vm.AtualizaIcones();
            await vm.AtualizarDados();

            MessagingService notification = new MessagingService();
            notification.RestoreLogOut();

            vm.IsBusy = false;
        }

        /// <summary>
        /// One tile per screen the home menu opens, each shown by its TelasDisponiveis flag.
        /// </summary>
        private void montaMenu()
        {
            // Each tuple holds the icon glyph text, the caption, the name of the TelasDisponiveis
            // property that controls visibility, and the tap handler. Tela must match that
            // property name exactly. If it does not, the binding fails and the frame keeps its
            // default visibility.
            var tiles = new (string Icone, string Texto, string Tela, EventHandler Acao)[]
            {
                ("\uE227", "Financeiro", "Financeiro", tapFinanceiro),
                ("\uE80C", "Notas", "Notas", tapNotas),
                ("\uE8B5", "Horário", "Horario", tapHorario),
                ("\uE614", "Faltas", "Faltas", tapFrequencia),
                ("\uE879", "Catraca", "Catraca", tapCatraca),
                ("\uE873", "Provas", "CronogramaProvas", tapProvas),
                ("\uE85D", "Tarefas", "Tarefas", tapConteudos),
                ("\uE002", "Ocorrências", "Ocorrencia", tapOcorrencias),
                ("\uE7EF", "Professores", "MuralProfessor", tapProfessor),
                ("\uE916", "Calendário", "Calendario", tapCalendario),
                ("\uE878", "Eventos", "Eventos", tapEventos),
                ("\uE0BF", "Informativo", "Informativo", tapAvisos),
                ("\uE7F4", "Alertas", "Alerta", tapAlertas),
                ("\uE873", "Documentos", "Documentos", tapDocumentos),
                ("\uE89C", "Solicitar Documentos", "DocumentosSolicitacao", tapDocumentosSolicitacao),
                ("\uE04B", "Aulas", "VideoAula", tapAulas),
                ("\uE0B0", "Fale Conosco", "FaleConosco", tapFaleConosco),
                ("\uE8AF", "CPA", "CPA", tapCPA),
                ("\uE80B", "PositivoON", "PositivoON", tapDinamicoPositivoon),
                ("\uE80B", "Portal EaD", "EAD", tapDalsanoEaD),
                ("\uE431", "Biblioteca Virtual", "BibliotecaVirtual", tapDalsanoBibliotecaVirtual),
                ("\uE431", "Minha Biblioteca", "MinhaBiblioteca", tapDalsanoMinhaBiblioteca),
                ("\uE0BE", "GSuite", "GSuite", TapDalsanoGSuite),
                ("\uE7FD", "Rematrícula", "MatriculaOnline", ReMatricula_Clicked),
                ("\uE8B8", "Configurações", "Configuracao", tapConfiguracao),
            };
            // Tiles wrap onto new rows when a row is full, and the remaining space on each row is
            // spread evenly between them.
            var grade = new FlexLayout { Wrap = FlexWrap.Wrap, JustifyContent = FlexJustify.SpaceEvenly };
            foreach (var tile in tiles)
            {
                // Each frame gets its own recognizer, so a tap runs only the handler from that
                // tile's tuple.
                var toque = new TapGestureRecognizer();
                toque.Tapped += tile.Acao;
                var frame = new Frame
                {
                    Style = (Style)Xamarin.Forms.Application.Current.Resources["StyleMenuItensSuperior"],
                    Margin = 4,
                    Content = new StackLayout
                    {
                        Children =
                        {
                            new Label { Text = tile.Icone, Style = (Style)Xamarin.Forms.Application.Current.Resources["StyleIconsMenuSuperiorItensMaterial"] },
                            new Label { Text = tile.Texto, Style = (Style)Xamarin.Forms.Application.Current.Resources["StyleMenuSuperiorItens"] }
                        }
                    }
                };
                frame.GestureRecognizers.Add(toque);
                // The path is resolved against the inherited BindingContext. For the Notas tile it
                // becomes "TelasDisponiveis.Notas".
                frame.SetBinding(IsVisibleProperty, "TelasDisponiveis." + tile.Tela);
                grade.Children.Add(frame);
            }
            // The grid is added once here; montaMenu is called only from the constructor, so a
            // second call would add a second grid.
            ItensMenu.Children.Add(grade);
        }

        private async void PeriodoLetivo()
        {
            vm.IsBusy = true;
            // The periods are reloaded before the picker is rebuilt from them, and the picker the
            // view model returns replaces the current one.
            await vm.recarregaPeriodos();
            this.PckPeriodo = await vm.recarregaPickerPeriodoAsync(this.PckPeriodo);
            vm.IsBusy = false;
        }

        private async void PckPeriodo_SelectedIndexChanged(object sender, EventArgs e)
        {
            vm.IsBusy = true;
            ItensMenu.IsEnabled = false;

            // Index -1 means nothing is selected. The name check means that selecting the period
            // that is already the default, for example after the picker is rebuilt, does not
            // trigger a reload.
            if (PckPeriodo.SelectedIndex != -1 && PckPeriodo.SelectedItem.ToString() != Settings.Usuario.PeriodoLetivoPadrao.NomePeriodo)
            {
                // The default period is changed first, and data is then reloaded for it.
                this.PckPeriodo = await vm.mudaPeriodoPadrao(PckPeriodo);
                await vm.AtualizarDados();
            }

            // The tiles are enabled again after the awaited work, so taps cannot open pages while
            // a period change is in progress.
            ItensMenu.IsEnabled = true;
            vm.IsBusy = false;
        }

        private void carregaComponentes(
                List<PeriodoLetivo> periodos,
                List<Aluno> alunos,
                PeriodoLetivo periodo,
                Aluno aluno)
        {
            vm.IsBusy = true;
            // The lists are copied into new ObservableCollections, so the view model's collections
            // are separate from the lists passed in.
            vm.ListaPeriodos = new ObservableCollection<PeriodoLetivo>(periodos);
            vm.listaAlunos = new ObservableCollection<Aluno>(alunos);
            vm.SelectedPeriodo = periodo;
            vm.alunoSelecionado = aluno;
            // The student and icon updates read the lists and selections assigned just above.
            vm.notificaAlunos();
            vm.AtualizaIcones();
            vm.IsBusy = false;
        }

        public async void Handle_PositionSelected(object sender, PositionSelectedEventArgs e)
        {
            vm.IsBusy = true;
            ItensMenu.IsEnabled = false;

            // Events for the position already handled are ignored, so a repeated selection does
            // not reload anything.
            if (posicaoCarousel != (sender as CarouselViewControl).Position)
            {
                posicaoCarousel = (sender as CarouselViewControl).Position;
                // The student shown at the new position is read back from the carousel's own item
                // source.
                Aluno alunoSelecionado = (sender as CarouselViewControl).ItemsSource.GetItem(posicaoCarousel) as Aluno;

                // The current selection's IdMatricula string is compared with the carousel
                // student's IdMatricula as text; selecting the same student again does no work.
                if (Settings.AlunoSelecionado.IdMatricula != alunoSelecionado.IdMatricula.ToString())
                {
                    await vm.selecionarAluno(alunoSelecionado);
                    await vm.AtualizarDados();
                    // The flags are fetched for the new student (IconesTela alone answers from the
                    // cache) and handed to the tiles.
                    await Settings.RecoveryValueTelasDisponiveis();
                    await vm.AtualizaIcones();
                }
            }
            ItensMenu.IsEnabled = true;
            vm.IsBusy = false;
        }

        private async void ReMatricula_Clicked(object sender, EventArgs e)
        {
            vm.IsBusy = true;
            // The view model handles the re-enrolment link.
            await vm.LinkReMatriculaAsync();
            vm.IsBusy = false;
        }

        protected override bool OnBackButtonPressed()
        {
            // IsBusy is set on the way back and is not reset here; the base call decides whether
            // the back press is consumed.
            vm.IsBusy = true;
            return base.OnBackButtonPressed();
        }

        /// <summary>
        /// One service instance per page, reused by every financial notice that is tapped.
        /// </summary>
        readonly FinanceiroDataAcessService serviceFinanceiro = new FinanceiroDataAcessService();

        private async void ItemTapped(object sender, ItemTappedEventArgs e)
        {
            vm.IsBusy = true;
            // abreItemAsync also sets IsBusy itself, so the indicator stays on until navigation
            // has completed.
            await abreItemAsync(e);
            vm.IsBusy = false;
        }

        private async Task abreItemAsync(ItemTappedEventArgs e)
        {
            vm.IsBusy = true;

            // The tapped item is read as an Informacao; the branch below depends only on its
            // TipoTexto.
            BriviNia.Core.Models.Informacao item = e.Item as Informacao;

            // For a financial notice, the student list is fetched again and the student whose Id
            // equals the notice's first IdAluno becomes the selected student. If none matches, the
            // selection becomes null.
            if (item.TipoTexto.Contains("Financeiro"))
            {
                AlunosDataAcessService alunoswebservice = new AlunosDataAcessService();

                Settings.AlunoSelecionado = new ObservableCollection<Aluno>(await alunoswebservice.BuscarAlunos(true))
                    .Where(alu => alu.Id == item.IdAluno.First()).FirstOrDefault();

                // The charges are fetched and matched by Id against the notice's LinkExterno.
                ObservableCollection<Financeiro> finances = await serviceFinanceiro.BuscarFinanceiroAluno("");

                listFinanceiro = new ObservableCollection<Financeiro>(finances);
                var result = listFinanceiro.Where(s => s.Id == item.LinkExterno).FirstOrDefault();

                // With no matching charge the notice itself is shown.
                await Navigation.PushAsync(result != null ? new FinanceiroDetalhePage(result) : (Xamarin.Forms.Page)new InformacaoPage(item));
            }
            else
            {
                await Navigation.PushAsync(new InformacaoPage(item));
            }

            vm.IsBusy = false;
        }

        public async void tapFinanceiro(object obj, EventArgs args)
        {
            vm.IsBusy = true;
            await Navigation.PushAsync(new FinanceiroPage());
            vm.IsBusy = false;
        }

        public async void tapNotas(object obj, EventArgs args)
        {
            vm.IsBusy = true;
            await Navigation.PushAsync(new NotasPage());
            vm.IsBusy = false;
        }

        public async void tapHorario(object obj, EventArgs args)
        {
            vm.IsBusy = true;
            await Navigation.PushAsync(new GradeHorariaPage());
            vm.IsBusy = false;
        }

        public async void tapFrequencia(object obj, EventArgs args)
        {
            vm.IsBusy = true;
            await Navigation.PushAsync(new FaltasPage());
            vm.IsBusy = false;
        }

        public async void tapCatraca(object obj, EventArgs args)
        {
            vm.IsBusy = true;
            await Navigation.PushAsync(new DiaAlunoPage());
            vm.IsBusy = false;
        }

        public async void tapProvas(object obj, EventArgs args)
        {
            vm.IsBusy = true;

            // Only exam entries are requested for this list.
            List<TipoInformacao> tiposInformacao = new List<TipoInformacao>();
            tiposInformacao.Add(TipoInformacao.Prova);

            // dataInicio and dataFim are shared by all the list handlers and overwritten here. The
            // exams schedule runs from today's local date to the end of the default period.
            // tapEventos starts from whatever values the last handler left.
            dataInicio = DateTime.Now.Date;
            dataFim = Settings.Usuario.PeriodoLetivoPadrao.DataFim.Date;

            await Navigation.PushAsync(
                new ListaInformacaoPage(dataInicio, dataFim, tiposInformacao, "Cronograma de Provas"));

            vm.IsBusy = false;
        }

        public async void tapConteudos(object obj, EventArgs args)
        {
            vm.IsBusy = true;
            await Navigation.PushAsync(new TarefaPage());
            vm.IsBusy = false;
        }

        public async void tapOcorrencias(object obj, EventArgs args)
        {
            vm.IsBusy = true;
            await Navigation.PushAsync(new OcorrenciasListaPage());
            vm.IsBusy = false;
        }

        public async void tapProfessor(object obj, EventArgs args)
        {
            vm.IsBusy = true;
            await Navigation.PushAsync(new AreaProfessorListaPage());
            vm.IsBusy = false;
        }

        public async void tapCalendario(object obj, EventArgs args)
        {
            vm.IsBusy = true;
            await Navigation.PushAsync(new CalendarioPage());
            vm.IsBusy = false;
        }

        public async void tapEventos(object obj, EventArgs args)
        {
            vm.IsBusy = true;

            // Only events are requested, and the range is widened rather than replaced.
            var tiposInformacao = new List<TipoInformacao> { TipoInformacao.Evento };

            // A start later than the default period's start is moved back to it; an earlier start
            // is kept.
            if (dataInicio.Date > Settings.Usuario.PeriodoLetivoPadrao.DataInicio.Date)
                dataInicio = Settings.Usuario.PeriodoLetivoPadrao.DataInicio.Date;

            // The end is pushed to at least six months past the default period's end. For a period
            // ending in June, any earlier end becomes the same day in December, and a later end is
            // kept.
            if (dataFim.Date < Settings.Usuario.PeriodoLetivoPadrao.DataFim.Date.AddMonths(6))
                dataFim = Settings.Usuario.PeriodoLetivoPadrao.DataFim.Date.AddMonths(6);

            await Navigation.PushAsync(
                new ListaInformacaoPage(dataInicio, dataFim, tiposInformacao, "Eventos"));

            vm.IsBusy = false;
        }

        public async void tapAvisos(object obj, EventArgs args)
        {
            vm.IsBusy = true;

            // Notices and announcements share one list that covers only today's local date.
            var tiposInformacao = new List<TipoInformacao> { TipoInformacao.Aviso, TipoInformacao.Comunicado };

            dataInicio = DateTime.Now.Date;
            dataFim = DateTime.Now.Date;

            await Navigation.PushAsync(
                new ListaInformacaoPage(dataInicio, dataFim, tiposInformacao, "Informativo"));

            vm.IsBusy = false;
        }

        public async void tapAlertas(object obj, EventArgs args)
        {
            vm.IsBusy = true;

            var tiposInformacao = new List<TipoInformacao> { TipoInformacao.Alerta };

            // Alerts cover only today's local date; dataInicio and dataFim stay set to today for
            // the next handler.
            dataInicio = DateTime.Now.Date;
            dataFim = DateTime.Now.Date;

            await Navigation.PushAsync(
                new ListaInformacaoPage(dataInicio, dataFim, tiposInformacao, "Alertas"));

            vm.IsBusy = false;
        }

        public async void tapDocumentos(object obj, EventArgs args)
        {
            vm.IsBusy = true;
            await Navigation.PushAsync(new DocumentosPage());
            vm.IsBusy = false;
        }

        public async void tapDocumentosSolicitacao(object obj, EventArgs args)
        {
            vm.IsBusy = true;
            await Navigation.PushAsync(new DocumentosSolicitacaoPage());
            vm.IsBusy = false;
        }

        public async void tapConfiguracao(object obj, EventArgs args)
        {
            vm.IsBusy = true;
            await Navigation.PushAsync(new ConfiguracoesPage());
            vm.IsBusy = false;
        }

        public async void tapAulas(object obj, EventArgs args)
        {
            vm.IsBusy = true;
            await Navigation.PushAsync(new AulasPage());
            vm.IsBusy = false;
        }

        public void TapFoto(object obj, EventArgs args)
        {
            vm.IsBusy = true;

            // The selected student's photo is wrapped as an Arquivo named "Imagem", and its link
            // and file name are passed to the download helper.
            Arquivo foto = new Arquivo("Imagem", vm.alunoSelecionado.Foto);

            CustomControls.DownloadArquivos.efetuarDownload(foto.Link, foto.NomeExtensao);

            vm.IsBusy = false;
        }

        private async void tapFaleConosco(object sender, EventArgs e)
        {
            vm.IsBusy = true;
            await Navigation.PushAsync(new FaleConosco());
            vm.IsBusy = false;
        }

        private async void tapCPA(object sender, EventArgs e)
        {
            vm.IsBusy = true;
            await Navigation.PushAsync(new CPAPage());
            vm.IsBusy = false;
        }

        public async void tapDinamicoPositivoon(object obj, EventArgs args)
        {
            vm.IsBusy = true;
            // A fixed web address is opened through the system launcher.
            await Launcher.OpenAsync(new Uri("http://www.positivoon.com.br/"));
            vm.IsBusy = false;
        }

        public async void tapDalsanoEaD(object obj, EventArgs args)
        {
            vm.IsBusy = true;
            // The address is fixed and is opened through the system launcher, not inside the app.
            await Launcher.OpenAsync(new Uri("https://ead.faculdade.example/login/index.php?loginredirect=1"));
            vm.IsBusy = false;
        }

        public async void tapDalsanoBibliotecaVirtual(object obj, EventArgs args)
        {
            string uri = null;

            vm.IsBusy = true;

            // The address comes from the view model. IsBusy is cleared before the launch, and a
            // null or empty address opens nothing.
            uri = await vm.DalsanoBibliotecaVirtual();

            vm.IsBusy = false;

            if (!string.IsNullOrEmpty(uri))
            {
                await Launcher.OpenAsync(uri);
            }
        }

        public async void tapDalsanoMinhaBiblioteca(object obj, EventArgs args)
        {
            vm.IsBusy = true;
            // The address comes from the view model and is opened with the system launcher after
            // IsBusy is cleared.
            string uri = await vm.DalsanoMinhaBiblioteca();
            vm.IsBusy = false;
            await Launcher.OpenAsync(uri);
        }

        public async void TapDalsanoGSuite(object sender, EventArgs e)
        {
            vm.IsBusy = true;
            // The page is pushed onto the navigation stack, and IsBusy is cleared once the push
            // finishes.
            await Navigation.PushAsync(new GSuite());
            vm.IsBusy = false;
        }
    }
}
