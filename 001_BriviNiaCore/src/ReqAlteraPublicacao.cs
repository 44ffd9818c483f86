/*
 * Wraps an Informacao with its files and the Operacao to apply. Notifica is false unless set, and
 * ListaArquivos is null unless assigned.
 */
using BriviNia.Core.Models;
using System.Collections.Generic;

namespace BriviNia.Core
{
    public class ReqAlteraPublicacao
    {
        public string Token { get; set; }
        public Informacao Informacao { get; set; }
        public EnumeradoresApi.Operacao Operacao { get; set; }
        public List<Arquivo> ListaArquivos { get; set; }
        public bool Notifica { get; set; }
    }
}
