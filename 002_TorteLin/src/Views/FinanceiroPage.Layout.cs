/*
 * Builds the finance page in code: a list grouped by NomePeriodoLetivoMovimento, a tappable
 * payment-declaration frame, a busy spinner and a not-found message, each shown through bindings.
 */
using BriviNia.Core.Models;
using Syncfusion.DataSource;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.BadgeView;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FinanceiroPage : ContentPage
    {
        Dictionary<string, Command> actions { get; set; }

        SfListView listView;
        ActivityIndicator actInd;

        /// <summary>
        /// The content, spinner and not-found layers all sit in the grid's single cell, so their
        /// IsVisible bindings decide which ones appear.
        /// </summary>
        private void InitializeComponent()
        {
            Title = "Financeiro";

            var styleStart = new Style(typeof(Label));
            styleStart.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) });
            styleStart.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
            styleStart.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.StartAndExpand });
            Resources.Add("StyleFinanceDescriptionStart", styleStart);

            var styleEnd = new Style(typeof(Label));
            styleEnd.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(NamedSize.Medium, typeof(Label)) });
            styleEnd.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
            styleEnd.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.EndAndExpand });
            Resources.Add("StyleFinanceDescriptionEnd", styleEnd);

            var grid = new Grid();

            var contentLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var titleLabel = new Label
            {
                Text = "Financeiro",
                FontSize = 40,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                Padding = new Thickness(20)
            };
            contentLayout.Children.Add(titleLabel);

            listView = new SfListView
            {
                StyleId = "listView",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                AutoFitMode = AutoFitMode.DynamicHeight,
                ItemSpacing = new Thickness(5),
                SelectionMode = Syncfusion.ListView.XForms.SelectionMode.Multiple,
                AllowGroupExpandCollapse = true
            };
            listView.SetBinding(SfListView.ItemsSourceProperty, "listFinanceiro");
            listView.SetBinding(VisualElement.IsVisibleProperty, "listaIsVisible");
            var dataSource = new Syncfusion.DataSource.DataSource();
            dataSource.GroupDescriptors.Add(new GroupDescriptor { PropertyName = "NomePeriodoLetivoMovimento" });
            listView.DataSource = dataSource;
            listView.ItemTemplate = CreateBoletoItemTemplate();
            contentLayout.Children.Add(listView);

            var declarationFrame = new Frame
            {
                Margin = new Thickness(15, 5, 15, 7),
                Padding = new Thickness(3),
                CornerRadius = 5,
                BackgroundColor = Color.FromRgb(225, 219, 223)
            };
            declarationFrame.SetBinding(VisualElement.IsVisibleProperty, "listaIsVisible");

            var tapDeclaracao = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tapDeclaracao.Tapped += tapDeclaracaoPagamento;
            declarationFrame.GestureRecognizers.Add(tapDeclaracao);

            var declarationLayout = new StackLayout();
            declarationLayout.Children.Add(new Label
            {
                Text = "\uF090",
                FontFamily = "Material",
                TextColor = Color.Black,
                FontSize = 35,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            });
            declarationLayout.Children.Add(new Label
            {
                Text = "Declaração de Pagamento",
                HorizontalOptions = LayoutOptions.Center,
                TextColor = Color.Black
            });
            declarationFrame.Content = declarationLayout;
            contentLayout.Children.Add(declarationFrame);

            grid.Children.Add(contentLayout);

            var busyLayout = new StackLayout
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            RelativeLayout.SetWidthConstraint(busyLayout, Constraint.RelativeToParent(parent => parent.Width));
            RelativeLayout.SetHeightConstraint(busyLayout, Constraint.RelativeToParent(parent => parent.Height));

            actInd = new ActivityIndicator
            {
                StyleId = "actInd",
                Color = (Color)Application.Current.Resources["PrimaryColorBackGround"]
            };
            actInd.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
            actInd.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");
            busyLayout.Children.Add(actInd);

            grid.Children.Add(busyLayout);

            var notFoundLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Padding = new Thickness(10, 20, 10, 20)
            };
            notFoundLayout.SetBinding(VisualElement.IsVisibleProperty, "notfoundIsVisible");

            var notFoundText = new FormattedString();
            notFoundText.Spans.Add(new Span
            {
                Text = "Ops! ",
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                TextColor = Color.Black
            });
            notFoundText.Spans.Add(new Span
            {
                Text = "Nenhuma parcela em aberto foi encontrada.",
                TextColor = Color.Black
            });
            notFoundLayout.Children.Add(new Label
            {
                MaxLines = 1,
                HorizontalTextAlignment = TextAlignment.Center,
                FormattedText = notFoundText
            });

            grid.Children.Add(notFoundLayout);

            Content = grid;
        }
    }
}
