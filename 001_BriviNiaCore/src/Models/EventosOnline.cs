/*
 * Holds one online event record: user, enrollment and period ids, system, page, time, event text,
 * browser and location details, and an email-confirmation flag with its link. The only constructor
 * is private, so no code outside this class can create instances with new.
 */
using System;

namespace BriviNia.Core.Models
{
    internal class EventosOnline
    {
        public string ID { get; set; }
        public string IDUsuario { get; set; }
        public string IDMatricula { get; set; }
        public string IDPeriodo { get; set; }
        public string Sistema { get; set; }
        public string Pagina { get; set; }
        public DateTime Datahora { get; set; }
        public string Evento { get; set; } // um texto informando o evento ex: "Termo Aceito"
        public string NomeBrowser { get; set; }
        public string VersaoBrowser { get; set; }
        public string UserAgentBrowser { get; set; }
        public string IP { get; set; }
        public string Pais { get; set; }
        public string Estado { get; set; }
        public string Cidade { get; set; }
        public string CEPCidade { get; set; }
        public string TimeZone { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public bool ConfirmacaoEmail { get; set; }
        public string LinkConfirmacaoEmail { get; set; }

        private EventosOnline() { }
    }
}
