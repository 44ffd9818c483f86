/*
 * Main tabbed menu page that binds a MenuPageViewModel, turns on the iOS safe area, then adjusts
 * which tabs are shown. The constructor starts Telas without awaiting it. Telas first awaits
 * Settings.IconesTela, then adds or removes the Financeiro, Notas and Tarefas tabs according to
 * Settings.TelasDisponiveis. The back button returns to the first tab, or asks whether to quit.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using TorteLin.ViewModels;

namespace TorteLin.Views.Page.Geral
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : Xamarin.Forms.TabbedPage
    {
        MenuPageViewModel vm;

        public MenuPage()
        {
            InitializeComponent();
            BindingContext = vm = new MenuPageViewModel();
            On<iOS>().SetUseSafeArea(true);

            // Telas is not awaited, so the constructor returns before the tabs are adjusted; they
            // change once Settings.IconesTela completes.
            Telas();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
        }
        protected override bool OnBackButtonPressed()
        {
            // The back press is always reported as handled by returning true, while the dialog
            // runs asynchronously on the main thread.
            Device.BeginInvokeOnMainThread(async () =>
            {
                // From any tab other than the first, back only switches to the first tab.
                if (Children[0] != CurrentPage)
                {
                    CurrentPage = Children[0];
                    return;
                }
                var result = await App.Current.MainPage.DisplayAlert("Atenção", "Você deseja sair do aplicativo?", "Sim", "Não");
                if (result)
                {
                    // Confirming ends the process outright instead of closing pages.
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            });
            return true;
        }
        public async Task Telas()
        {
            await Settings.IconesTela();
            // When TelasDisponiveis is null, the tabs stay as declared in XAML.
            if (Settings.TelasDisponiveis != null)
            {
                if (!Settings.TelasDisponiveis.Financeiro)
                {
                    // The Contains checks make each toggle repeatable, never adding a tab twice or
                    // removing an absent one. A tab added again goes to the end of the tab order.
                    if (Children.Contains(Financeiro))
                        Children.Remove(Financeiro);
                }
                else
                {
                    if (!Children.Contains(Financeiro))
                        Children.Add(Financeiro);
                }
                if (!Settings.TelasDisponiveis.Notas)
                {
                    if (Children.Contains(Notas))
                        Children.Remove(Notas);
                }
                else
                {
                    if (!Children.Contains(Notas))
                        Children.Add(Notas);
                }
                if (!Settings.TelasDisponiveis.Tarefas)
                {
                    if (Children.Contains(Tarefas))
                        Children.Remove(Tarefas);
                }
                else
                {
                    if (!Children.Contains(Tarefas))
                        Children.Add(Tarefas);
                }
            }
        }
    }
}
