/*
 * Shows a popup sized from the main page's width; tapping its action opens a renewal web page in
 * the system browser, with the token, default period, user id and selected student id from
 * Settings appended as query parameters, while the close button just dismisses it.
 */
using System;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views.Page.PopUp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RematriculaPage : Xamarin.CommunityToolkit.UI.Views.Popup
    {
        private string idMatriculaRenovacao;

        public RematriculaPage()
        {
            InitializeComponent();

            // Height is three times 0.265 of the page width, so a 400-wide page gives a 300 by 318
            // popup.
            Size  = new Size(Application.Current.MainPage.Width * 0.75, (Application.Current.MainPage.Width * 0.265 + Application.Current.MainPage.Width * 0.265 + Application.Current.MainPage.Width * 0.265));

        }

        private async void RematriculaTapped(object sender, EventArgs e)
        {
            try
            {
                var link = "https://www.matriculas-escola.example/renovacaomatricula/regular/?Token=" + Settings.Token + "&IDPeriodoLetivoPadrao=" + Settings.IdPeriodoPadraoRenovacao + "&IDUsuarioWebApi=" + Settings.Usuario.Id + "&IdAluno=" + Settings.AlunoSelecionado.Id;
                await Launcher.OpenAsync(new Uri(link));
                // Dismisses only after the browser launch succeeds; a failed launch leaves the
                // popup open and shows the error.
                Dismiss("");
            }
            catch (Exception ee)
            {
                // Failures from building the Uri or launching go to the shared error handler,
                // tagged with this screen's name.
                await new TorteLin.Services.Error.TrataErros().Tratar(ee.Message, ee.HResult, "Rematricula");
            }
        }

        private void ButtonClosePopup(object sender, EventArgs e)
        {
            Dismiss("");
        }
    }
}
