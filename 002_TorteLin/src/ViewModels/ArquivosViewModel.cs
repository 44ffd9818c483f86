/*
 * Wraps a given list of files for display and sets the not-found flag when that list is empty. It
 * raises notifications for both values, since they are plain properties set in the constructor.
 */
using BriviNia.Core.Models;
using TorteLin.Services.DataAcess;
using System.Collections.Generic;

namespace TorteLin.ViewModels
{
    public class ArquivosViewModel : BaseViewModel
    {
        public List<Arquivo> ListaArquivos { get; set; }
        public bool notfoundIsVisible { get; set; }
        public ArquivosViewModel(List<Arquivo> arquivos)
        {
            ListaArquivos = new List<Arquivo>();
            ListaArquivos = arquivos;
            NotifyPropertyChanged("ListaArquivos");

            if (arquivos.Count == 0)
            {
                notfoundIsVisible = true;
            }
            else
            {
                notfoundIsVisible = false;
            }
            NotifyPropertyChanged("notfoundIsVisible");

        }
    }
}
