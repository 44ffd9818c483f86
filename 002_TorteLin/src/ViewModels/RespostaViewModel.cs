/*
 * Keeps the chosen media files with a count the view is notified of, and uploads one file at a
 * time through a service, showing an error message when no link comes back.
 */
using Plugin.Media.Abstractions;
using TorteLin.Services.DataAcess;
using TorteLin.Services.Mensagem;
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace TorteLin.ViewModels
{
    class RespostaViewModel: BaseViewModel
    {
        public List<MediaFile> lstImagens { get; set; }
        public int totalImagens { get; set; }
        public string textoResposta { get; set; }

        /// <summary>
        /// Static, so every instance shares this one service.
        /// </summary>
        static InformacoesDataAcessService service = new InformacoesDataAcessService();
        
        public bool enviandoImagens { get; set; }

        public RespostaViewModel()
        {
            lstImagens = new List<MediaFile>();
            totalImagens = 0;
            enviandoImagens = false;
        }

        public void incluiImagem(MediaFile imagem)
        {
            this.lstImagens.Add(imagem);
            // The count is recomputed from the list after each change rather than kept as a
            // running total.
            this.totalImagens = lstImagens.Count;
            NotifyPropertyChanged("totalImagens");
        }

        public void removeImagem(MediaFile imagem)
        {
            // Remove drops the first matching entry and does nothing when the file is absent; the
            // count is still recomputed and notified.
            this.lstImagens.Remove(imagem);
            this.totalImagens = lstImagens.Count;
            NotifyPropertyChanged("totalImagens");
        }

        public async System.Threading.Tasks.Task<string> EnviarImagem(MediaFile f, string nomeArquivo)
        {
            string link = await service.enviaArquivo(f, nomeArquivo);

            // An empty link signals a failed upload; the message is shown, and the caller still
            // receives the empty string.
            if (link == "")
            {
                MensagemService msg = new MensagemService();
                await msg.MostrarMensagemAsync("Erro", "Houve algum erro no envio da imagem. Favor tente novamente.");

            }

            return link;

        }




    }
}
