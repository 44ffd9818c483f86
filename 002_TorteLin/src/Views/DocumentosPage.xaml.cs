/*
 * A tabbed page whose list tab and pending tab are shown or hidden according to the flags in
 * Settings.TelasDisponiveis. The flags are re-read each time the page appears, and the view model
 * created in the constructor serves as the binding context.
 */
using TorteLin.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentosPage : Xamarin.Forms.TabbedPage
    {
        private DocumentosViewModel vm;
        public DocumentosPage()
        {
            InitializeComponent();
            On<iOS>().SetUseSafeArea(true);
            BindingContext = vm = new DocumentosViewModel();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Running this on every appearance lets changed flags take effect when the user
            // returns to this page.
            Telas();
        }
        private void Telas()
        {
            // When TelasDisponiveis is null, the tabs stay as they are.
            if (Settings.TelasDisponiveis != null)
            {
                if (Settings.TelasDisponiveis.DocumentosLista == false)
                {
                    this.Children.Remove(DocumentosLista);
                }
                else
                {
                    // The Contains check keeps a tab from being added twice. A re-added tab is
                    // appended at the end of Children.
                    if (!this.Children.Contains(DocumentosLista))
                        this.Children.Add(DocumentosLista);
                }

                if (Settings.TelasDisponiveis.DocumentosPendentes == false)
                {
                    this.Children.Remove(DocumentosPendentes);
                }
                else
                {
                    if (!this.Children.Contains(DocumentosPendentes))
                        this.Children.Add(DocumentosPendentes);
                }
            }
        }
    }
}
