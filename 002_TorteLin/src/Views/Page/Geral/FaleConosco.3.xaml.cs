using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace TorteLin.Views.Page.Geral
{
    public partial class FaleConosco : ContentPage
    {
	}
}
