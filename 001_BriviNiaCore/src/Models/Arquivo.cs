/*
 * Holds a file's name, extension, link and content; one constructor derives the extension from the
 * link, and NomeExtensao joins name and extension back together with a dot.
 */
using System;

namespace BriviNia.Core.Models
{
		public class Arquivo
		{
				public String Nome { get; set; }

				public String Extensao { get; set; }

				public String Link { get; set; }

				public String Conteudo { get; set; }

				public Arquivo ()
				{
				}

				public Arquivo (String nome, String extensao, String link, String conteudo)
				{
						this.Nome = nome;
						this.Extensao = extensao;
						this.Link = link;
						this.Conteudo = conteudo;
				}

        public Arquivo (String nome, String link)
        {
            this.Nome = nome; 
            this.Link = link; 

            // Takes the text after the last dot of the link, so "docs/ata.pdf" gives "pdf"; a link
            // with no dot yields the whole link as the extension.
            string [] verificaExtensao = link.Split ('.'); 
            this.Extensao = verificaExtensao [ verificaExtensao.Length - 1 ]; 
        }

        public string NomeExtensao 
        { 
            get
            {
                return this.NomeArquivo (); 
            }
        }

        private String NomeArquivo ()
        {
            return this.Nome + "." + this.Extensao; 
        }
    }
}
