/*
 * Holds a titled block of HTML content with an optional parameter.
 */
using System;

namespace BriviNia.Core.Models
{
    public class HTMLUnidade
    {
        public string Titulo { get; set; }
        public string Descricao { get; set; }
        public string Conteudo { get; set; }
        public string Parametro { get; set; }
        public bool EhRelatorio
        {
            get
            {
                return getEhRelatorio();
            }
        }
        /*
         * Construtor da classe HtmlUnidade
         */
        public HTMLUnidade()
        {

        }
        /*
         * Retorna true caso seja Relatorio
         */
        private bool getEhRelatorio()
        {
            // A report is any unit with a non-empty Parametro: null or "" gives false, while
            // whitespace alone still gives true.
            return !String.IsNullOrEmpty(Parametro);
        }
    }
}
