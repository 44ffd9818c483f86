/*
 * A tabbed page that builds a fresh view model each time it appears, then shows or hides its two
 * task tabs according to flags in Settings.TelasDisponiveis.
 */
using TorteLin.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views.Page.Geral
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TarefaPage : Xamarin.Forms.TabbedPage
    {
        TarefasViewModel vm;
        public TarefaPage()
        {
            InitializeComponent();

            (On<Xamarin.Forms.PlatformConfiguration.iOS>()).SetUseSafeArea(true);

            BindingContext = vm = new TarefasViewModel();

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Replaces the view model created in the constructor, so the page's data is rebuilt on
            // every appearance.
            BindingContext = vm = new TarefasViewModel();

            Telas();


        }

        void Telas()
        {
            // When no flags are loaded, the tabs stay as they are.
            if (Settings.TelasDisponiveis != null)
            {
                if (!Settings.TelasDisponiveis.TarefasAula)
                {
                    Children.Remove(TarefasDataAula);
                }
                else
                {
                    // The Contains check keeps the tab from being added twice; Add appends, so a
                    // restored tab goes to the end of the tab order.
                    if (!Children.Contains(TarefasDataAula)) Children.Add(TarefasDataAula);
                }

                if (!Settings.TelasDisponiveis.TarefasEntrega)
                {
                    Children.Remove(TarefasDataEntrega);
                }
                else
                {
                    if (!Children.Contains(TarefasDataEntrega)) Children.Add(TarefasDataEntrega);
                }
            }
        }

    }
}
