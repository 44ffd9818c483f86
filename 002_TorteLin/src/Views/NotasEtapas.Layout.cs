using Syncfusion.ListView.XForms;
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views
{
    public partial class NotasEtapas : ContentPage
    {
        StackLayout stkVisibleStudent;
        StackLayout STKNotas;
        Picker pckEtapa;
        SfListView lista;
        StackLayout stkFichaAproveitamento;
        ActivityIndicator actInd;

        private void InitializeComponent()
        {
            Title = "Detalhada";

            //NOME DO ALUNO
            var spanNome = new Span { FontSize = 16, FontAttributes = FontAttributes.Bold, TextColor = Color.Black };
            spanNome.SetBinding(Span.TextProperty, "alunoSelecionado.Nome");
            var textoAluno = new FormattedString();
            textoAluno.Spans.Add(new Span { Text = "Aluno: ", TextColor = Color.Black });
            textoAluno.Spans.Add(spanNome);
            var lblAluno = new Label { MaxLines = 1, FormattedText = textoAluno };

            stkVisibleStudent = new StackLayout { Orientation = StackOrientation.Horizontal, Margin = new Thickness(5, 5, 0, 20) };
            stkVisibleStudent.Children.Add(lblAluno);

            //SELEÇÃO DA ETAPA
            var grdEtapa = new Grid();
            grdEtapa.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grdEtapa.Children.Add(new Label
            {
                Text = "\uE5CF",
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.Center,
                FontFamily = "Material",
                TextColor = Color.Black,
                FontSize = 30
            });

            pckEtapa = new Picker { Title = "Selecione uma Etapa" };
            pckEtapa.SetBinding(Picker.ItemsSourceProperty, "listaEtapas");
            pckEtapa.SetBinding(Picker.SelectedItemProperty, "etapaSelecionada", BindingMode.TwoWay);
            pckEtapa.SelectedIndexChanged += pckEtapa_OnSelectedIndexChanged;
            pckEtapa.ItemDisplayBinding = new Binding("Nome");
            pckEtapa.HorizontalTextAlignment = TextAlignment.Center;
            grdEtapa.Children.Add(pckEtapa);

            var frmEtapa = new Frame
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, 0, 0, -7),
                CornerRadius = 5,
                Margin = new Thickness(10, 0, 10, 5),
                Content = grdEtapa
            };

            //LISTA DAS DISCIPLINAS
            lista = new SfListView();
            lista.SetBinding(SfListView.ItemsSourceProperty, "listGrupoEtapasHorizontal");
            lista.HorizontalOptions = LayoutOptions.FillAndExpand;
            lista.VerticalOptions = LayoutOptions.FillAndExpand;
            lista.AutoFitMode = AutoFitMode.DynamicHeight;
            lista.ItemSpacing = new Thickness(5);
            lista.SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple;
            lista.ItemTemplate = new DataTemplate(CriarItemNotaEtapa);

            //BOLETIM
            var tapBoletim = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tapBoletim.Tapped += tapBaixarBoletim;
            var stkBoletim = new StackLayout();
            stkBoletim.GestureRecognizers.Add(tapBoletim);
            stkBoletim.Children.Add(new Label
            {
                Text = "\uF090",
                FontFamily = "Material",
                FontSize = 30,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Black
            });
            stkBoletim.Children.Add(new Label { Text = "Boletim", HorizontalOptions = LayoutOptions.Center, TextColor = Color.Black });

            var frmBoletim = new Frame();
            frmBoletim.SetBinding(VisualElement.IsVisibleProperty, "TelasDisponiveis.Boletim");
            frmBoletim.BackgroundColor = Color.FromHex("#DEEAF7");
            frmBoletim.Padding = new Thickness(8);
            frmBoletim.HorizontalOptions = LayoutOptions.FillAndExpand;
            frmBoletim.Content = stkBoletim;

            //FICHA DE APROVEITAMENTO
            var tapFicha = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tapFicha.Tapped += tapFichaAproveitamento;
            stkFichaAproveitamento = new StackLayout();
            stkFichaAproveitamento.GestureRecognizers.Add(tapFicha);
            stkFichaAproveitamento.Children.Add(new Label
            {
                Text = "\uF090",
                FontFamily = "Material",
                FontSize = 30,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.Black
            });
            stkFichaAproveitamento.Children.Add(new Label { Text = "Ficha Aproveitamento", HorizontalOptions = LayoutOptions.Center, TextColor = Color.Black });

            var frmFicha = new Frame();
            frmFicha.SetBinding(VisualElement.IsVisibleProperty, "TelasDisponiveis.FichaAproveitamento");
            frmFicha.BackgroundColor = Color.FromHex("#DEEAF7");
            frmFicha.Padding = new Thickness(5);
            frmFicha.HorizontalOptions = LayoutOptions.FillAndExpand;
            frmFicha.Content = stkFichaAproveitamento;

            var stkBotoes = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.EndAndExpand,
                Margin = new Thickness(5),
                Spacing = 15,
                HeightRequest = 70
            };
            stkBotoes.Children.Add(frmBoletim);
            stkBotoes.Children.Add(frmFicha);

            STKNotas = new StackLayout();
            STKNotas.Children.Add(frmEtapa);
            STKNotas.Children.Add(lista);
            STKNotas.Children.Add(stkBotoes);

            var stkConteudo = new StackLayout();
            stkConteudo.Children.Add(stkVisibleStudent);
            stkConteudo.Children.Add(STKNotas);

            //BUSY
            var stkCarregando = new StackLayout
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            RelativeLayout.SetWidthConstraint(stkCarregando, Constraint.RelativeToParent(parent => parent.Width));
            RelativeLayout.SetHeightConstraint(stkCarregando, Constraint.RelativeToParent(parent => parent.Height));

            actInd = new ActivityIndicator();
            actInd.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
            actInd.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");
            actInd.Color = (Color)Application.Current.Resources["PrimaryColorBackGround"];
            stkCarregando.Children.Add(actInd);

            var grdPrincipal = new Grid();
            grdPrincipal.Children.Add(stkConteudo);
            grdPrincipal.Children.Add(stkCarregando);

            Content = grdPrincipal;
        }

        /// <summary>
        /// One row per subject of the picked stage: name, grade, recovery and absences.
        /// </summary>
        private View CriarItemNotaEtapa()
        {
            var linha = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(10, 5) };
            // StartAndExpand takes the spare width, which pushes the three value labels to the
            // row's end.
            var disciplina = new Label { TextColor = Color.Black, FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.StartAndExpand };
            disciplina.SetBinding(Label.TextProperty, "Disciplina.Nome");
            linha.Children.Add(disciplina);
            // Each label carries its caption in the format string. A Nota of 7.5 shows as "Nota:
            // 7.5", and an absence count of 3 as "Faltas: 3".
            foreach (var (rotulo, campo) in new[] { ("Nota", "Nota"), ("Rec.", "Recuperacao"), ("Faltas", "Faltas") })
            {
                var valor = new Label { TextColor = Color.Black, HorizontalOptions = LayoutOptions.End };
                valor.SetBinding(Label.TextProperty, campo, stringFormat: rotulo + ": {0}");
                linha.Children.Add(valor);
            }
            return linha;
        }
    }

}
