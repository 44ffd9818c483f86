/*
 * Request data for an agenda query, held in plain settable properties with no logic. It carries a
 * single TipoInformacao and also a ListaTipos list, which stays null unless assigned.
 */
using System;
using System.Collections.Generic;

namespace BriviNia.Core
{
    public class ReqAgenda
    {
        public string Token { get; set; }
        public string IdPeriodoLetivo { get; set; }
        public EnumeradoresApi.TipoInformacao TipoInformacao { get; set; }
        public DateTime DataInicio { get; set; }
        public DateTime DataFim { get; set; }
        public string ID { get; set; }
        public List<EnumeradoresApi.TipoInformacao> ListaTipos { get; set; }
        public string idAluno { get; set; }
    }
}
