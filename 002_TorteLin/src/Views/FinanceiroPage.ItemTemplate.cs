/*
 * Builds, in code, the list item template for the finance page's boletos: each cell is a
 * collapsible Expander whose header shows status, description, current value and due date, and
 * whose body shows detail rows, payment rows and a digitable-line block with two tap actions.
 * CreateBoletoItemTemplate assembles the whole cell and calls CreateDetailRow, CreateActionIcon
 * and CreateActionCaption for the repeated pieces. CreateDetailRow takes its label styles through
 * FindStyle, which looks in the page resources before the application resources. Every binding is
 * a property path resolved against the cell's item, so the item type must expose all the named
 * properties.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Expander = Xamarin.CommunityToolkit.UI.Views.Expander;

namespace TorteLin.Views
{
    public partial class FinanceiroPage : ContentPage
    {
        /// <summary>
        /// Returns a template rather than a view, so the factory runs again for each cell the list
        /// creates and no element is shared between rows.
        /// </summary>
        private DataTemplate CreateBoletoItemTemplate()
        {
            // Everything inside this lambda is built fresh per cell, including the tap recognizers
            // and the name scope registered near the end.
            return new DataTemplate(() =>
            {
                var cell = new ViewCell();

                var statusIcon = new Label
                {
                    Text = "\uF041",
                    FontFamily = "Material",
                    FontSize = 30d,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = 50d
                };
                // The status colour comes from the item, and the value label in valueStack binds
                // the same path, so the icon and the amount always share one colour.
                statusIcon.SetBinding(Label.TextColorProperty, "SituacaoCorBoleto");

                var descriptionLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    HorizontalTextAlignment = TextAlignment.Start,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    FontSize = Device.GetNamedSize(NamedSize.Header, typeof(Label)),
                    TextColor = Color.Black
                };
                descriptionLabel.SetBinding(Label.TextProperty, "Descricao");

                var situationLabel = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start,
                    TextColor = Color.Black
                };
                situationLabel.SetBinding(Label.TextProperty, "SituacaoBoleto");

                // The width requests in the header add up to 50 + 250 + 140 + 40 = 480 units; the
                // Expand options let the three stacks share whatever width is left or missing.
                var descriptionStack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    WidthRequest = 250d,
                    Children = { descriptionLabel, situationLabel }
                };

                var currentValueLabel = new Label
                {
                    HorizontalTextAlignment = TextAlignment.End,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    FontAttributes = FontAttributes.Bold,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
                };
                // C2 uses the current culture's currency format with two decimals, so a value of
                // 1234.5 shows as "$1,234.50" under en-US but with other symbols and separators
                // elsewhere.
                currentValueLabel.SetBinding(Label.TextProperty, new Binding("ValorAtual", stringFormat: "{0:C2}"));
                currentValueLabel.SetBinding(Label.TextColorProperty, "SituacaoCorBoleto");

                var currentDueDateLabel = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    HorizontalTextAlignment = TextAlignment.End,
                    TextColor = Color.Black
                };
                // The format gives a zero-padded day and month and a four-digit year, separated by
                // slashes.
                currentDueDateLabel.SetBinding(Label.TextProperty, new Binding("VencimentoAtual", stringFormat: "{0:dd/MM/yyyy}"));

                var valueStack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    WidthRequest = 140d,
                    Children = { currentValueLabel, currentDueDateLabel }
                };

                var expandIcon = new Label
                {
                    Text = "\uE5CF",
                    FontFamily = "Material",
                    FontSize = 30d,
                    HorizontalTextAlignment = TextAlignment.End,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.Black,
                    WidthRequest = 40d
                };
                // The trigger binds to the nearest ancestor Expander rather than to the item, so
                // the glyph follows the open or closed state of this cell without any property on
                // the data; when the trigger stops matching, the Text set above comes back.
                expandIcon.Triggers.Add(new DataTrigger(typeof(Label))
                {
                    Binding = new Binding("IsExpanded", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(Expander))),
                    Value = "True",
                    Setters = { new Setter { Property = Label.TextProperty, Value = "\uE5CE" } }
                });

                // The four children sit side by side in a fixed order: status glyph, description,
                // value and date, expand glyph.
                var header = new StackLayout
                {
                    Padding = new Thickness(5d),
                    Margin = new Thickness(5d, 2d, 5d, 2d),
                    Orientation = StackOrientation.Horizontal,
                    HeightRequest = 50d,
                    Children = { statusIcon, descriptionStack, valueStack, expandIcon }
                };

                // Desconto and Valor Antecipado pass MostraDesconto as a visibility path, so those
                // two rows hide their caption and value together while the other five rows always
                // show.
                var detailsStack = new StackLayout
                {
                    Margin = new Thickness(5d, 0d, 5d, 0d),
                    Padding = new Thickness(10d),
                    BackgroundColor = Color.FromHex("#EAEAEA"),
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children =
                    {
                        CreateDetailRow("Data Vencimento:", "DataVencimento", "{0:dd/MM/yyyy}"),
                        CreateDetailRow("Data Antecipado:", "DataAntecipado", "{0:dd/MM/yyyy}"),
                        CreateDetailRow("Juros:", "Juros", "{0:C2}"),
                        CreateDetailRow("Multa:", "Multa", "{0:C2}"),
                        CreateDetailRow("Valor:", "Valor", "{0:C2}"),
                        CreateDetailRow("Desconto:", "Desconto", "{0:C2}", "MostraDesconto"),
                        CreateDetailRow("Valor Antecipado:", "ValorAntecipado", "{0:C2}", "MostraDesconto")
                    }
                };

                // Multa and Juros appear again here, bound to the same properties as in
                // detailsStack, so a paid item shows those amounts twice.
                var paymentStack = new StackLayout
                {
                    Margin = new Thickness(5d, 1d, 5d, 0d),
                    Padding = new Thickness(10d),
                    BackgroundColor = Color.FromHex("#EAEAEA"),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Children =
                    {
                        CreateDetailRow("Data Pagamento:", "DataPagamento", "{0:dd/MM/yyyy}"),
                        CreateDetailRow("Multa:", "Multa", "{0:C2}"),
                        CreateDetailRow("Juros:", "Juros", "{0:C2}"),
                        CreateDetailRow("Valor Pago:", "ValorPago", "{0:C2}")
                    }
                };
                // The whole payment block shows only when the item's Pago property is true.
                paymentStack.SetBinding(VisualElement.IsVisibleProperty, "Pago");

                var digitableLineLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontSize = 11d,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black
                };
                digitableLineLabel.SetBinding(Label.TextProperty, "LinhaDigitavelBoleto");

                // The copy and issue recognizers are created per cell but attach the page's own
                // handlers, so one handler serves every row and receives only the tapped view and
                // the event arguments.
                var copyTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                copyTap.Tapped += CopiarLinha_Tapped;
                var copyStack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Children =
                    {
                        CreateActionIcon("\uE14D"),
                        CreateActionCaption("Copiar Linha Digitável")
                    }
                };
                copyStack.GestureRecognizers.Add(copyTap);

                var issueTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                issueTap.Tapped += Issue_Ticket_Tapped;
                var issueStack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    Margin = new Thickness(5d, 0d, 5d, 0d),
                    Children =
                    {
                        CreateActionIcon("\uF041"),
                        CreateActionCaption("Emitir Boleto")
                    }
                };
                issueStack.GestureRecognizers.Add(issueTap);

                // StyleId and the name registered below both use "stackBoleto", so this block can
                // be found by that name from the cell.
                var stackBoleto = new StackLayout
                {
                    Margin = new Thickness(5d, 1d, 5d, 1d),
                    Padding = new Thickness(5d),
                    BackgroundColor = Color.White,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    StyleId = "stackBoleto",
                    Children =
                    {
                        digitableLineLabel,
                        new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            Children = { copyStack, issueStack }
                        }
                    }
                };
                // MostraBoleto hides the digitable line together with both actions as a single
                // unit.
                stackBoleto.SetBinding(VisualElement.IsVisibleProperty, "MostraBoleto");

                var content = new StackLayout
                {
                    Children = { detailsStack, paymentStack, stackBoleto }
                };

                // A fresh name scope is attached to each cell so every row registers its own
                // "stackBoleto" without clashing with the other rows.
                var nameScope = new Xamarin.Forms.Internals.NameScope();
                Xamarin.Forms.Internals.NameScope.SetNameScope(cell, nameScope);
                ((Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("stackBoleto", stackBoleto);

                // The Expander starts collapsed, so the content stacks stay hidden until the
                // header is tapped, whatever their own visibility bindings say.
                cell.View = new Expander
                {
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    BackgroundColor = Color.FromHex("#F2F2F2"),
                    Margin = new Thickness(10d, 0d, 10d, 0d),
                    Header = header,
                    Content = content
                };
                return cell;
            });
        }

        /// <summary>
        /// Builds one horizontal caption/value pair; it is an instance method because FindStyle
        /// reads the page's Resources, and it runs once per row for every cell the template builds.
        /// </summary>
        private StackLayout CreateDetailRow(string caption, string path, string stringFormat, string visibilityPath = null)
        {
            var captionLabel = new Label { Text = caption };
            var valueLabel = new Label();
            // Each value label gets its own Binding object, so the same path and format can be
            // reused across rows without sharing state.
            valueLabel.SetBinding(Label.TextProperty, new Binding(path, stringFormat: stringFormat));

            // With no visibility path both labels stay visible; with one, caption and value bind
            // to the same path so a row never shows half.
            if (visibilityPath != null)
            {
                captionLabel.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
                valueLabel.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
            }

            // TextColor is set as a local value after the style is applied, and a local value
            // takes precedence over a style setter, so the text is black whatever colour the style
            // declares; if FindStyle finds nothing, the label simply has no explicit style.
            captionLabel.Style = FindStyle("StyleFinanceDescriptionStart");
            captionLabel.TextColor = Color.Black;
            valueLabel.Style = FindStyle("StyleFinanceDescriptionEnd");
            valueLabel.TextColor = Color.Black;

            return new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { captionLabel, valueLabel }
            };
        }

        /// <summary>
        /// Static because it needs nothing from the page; used for the glyph above each action
        /// caption, always 30 units in size and black.
        /// </summary>
        private static Label CreateActionIcon(string glyph)
        {
            return new Label
            {
                Text = glyph,
                FontSize = 30d,
                FontFamily = "Material",
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black
            };
        }

        /// <summary>
        /// The 9-unit bold caption sits centred under the glyph that CreateActionIcon makes in the
        /// same action stack.
        /// </summary>
        private static Label CreateActionCaption(string text)
        {
            return new Label
            {
                Text = text,
                FontSize = 9d,
                FontAttributes = FontAttributes.Bold,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black
            };
        }

        /// <summary>
        /// Lookup order matters: a key defined on the page shadows the same key in the application
        /// resources.
        /// </summary>
        private Style FindStyle(string key)
        {
            // The as cast means a resource that exists under the key but is not a Style yields
            // null instead of throwing, and the application resources are not searched in that
            // case.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value as Style;

            // Application.Current can be null, and the null-conditional operator keeps that case
            // from throwing; the lookup then falls through to null.
            var appResources = Application.Current?.Resources;
            if (appResources != null && appResources.TryGetValue(key, out value))
                return value as Style;

            // Null here leaves the label with no explicit style rather than failing the row.
            return null;
        }
    }
}
