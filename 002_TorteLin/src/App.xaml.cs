/*
 * Sets up the Xamarin.Forms app and routes it to its pages. The constructor registers the
 * Syncfusion license, stores the main display's size in static fields, registers the message and
 * navigation services and loads the XAML. OnStart makes the login page the root when no user is
 * saved, and the menu otherwise. For a notification, carregaPaginaDirecionada selects the student
 * whose Id matches the notification id and pushes a page chosen by the notification's page type
 * onto the current navigation stack. ClearNavigationAndGoToPage instead replaces the root, which
 * drops that stack.
 */
using BriviNia.Core.Models;
using TorteLin.Services.DataAcess;
using TorteLin.Services.Error;
using TorteLin.Services.Mensagem;
using TorteLin.Services.Navigation;
using TorteLin.Views;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BriviNia.Core;
using Plugin.Settings;
using Syncfusion.Licensing;
using Xamarin.CommunityToolkit.Helpers;

namespace TorteLin
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Xamarin.Forms.Application
    {
        /// <summary>
        /// Reset to null at the start of every carregaPaginaDirecionada call, so afterwards it
        /// holds that call's page or null.
        /// </summary>
        public static ContentPage paginaDirecionada;
        /// <summary>
        /// Handed to LoginPage in OnStart when no user is saved.
        /// </summary>
        public string paginaPrincipal = "MenuPage";
        /// <summary>
        /// Points at the running app so static callers can reach its instance members.
        /// </summary>
        public static App Instance;
        public static double ScreenWidth;
        public static double ScreenHeight;
        TrataErros trataErros = new TrataErros();
        public App()
        {
            // Any exception during setup goes to trataErros with its message and HResult instead
            // of leaving the constructor; MainPage is only assigned later, in OnStart.
            try
            {
                SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");

                Instance = this;

                DisplayInfo mainDisplayInfo = DeviceDisplay.MainDisplayInfo;
                ScreenHeight = mainDisplayInfo.Height;
                ScreenWidth = mainDisplayInfo.Width;

                // After registration, DependencyService.Get for each interface returns the paired
                // concrete class.
                SetupDependencyServices();

                InitializeComponent();
            }
            catch (Exception ex)
            {
                trataErros.Tratar(ex.Message, ex.HResult, "");
            }
        }

        /// <summary>
        /// Sets paginaDirecionada and opens it over the menu. A page value that no case handles
        /// opens nothing.
        /// </summary>
        public async Task carregaPaginaDirecionada(Notificacao notificacao)
        {

            // posicao is the student's index in listaAlunos. The Id is compared without regard to
            // case against the text before the first ';' in the notification id, so "ab7;x"
            // selects an "AB7" at index 2 and sets OrdemAlunoApp to 2. With no match, the previous
            // selection stays. When several match, the last one wins.
            int posicao = 0;
            paginaDirecionada = null;
            foreach (Aluno a in Settings.listaAlunos)
            {
                if (a.Id.ToUpper() == notificacao.id.Split(';')[0].ToUpper())
                { Settings.AlunoSelecionado = a; Settings.AlunoSelecionado.OrdemAlunoApp = posicao; }
                posicao++;
            }




            // Aviso and Professor both load the information by the whole notification id,
            // separator included.
            switch (notificacao.page)
            {
                case EnumeradoresApp.Pagina.Frequencia:
                    paginaDirecionada = new DiaAlunoPage();
                    break;
                case EnumeradoresApp.Pagina.Aviso:
                    InformacoesDataAcessService infServiceNot = new InformacoesDataAcessService();
                    paginaDirecionada = new InformacaoPage(await infServiceNot.BuscarInformacoesID(notificacao.id));
                    break;
                case EnumeradoresApp.Pagina.FinanceiroLista:
                    paginaDirecionada = new FinanceiroPage();

                    break;
                case EnumeradoresApp.Pagina.FinanceiroDetalhe:
                    // The id is read as "studentId;financeId".
                    string[] resultado = notificacao.id.Split(';');
                    string idAluno = resultado[0];
                    string idFinanceiro = resultado[1];

                    FinanceiroDataAcessService financeiroSvc = new FinanceiroDataAcessService();
                    // Picks the entry whose Id equals the part after the separator; when none
                    // matches, no page opens.
                    Financeiro fin = (await financeiroSvc.BuscarFinanceiroAluno(idAluno)).Where(fin => fin.Id == idFinanceiro).FirstOrDefault();

                    if (fin != null)
                    {
                        paginaDirecionada = new FinanceiroDetalhePage(fin);
                    }
                    break;
                case EnumeradoresApp.Pagina.Ocorrencia:
                    paginaDirecionada = new OcorrenciasListaPage();
                    break;
                case EnumeradoresApp.Pagina.Professor:
                    InformacoesDataAcessService infService = new InformacoesDataAcessService();
                    paginaDirecionada = new InformacaoPage(await infService.BuscarInformacoesID(notificacao.id));
                    break;
                case EnumeradoresApp.Pagina.Aulas:
                    paginaDirecionada = new AulasPage();
                    break;
            }
            if (paginaDirecionada != null)
                await MainPage.Navigation.PushAsync(paginaDirecionada);
        }

        /// <summary>
        /// Uses the same case-insensitive scan as carregaPaginaDirecionada, but it returns the
        /// match instead of storing it. With no match it returns the current
        /// Settings.AlunoSelecionado. The matched student still has its OrdemAlunoApp set to its
        /// index.
        /// </summary>
        public static Aluno selecionaAluno(string id)
        {
            var lista = Settings.listaAlunos;
            Aluno aluno = Settings.AlunoSelecionado;
            int posicao = 0;
            foreach (Aluno a in lista)
            {
                if (a.Id.ToUpper() == id.ToUpper())
                {
                    aluno = a; aluno.OrdemAlunoApp = posicao;
                }
                posicao++;
            }
            return aluno;
        }
        /// <summary>
        /// The image of the app's style with this file name.
        /// </summary>
        public ImageSource GetStyleImage(string imagem)
        {
            // The platform resolves the file name to its own bundled resource.
            return ImageSource.FromFile(imagem);
        }

        void SetupDependencyServices()
        {
            DependencyService.Register<IMensagemService, MensagemService>();
            DependencyService.Register<INavigationService, NavigationService>();
        }



        /// <summary>
        /// Always returns a new MenuPage, used as the root both in OnStart and in
        /// ClearNavigationAndGoToPage.
        /// </summary>
        public TabbedPage escolhePagina()
        {
            return new TorteLin.Views.Page.Geral.MenuPage();
        }
        protected override void OnStart()
        {
            try
            {

                // A null saved user means nobody is logged in.
                if (Settings.Usuario == null)
                {
                    MainPage = new NavigationPage(new LoginPage(paginaPrincipal));
                }
                else
                {

                    MainPage = new NavigationPage(escolhePagina());

                }
            }
            catch (Exception ex)
            {
                trataErros.Tratar(ex.Message, ex.HResult, "");
            }
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }

        public async Task ClearNavigationAndGoToPage(ContentPage page = null)
        {

            // Wraps the page in a new NavigationPage so the old back stack is dropped. A null page
            // gives the menu.
            if (page == null)
            {
                MainPage = new NavigationPage(escolhePagina());
            }
            else
            {
                MainPage = new NavigationPage(page);
            }
        }


    }
}
