using System;
using System.Collections.Generic;

namespace BriviNia.Core
{
    /// <summary>
    /// Sends a batch of occurrences under one Token and one period. ListaOcorrencias is null unless
    /// assigned.
    /// </summary>
    public class ReqOcorrencias
    {
        public string Token { get; set; }
        public string IdPeriodoLetivo { get; set; }
        
        public List<ReqListaOcorrencias> ListaOcorrencias { get; set; }
    }

    public class ReqListaOcorrencias
    {
        /// <summary>
        /// Each entry has its own Operacao, so the type lets one batch mix operations. An unset
        /// entry holds the enum's zero value.
        /// </summary>
        public EnumeradoresApi.Operacao Operacao { get; set; }
        public string IdOcorrencia { get; set; }
        public string IdTipoOcorrencia { get; set; }
        public string IdMatricula { get; set; }
        public DateTime DataOcorrencia { get; set; }
        public string Descricao { get; set; }
        public string Providencia { get; set; }
        public string IdDisciplina { get; set; }

    }
}
