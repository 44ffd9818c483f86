/*
 * Lists the teachers from AreaProfessorViewModel each time the page appears, marking the view
 * model busy while the list loads. A tap filters the view model's loaded publications down to that
 * teacher's and pushes a detail page with that subset and the teacher's name.
 */
using System.Linq;
using TorteLin.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace TorteLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AreaProfessorListaPage : ContentPage
    {
        AreaProfessorViewModel vm;

        public AreaProfessorListaPage()
        {
            InitializeComponent();
            // Affects only iOS; it keeps content out of the notch and home-indicator areas.
            this.On<iOS>().SetUseSafeArea(true);
            BindingContext = vm = new AreaProfessorViewModel();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            vm.IsBusy = true;
            await vm.buscaAreaProfessor();
            vm.IsBusy = false;
        }

        // Opens the tapped teacher's tasks and exams: the publications with a subject taught by them.
        private async void ItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            // The cast assumes every list item is a ProfessorCompleto; any other item type throws
            // InvalidCastException.
            var professor = (ProfessorCompleto)e.ItemData;
            // The ?. skips subjects with no teacher instead of throwing.
            var publicacoes = vm.listPublicacoes.Where(p => p.Disciplinas.Any(d => d.Professor?.Id == professor.Id)).ToList();
            await Navigation.PushAsync(new AreaProfessorDetalhePage(publicacoes, professor.Nome));
        }
    }
}
