/*
 * Carries the state that ResponseDiplomaDigital.RespAlunosDiplomas reads to pick the next signing
 * step. Every date defaults to DateTime.MinValue as an unset marker, and the four QtdAssinaturas
 * counters start at zero.
 */
using System;

namespace BriviNia.Core.Models.DiplomaDigital
{
    public class MatrizAlunoDiploma
    {
        public Guid ID { get; set; } = Guid.Empty;

        public string Situacao { get; set; }
        
        public bool Concluido { get; set; }

        public DateTime DataConclusao { get; set; } = DateTime.MinValue;

        public string CodigoValidacao { get; set; }

        public string NumeroProcesso { get; set; }

        public string NumeroRegistro { get; set; }

        public DateTime DataProcesso { get; set; } = DateTime.MinValue;

        public DateTime DataEncerramentoProcesso { get; set; } = DateTime.MinValue;

        public DateTime DataPublicacaoDiarioOficial { get; set; } = DateTime.MinValue;

        public string NumeroReconhecimento { get; set; }

        public string LivroReconhecimento { get; set; }

        public string FolhaReconhecimento { get; set; }

        public string IESExpedidora { get; set; }

        public string IESRegistradora { get; set; }

        public int QtdAssinaturasDadosDiploma { get; set; }
        public int QtdAssinaturasDadosRegistro { get; set; }
        public int QtdAssinaturasDiploma { get; set; }
        public int QtdAssinaturasDocumentacaoAcademica { get; set; }

        /// <summary>
        /// When this is null, the lifted &lt; comparison in procuraAssinaturaAtual evaluates to
        /// false. The step skip for versions below v1_04_1 then does not happen, and the history
        /// step stays in the sequence.
        /// </summary>
        public EnumeradoresDiplomaDigital.VersoesDiplomaDigitalMEC? VersaoDiplomaDigitalMEC { get; set; }
    }
}
