/*
 * Builds the grades page in code, with no XAML. A fixed column of subject names sits beside a
 * horizontally scrolling grid. The grid is a two-row header from CarregarCabecalhoNotas stacked
 * above a ListView of grade rows. Every element binds to the page's BindingContext, so lists,
 * visibility and the busy indicator follow view-model properties. Header labels get their styles
 * through BuscarEstilo, which checks page resources before application resources.
 */
using TorteLin.Helpers;
using TorteLin.ViewModels;
using TorteLin.Views.Page.Geral;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views
{
    public partial class NotasGerais : ContentPage
    {
        /// <summary>
        /// Set in InitializeComponent to hold the table, the empty-result label, the report-card
        /// button and the stage picker; it shares a Grid with the activity indicator.
        /// </summary>
        StackLayout stkNotas;
        /// <summary>
        /// Set in InitializeComponent; its items come from listaEtapas, each shown by its Nome, and
        /// a selection change raises pckEtapa_SelectedIndexChangedAsync.
        /// </summary>
        Picker pckEtapa;

        /// <summary>
        /// Builds the page in code: the subjects beside the stages grid (the header from
        /// CarregarCabecalhoNotas, the rows from CriarCelulaNotas), the report card and the performance sheet per stage.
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
            pckEtapa = new Picker { Title = "Ficha de Aproveitamento", ItemDisplayBinding = new Binding("Nome") };
            pckEtapa.SetBinding(Picker.ItemsSourceProperty, "listaEtapas");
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

        /// <summary>
        /// Builds two rows whose cells must line up column by column. Each stage label in the first
        /// row sits above two cells in the second row that share its visibility path. For example,
        /// e1Visivel shows nomeEtapa1 above "Média" and "Recup.", while e1VisivelAR shows the same
        /// name above "Média" and "Faltas".
        /// </summary>
        private View CarregarCabecalhoNotas()
        {
            // The 1-unit spacing leaves gaps in which the white background shows between the rows.
            var cabecalho = new StackLayout
            {
                BackgroundColor = Color.White,
                Spacing = 1d
            };

            var linhaEtapas = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 1d
            };
            // Each stage gets two labels bound to the same name, each with its own visibility
            // flag, so the same stage name can head either column layout.
            linhaEtapas.Children.Add(CriarRotuloEtapa("e1Visivel", "nomeEtapa1"));
            linhaEtapas.Children.Add(CriarRotuloEtapa("e1VisivelAR", "nomeEtapa1"));
            linhaEtapas.Children.Add(CriarRotuloEtapa("e2Visivel", "nomeEtapa2"));
            linhaEtapas.Children.Add(CriarRotuloEtapa("e2VisivelAR", "nomeEtapa2"));
            linhaEtapas.Children.Add(CriarRotuloEtapa("e3Visivel", "nomeEtapa3"));
            linhaEtapas.Children.Add(CriarRotuloEtapa("e3VisivelAR", "nomeEtapa3"));
            linhaEtapas.Children.Add(CriarRotuloEtapa("e4Visivel", "nomeEtapa4"));
            linhaEtapas.Children.Add(CriarRotuloEtapa("e4VisivelAR", "nomeEtapa4"));
            // These summary headers have no visibility binding, so they stay shown whatever stages
            // are visible.
            linhaEtapas.Children.Add(CriarRotulo("Total Faltas", "LabelNomeEtapa1", null));
            linhaEtapas.Children.Add(CriarRotulo("Média Geral", "LabelNomeEtapa1", null));
            linhaEtapas.Children.Add(CriarRotulo("Recuperação", "LabelNomeEtapa1", null));
            linhaEtapas.Children.Add(CriarRotulo("Média Final", "LabelNomeEtapa1", null));
            var rotuloResultado = CriarRotulo("Resultado", "LabelNomeEtapa1", null);
            // The 85-unit width must match the blank label beneath it so the Resultado column
            // lines up.
            rotuloResultado.WidthRequest = 85d;
            linhaEtapas.Children.Add(rotuloResultado);
            cabecalho.Children.Add(linhaEtapas);

            var linhaColunas = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 1d,
                Margin = new Thickness(0d, 0d, 0d, 1d)
            };
            // The order here must match the first row's stage labels. Reordering one row without
            // the other misaligns the headers.
            linhaColunas.Children.Add(CriarRotulo("Média", "LabelNomeMediaRecup", "e1Visivel"));
            linhaColunas.Children.Add(CriarRotulo("Recup.", "LabelNomeMediaRecup", "e1Visivel"));
            linhaColunas.Children.Add(CriarRotulo("Média", "LabelNomeMediaRecup", "e1VisivelAR"));
            linhaColunas.Children.Add(CriarRotulo("Faltas", "LabelNomeMediaRecup", "e1VisivelAR"));
            linhaColunas.Children.Add(CriarRotulo("Média", "LabelNomeMediaRecup", "e2Visivel"));
            linhaColunas.Children.Add(CriarRotulo("Recup.", "LabelNomeMediaRecup", "e2Visivel"));
            linhaColunas.Children.Add(CriarRotulo("Média", "LabelNomeMediaRecup", "e2VisivelAR"));
            linhaColunas.Children.Add(CriarRotulo("Faltas", "LabelNomeMediaRecup", "e2VisivelAR"));
            linhaColunas.Children.Add(CriarRotulo("Média", "LabelNomeMediaRecup", "e3Visivel"));
            linhaColunas.Children.Add(CriarRotulo("Recup.", "LabelNomeMediaRecup", "e3Visivel"));
            linhaColunas.Children.Add(CriarRotulo("Média", "LabelNomeMediaRecup", "e3VisivelAR"));
            linhaColunas.Children.Add(CriarRotulo("Faltas", "LabelNomeMediaRecup", "e3VisivelAR"));
            linhaColunas.Children.Add(CriarRotulo("Média", "LabelNomeMediaRecup", "e4Visivel"));
            linhaColunas.Children.Add(CriarRotulo("Recup.", "LabelNomeMediaRecup", "e4Visivel"));
            linhaColunas.Children.Add(CriarRotulo("Média", "LabelNomeMediaRecup", "e4VisivelAR"));
            linhaColunas.Children.Add(CriarRotulo("Faltas", "LabelNomeMediaRecup", "e4VisivelAR"));
            // These five blank labels fill the second row under the five summary headers, keeping
            // both rows the same width.
            linhaColunas.Children.Add(new Label { Style = BuscarEstilo("LabelNomeMediaRecup1") });
            linhaColunas.Children.Add(new Label { Style = BuscarEstilo("LabelNomeMediaRecup1") });
            linhaColunas.Children.Add(new Label { Style = BuscarEstilo("LabelNomeMediaRecup1") });
            linhaColunas.Children.Add(new Label { Style = BuscarEstilo("LabelNomeMediaRecup1") });
            linhaColunas.Children.Add(new Label { Style = BuscarEstilo("LabelNomeMediaRecup1"), WidthRequest = 85d });
            cabecalho.Children.Add(linhaColunas);

            return cabecalho;
        }

        private Label CriarRotuloEtapa(string caminhoVisivel, string caminhoNome)
        {
            var rotulo = new Label();
            rotulo.SetBinding(VisualElement.IsVisibleProperty, caminhoVisivel);
            rotulo.SetBinding(Label.TextProperty, caminhoNome);
            rotulo.Style = BuscarEstilo("LabelNomeEtapa");
            return rotulo;
        }

        /// <summary>
        /// A null caminhoVisivel adds no visibility binding, so the label stays visible.
        /// </summary>
        private Label CriarRotulo(string texto, string chaveEstilo, string caminhoVisivel)
        {
            var rotulo = new Label();
            if (caminhoVisivel != null)
                rotulo.SetBinding(VisualElement.IsVisibleProperty, caminhoVisivel);
            rotulo.Text = texto;
            rotulo.Style = BuscarEstilo(chaveEstilo);
            return rotulo;
        }

        /// <summary>
        /// Returns null when neither dictionary has the key or when the stored value is not a
        /// Style, so the label falls back to its default look.
        /// </summary>
        private Style BuscarEstilo(string chave)
        {
            object valor;
            // Page resources are checked first, so a page-level style overrides an application
            // style with the same key.
            if (Resources != null && Resources.TryGetValue(chave, out valor))
                return valor as Style;
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(chave, out valor))
                return valor as Style;
            return null;
        }
    }
}
