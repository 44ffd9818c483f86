/*
 * Wraps a single Arquivo together with the Token that goes with it.
 */
using BriviNia.Core.Models;

namespace BriviNia.Core
{
    public class ReqArquivo
    {
        public string Token { get; set; }
        public Arquivo Arquivo { get; set; }
    }
}
