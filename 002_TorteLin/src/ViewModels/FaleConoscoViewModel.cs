/*
 * Exposes the screen-availability settings read from Settings to the contact page when it is
 * built, and raises a change notification for them.
 */
using BriviNia.Core.Models;
using TorteLin.CustomControls;
using TorteLin.Services.DataAcess;
using Xamarin.Forms;

namespace TorteLin.ViewModels
{
	class FaleConoscoViewModel : BaseViewModel
	{
		public bool notfoundIsVisible { get; set; }
		public bool listaIsVisible { get; set; }
		public DisponibilidadeTelas TelasDisponiveis { get; set; }


		public FaleConoscoViewModel()
		{
			TelasDisponiveis = Settings.TelasDisponiveis;
			NotifyPropertyChanged("TelasDisponiveis");
		}
	}
}
