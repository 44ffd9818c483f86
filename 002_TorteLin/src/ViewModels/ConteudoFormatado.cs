/*
 * Wraps one Conteudo with preformatted date text and separate show or hide flags for its parts,
 * and holds no logic of its own.
 */
using Plugin.DeviceInfo;
using BriviNia.Core.Models;
using TorteLin.Views;
using Xamarin.Forms;

namespace TorteLin.ViewModels
{
    public class ConteudoFormatado
    {
        public Conteudo Conteudo { get; set; }
        /// <summary>
        /// Every flag defaults to false, so each part stays hidden unless the code building this
        /// object sets it.
        /// </summary>
        public bool MostraData { get; set; }

        public string DataFormatada { get; set; }

        public string DataEntregaFormatada { get; set; }

        public bool MostraDisciplinas { get; set; }
        public bool MostraConteudo { get; set; }
        public bool MostraAtividade { get; set; }
        public bool MostraTarefa { get; set; }
        public bool MostraDataTarefa { get; set; }
        public bool MostraArquivos { get; set; }
      
    }
}
