/*
 * Builds, in code, the cell for one row of a grade list: a horizontal strip of labels bound to
 * that row's item. CriarCelulaNotas lays out the labels for four stages, then the totals and a
 * result label. Each value label comes from CriarLabelValor, which binds its text, optional
 * visibility and color, and the shared row background, and takes its style from ObterEstilo.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views
{
    public partial class NotasGerais : ContentPage
    {
        private ViewCell CriarCelulaNotas()
        {
            var linha = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                BackgroundColor = Color.White,
                Spacing = 1
            };
            // Row height follows the bound ScreenSizeNotaEtapa value instead of a fixed size.
            linha.SetBinding(VisualElement.HeightRequestProperty, "ScreenSizeNotaEtapa");

            // Each stage adds two pairs, 16 labels in all: the first pair shows with
            // etapaNVisivel, the second with etapaNVisivelAR; stage 2, for example, binds
            // B2MediaFinal and B2Recuperacao, then B2MediaFinal and B2Faltas.
            for (int etapa = 1; etapa <= 4; etapa++)
            {
                linha.Children.Add(CriarLabelValor($"B{etapa}MediaFinal", "LabelValorMediaEtapa", $"etapa{etapa}Visivel", $"corMediaE{etapa}"));
                linha.Children.Add(CriarLabelValor($"B{etapa}Recuperacao", "LabelValorMediaEtapa", $"etapa{etapa}Visivel", null));
                linha.Children.Add(CriarLabelValor($"B{etapa}MediaFinal", "LabelValorMediaEtapa", $"etapa{etapa}VisivelAR", $"corMediaE{etapa}"));
                linha.Children.Add(CriarLabelValor($"B{etapa}Faltas", "LabelValorMediaEtapa", $"etapa{etapa}VisivelAR", null));
            }

            var faltas = CriarLabelValor("Faltas", "LabelValorMediaRecup", null, null);
            // Set after creation so red replaces the black that CriarLabelValor gives when no
            // color path is passed.
            faltas.TextColor = Color.Red;
            linha.Children.Add(faltas);
            linha.Children.Add(CriarLabelValor("Media", "LabelValorMediaRecup", null, null));
            linha.Children.Add(CriarLabelValor("Recuperacao", "LabelValorMediaRecup", null, null));
            linha.Children.Add(CriarLabelValor("MediaFinal", "LabelValorMediaRecup", null, null));

            var resultado = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                HeightRequest = 19,
                FontSize = 12,
                WidthRequest = 85
            };
            resultado.SetBinding(Label.TextProperty, "Resultado");
            resultado.SetBinding(Label.TextColorProperty, "corResultado");
            resultado.SetBinding(VisualElement.BackgroundColorProperty, "CorFundoLinha");
            linha.Children.Add(resultado);

            return new ViewCell { View = linha };
        }

        private Label CriarLabelValor(string caminhoTexto, string estilo, string visivel, string corTexto)
        {
            var label = new Label();
            if (visivel != null)
                label.SetBinding(VisualElement.IsVisibleProperty, visivel);
            label.SetBinding(Label.TextProperty, caminhoTexto);
            // Without a color path the text stays a fixed black.
            if (corTexto != null)
                label.SetBinding(Label.TextColorProperty, corTexto);
            else
                label.TextColor = Color.Black;
            label.SetBinding(VisualElement.BackgroundColorProperty, "CorFundoLinha");
            label.Style = ObterEstilo(estilo);
            return label;
        }

        private Style ObterEstilo(string chave)
        {
            // A key in the page's resources wins; otherwise the application's resources are read,
            // and a key missing from both is not caught here.
            if (Resources != null && Resources.TryGetValue(chave, out var valor))
                return (Style)valor;
            return (Style)Application.Current.Resources[chave];
        }
    }
}
