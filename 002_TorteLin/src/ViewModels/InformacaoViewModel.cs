/*
 * Holds the fields of one published information item for a detail view, along with the responses
 * stored for it. mostraInformacao copies the item's fields, derives visibility flags for the
 * image, links, files and date, raises notifications through Notifica and then marks the item as
 * read. buscaRepostas loads the item's responses and decides whether more may be sent. Both
 * methods end with Notifica because the properties are plain auto-properties.
 */
using TorteLin.Services;
using TorteLin.Services.DataAcess;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using static BriviNia.Core.EnumeradoresApi;
using Xamarin.Forms;

using BriviNia.Core.Models;
using TorteLin.CustomControls;

namespace TorteLin.ViewModels
{
    public class InformacaoViewModel : BaseViewModel
    {
        public string Detail { get; set; }
        public string Text { get; set; }
        public string Image { get; set; }
        public DateTime DataHoraInicio { get; set; }
        public DateTime DataHoraTermino { get; set; }
        public string TipoTexto { get; set; }
        public string TipoIcone { get; set; }
        public bool CardVisible { get; set; }
        public bool StackVisible { get; set; }
        public bool linkExternoVisible { get; set; } = false;

        public string linkExterno { get; set; }
        public bool arquivosExternos { get; set; } = false;
        public List<Arquivo> lstArquivosExternos { get; set; }
        public bool DataVisible { get; set; }
        public string DataFormatada { get; set; }
        public List<Link> listLink { get; set; }
        public bool mostraRespostas { get; set; }
        public bool respondeuTudo { get; set; }
        public bool podeResponder { get; set; } = false;
        public List<PublicacaoResposta> respostas { get; set; }

        public bool notfoundIsVisible { get; set; }
        public InformacaoViewModel()
        {
        }

        /// <summary>
        /// Raises a change notification for every displayed property; notfoundIsVisible is not
        /// included.
        /// </summary>
        private void Notifica()
        {
            NotifyPropertyChanged("Detail");
            NotifyPropertyChanged("Text");
            NotifyPropertyChanged("Image");
            NotifyPropertyChanged("DataHoraInicio");
            NotifyPropertyChanged("DataHoraTermino");
            NotifyPropertyChanged("TipoTexto");
            NotifyPropertyChanged("TipoIcone");
            NotifyPropertyChanged("CardVisible");
            NotifyPropertyChanged("StackVisible");
            NotifyPropertyChanged("linkExternoVisible");
            NotifyPropertyChanged("linkExterno");
            NotifyPropertyChanged("arquivosExternos");
            NotifyPropertyChanged("lstArquivosExternos");
            NotifyPropertyChanged("DataVisible");
            NotifyPropertyChanged("DataFormatada");
            NotifyPropertyChanged("listLink");
            NotifyPropertyChanged("respostas");
            NotifyPropertyChanged("mostraRespostas");
            NotifyPropertyChanged("respondeuTudo");
            NotifyPropertyChanged("podeResponder");

        }
        /// <summary>
        /// Each visibility flag follows whether its source value is null or empty. A missing image
        /// hides the card, a missing external link hides the link area, and a null or empty file
        /// list clears lstArquivosExternos.
        /// </summary>
        public async Task mostraInformacao(Informacao info)
        {
            Text = info.Titulo;
            Detail = info.Descricao;
            Image = info.Imagem;
            DataHoraInicio = info.DataHoraInicio;
            DataHoraTermino = info.DataHoraFim;
            TipoTexto = info.TipoTexto;
            TipoIcone = info.TipoIcone;

            StackVisible = true;
            if (String.IsNullOrEmpty(info.Imagem))
            {
                CardVisible = false;

            }
            else
            {
                CardVisible = true;
            }

            if (String.IsNullOrEmpty(info.LinkExterno))
            {
                linkExternoVisible = false;
                linkExterno = "";
            }
            else
            {
                linkExternoVisible = true;

                // Several links arrive in one string separated by ';'. Example: "a;b" gives two
                // entries; empty entries, as from a trailing ';', are dropped.
                string[] arrLink = info.LinkExterno.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                listLink = new List<Link>();
                foreach (var link in arrLink)
                {
                    Link itemLink = new Link();
                    itemLink.link = link;
                    listLink.Add(itemLink);
                }
                // linkExterno keeps the raw string, while listLink holds the split entries for
                // binding.
                linkExterno = info.LinkExterno;
            }


            if (info.ListaArquivos != null && info.ListaArquivos.Count > 0)
            {
                arquivosExternos = true;
                lstArquivosExternos = info.ListaArquivos;
            }
            else
            {
                arquivosExternos = false;
                lstArquivosExternos = null;
            }

            if (String.IsNullOrEmpty(info.DataHoraFormatada))
            {
                DataVisible = false;
                DataFormatada = "";
            }
            else
            {
                DataVisible = true;
                DataFormatada = info.DataHoraFormatada;
            }
            // Notifications go out before the read-status call, so the view is updated while that
            // call is still pending.
            Notifica();

            await AlteraStatus.alteraLidoInformacao(info);
        }


        /// <summary>
        /// The three flags are reset first, so an item without responses ends with all of them
        /// false.
        /// </summary>
        public async Task buscaRepostas(Informacao informacao)
        {
            this.mostraRespostas = false;
            this.respondeuTudo = false;
            this.podeResponder = false;

            if (informacao.PossuiRespostas)
            {
                this.podeResponder = true;
                var dataServices = new InformacoesDataAcessService();
                this.respostas = await dataServices.BuscarRespostasPublicacao(informacao.Id);
                if (this.respostas.Count > 0)
                {
                    this.mostraRespostas = true;
                    // A QtdMaxRespostaPorUsuario of zero or less sets no limit. Example: a limit
                    // of 2 with 2 stored responses sets respondeuTudo and turns podeResponder off,
                    // while 1 stored response leaves podeResponder true.
                    if (informacao.QtdMaxRespostaPorUsuario > 0)
                    {
                        if (this.respostas.Count >= informacao.QtdMaxRespostaPorUsuario)
                        {
                            this.respondeuTudo = true;
                            this.podeResponder = false;
                        }
                    }
                }
            }
            Notifica();
        }

    }

    /// <summary>
    /// Wraps one external link string so each entry of listLink can be bound as an item.
    /// </summary>
    public class Link
    {
        public string link { get; set; }
    }
}
