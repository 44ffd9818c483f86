/*
 * Base of the view models: it implements INotifyPropertyChanged and, on construction, copies the
 * selected student and user from Settings. alunoIsVisible becomes true only when a stored student
 * exists. NotifyPropertyChanged and ChangeAndNotify default the property name to the calling
 * member.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using BriviNia.Core.Models;
using Xamarin.Forms;
using TorteLin.Services.DataAcess;

namespace TorteLin.ViewModels
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        public Aluno alunoSelecionado { get; set; }
        public Usuario usuarioSelecionado { get; set; }
        public bool alunoIsVisible { get; set; }
        private bool isBusy;
        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                isBusy = value;
                NotifyPropertyChanged("IsBusy");
            }
        }

        /// <summary>
        /// Assigns and notifies only when the new value differs under the type's default equality.
        /// It returns whether anything changed, so setting 5 over 5 returns false and raises no
        /// event.
        /// </summary>
        protected bool ChangeAndNotify<T>(ref T property, T value, [CallerMemberName] string propertyName = "")
        {
            if (!EqualityComparer<T>.Default.Equals(property, value))
            {
                property = value; NotifyPropertyChanged(propertyName);
                return true;
            }
            return false;
        }

        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises the same event as NotifyPropertyChanged but is virtual. Any exception thrown by a
        /// handler is caught and discarded.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            try
            {
                PropertyChangedEventHandler handler = this.PropertyChanged;

                if (handler != null)
                {
                    var e = new PropertyChangedEventArgs(propertyName);
                    handler(this, e);
                }
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public BaseViewModel()
        {
            if (VerificarUsuario())
            {
                alunoIsVisible = false;
            }
            if (Settings.AlunoSelecionado != null)
            {
                alunoSelecionado = Settings.AlunoSelecionado;
                alunoIsVisible = true;
            }
            if(Settings.Usuario != null)
            {
                usuarioSelecionado = Settings.Usuario;
            }
        }

        /// <summary>
        /// A token counts as present when it is neither null nor empty.
        /// </summary>
        internal bool VerificarUsuario()
        {
            if (Settings.Token != null && Settings.Token != "")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Public, so code outside the view model, such as a page, can raise a notification for any
        /// property name.
        /// </summary>
        public void notificarPropriedade(string propriedade){
            NotifyPropertyChanged(propriedade);
        }
    }
}
