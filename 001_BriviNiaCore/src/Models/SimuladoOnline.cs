/*
 * Describes an online mock test with its dates, maximum score, links, files, per-subject question
 * counts and answer key. It also holds result fields: error and hit counts, a decimal score, and
 * the cancelled, completed and allowed flags.
 */
using System;
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
    public class SimuladoOnline
    {
        public string Id { get; set; } = default!;
        public string Nome { get; set; } = default!;
        public decimal NotaMaxima { get; set; } = default!;
        public string Descricao { get; set; } = default!;
        public List<string> LinkExterno { get; set; } = default!;
        /// <summary>
        /// Nullable, so both dates start null and stay null until set.
        /// </summary>
        public DateTime? DataInicio { get; set; } = default!;
        public DateTime? DataFim { get; set; } = default!;


        public bool Cancelado { get; set; }
        public int QtdErros { get; set; } = default!;
        public int QtdAcertos { get; set; } = default!;
        public decimal Pontuacao { get; set; } = default!;
        public bool Concluido { get; set; }

        public List<Arquivo> Arquivos { get; set; } = default!;
        public int QtdQuestoes { get; set; } = default!;
        public List<SimuladoOnlineDisciplinas> Disciplinas { get; set; } = default!;
        public int QtdAlternativasPorQuestao { get; set; }
        public EnumeradoresApi.TipoAlternativaSimualdo TipoAlternativa { get; set; }
        public bool LiberadoFazerSimulado { get; set; } = default!;
        public List<SimuladoOnlineQuestoes> Gabarito { get; set; } = default!;

        /// <summary>
        /// Creates the four lists empty so callers can add to them at once. It sets the three flags
        /// false, which they already are by default. TipoAlternativa and the counts keep their zero
        /// values.
        /// </summary>
        public SimuladoOnline()
        {
            this.Cancelado = false;
            this.Concluido = false;
            this.LinkExterno = new List<string>();
            this.Arquivos = new List<Arquivo>();
            this.Disciplinas = new List<SimuladoOnlineDisciplinas>();
            this.LiberadoFazerSimulado = false;
            this.Gabarito = new List<SimuladoOnlineQuestoes>();
        }
    }
}
