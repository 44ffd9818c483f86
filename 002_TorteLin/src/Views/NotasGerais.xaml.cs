using BriviNia.Core.Models;
using TorteLin.CustomControls;
using TorteLin.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;


namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotasGerais : ContentPage
    {
        NotasGeraisViewModel vm;
        StackLayout stkNotas;
        Xamarin.Forms.Picker pckEtapa;

        /// <summary>
        /// Builds the page in code: the subjects beside the stages grid (header and rows from the
        /// builders in the other pieces), the report card and the performance sheet per stage.
        /// </summary>
        private void InitializeComponent()
        {
            Title = "Geral";
            var nomes = new StackLayout { Spacing = 1, Margin = new Thickness(0, 40, 0, 0) };
            BindableLayout.SetItemTemplate(nomes, new DataTemplate(() =>
            {
                var nome = new Label { TextColor = Color.Black, FontSize = 12, HeightRequest = 19 };
                nome.SetBinding(Label.TextProperty, ".");
                return nome;
            }));
            nomes.SetBinding(BindableLayout.ItemsSourceProperty, "DisciplinasFormatada.lstNomeDisciplinas");
            var linhas = new ListView { HasUnevenRows = true, ItemTemplate = new DataTemplate(CriarCelulaNotas) };
            linhas.SetBinding(ListView.ItemsSourceProperty, "listNotas");
            var grade = new StackLayout { Spacing = 0 };
            grade.Children.Add(CarregarCabecalhoNotas());
            grade.Children.Add(linhas);
            var tabela = new StackLayout { Orientation = StackOrientation.Horizontal };
            tabela.Children.Add(nomes);
            tabela.Children.Add(new ScrollView { Orientation = ScrollOrientation.Horizontal, Content = grade });
            tabela.SetBinding(VisualElement.IsVisibleProperty, "listaIsVisible");

            var boletim = new Button { Text = "Boletim" };
            boletim.Clicked += tapBaixarBoletim;
            boletim.SetBinding(VisualElement.IsVisibleProperty, "TelasDisponiveis.Boletim");
            pckEtapa = new Xamarin.Forms.Picker { Title = "Ficha de Aproveitamento", ItemDisplayBinding = new Binding("Nome") };
            pckEtapa.SetBinding(Xamarin.Forms.Picker.ItemsSourceProperty, "listaEtapas");
            pckEtapa.SetBinding(VisualElement.IsVisibleProperty, "TelasDisponiveis.FichaAproveitamento");
            pckEtapa.SelectedIndexChanged += pckEtapa_SelectedIndexChangedAsync;

            var vazio = new Label { Text = "Ops! Nenhuma nota foi encontrada.", TextColor = Color.Black, HorizontalTextAlignment = TextAlignment.Center };
            vazio.SetBinding(VisualElement.IsVisibleProperty, "notfoundIsVisible");
            stkNotas = new StackLayout { Children = { tabela, vazio, boletim, pckEtapa } };

            var actInd = new ActivityIndicator { Color = (Color)Application.Current.Resources["PrimaryColorBackGround"] };
            actInd.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
            actInd.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");
            Content = new Grid { Children = { stkNotas, actInd } };
        }

        public NotasGerais()
        {
            InitializeComponent();
            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(
                On<Xamarin.Forms.PlatformConfiguration.iOS>(),
                true);
        }

        /// <summary>
        /// OnAppearing runs each time the page is shown again, so a fresh view model is created and
        /// grades reload on every return; state from the previous visit is not kept.
        /// </summary>
        async protected override void OnAppearing()
        {
            base.OnAppearing();

            BindingContext = vm = new NotasGeraisViewModel();

            this.vm.IsBusy = true;
            // The grades panel stays hidden until loading finishes, so partial data is never
            // displayed.
            this.stkNotas.IsVisible = false;
            await vm.carregarNotas();
            this.stkNotas.IsVisible = true;
            this.vm.IsBusy = false;
        }

        async public void tapBaixarBoletim(Object obj, EventArgs args)
        {
            vm.IsBusy = true;

            var base64Boletim = await vm.solicitaBoletim();
            await DownloadArquivos.efetuarDownload(base64Boletim, "Boletim.PDF");

            vm.IsBusy = false;
        }

        async void pckEtapa_SelectedIndexChangedAsync(object sender, EventArgs e)
        {
            vm.IsBusy = true;

            // SelectedIndex is -1 when nothing is selected, so no download is requested then,
            // while the busy flag still toggles.
            if (pckEtapa.SelectedIndex >= 0)
            {
                Etapa etapaSelecionada = pckEtapa.SelectedItem as Etapa;

                // The selected item is cast with as; a non-Etapa item would be null here.
                var base64Boletim = await vm.solicitaFichaAproveitamento(etapaSelecionada.Id);
                await DownloadArquivos.efetuarDownload(base64Boletim, "FichaAproveitamento.PDF");
            }

            vm.IsBusy = false;
        }
    }
}
