/*
 * Nests the response shapes returned to callers, mostly plain property sets with non-null
 * defaults. RespAlunosDiplomas derives the wizard's next signing step from its own data.
 * AssinaturaAtual calls procuraAssinaturaAtual, which reads AssinaturasAnteriores and
 * MatrizAluno.VersaoDiplomaDigitalMEC and maps them onto
 * EnumeradoresDiplomaDigital.SequenciaAssinaturaRealizar. That mapping depends on enum member
 * names and member order, so any change to EnumeradoresDiplomaDigital flows straight into it.
 */
using System;
using System.Collections.Generic;

namespace BriviNia.Core.Models.DiplomaDigital
{
    public class ResponseDiplomaDigital
    {
        public class RespLogin
        {
            /// <summary>
            /// Both start non-null, as an empty Token and an empty UsuarioDiplomaDigital.
            /// </summary>
            public String Token { get; set; } = "";
            public UsuarioDiplomaDigital Usuario { get; set; } = new UsuarioDiplomaDigital();
        }

        public class RespDadosDashboard
        {
            public Int32 DiplomasGerar { get; set; }
            public Int32 DiplomasAssinar { get; set; }
            public Int32 DiplomasConcluidos { get; set; }
            public Int32 DiplomasConcluidosNaoNotificados { get; set; }
            public Int32 DiplomasProcessando { get; set; }
            public Int32 HistoricosAssinar { get; set; }
            public DateTime ValidadeDiplomasAnulados  { get; set; } = DateTime.MinValue;
            /// <summary>
            /// Has no initializer, so SaldoDisponivel stays null until assigned, unlike the object
            /// properties elsewhere in this class set.
            /// </summary>
            public RespSaldoDisponivelDiplomaDigital SaldoDisponivel { get; set; }
        }


        public class RespEmissorasRegistradoras
        {
            public List<EmissorasDiplomaDigital> Emissoras { get; set; } = new List<EmissorasDiplomaDigital>();
            public List<EmissorasDiplomaDigital> Registradoras { get; set; } = new List<EmissorasDiplomaDigital>();
        }

        public class RespAlunosDiplomas
        {
            public AlunoDiploma Aluno { get; set; } = new AlunoDiploma();
            public MatriculaDiploma Matricula { get; set; } = new MatriculaDiploma();
            public MatrizDiploma Matriz { get; set; } = new MatrizDiploma();
            public MatrizAlunoDiploma MatrizAluno { get; set; } = new MatrizAlunoDiploma();
            public CursoDiploma Curso { get; set; } = new CursoDiploma();
            public List<GEDDiplomaDigital> DocumentosGED { get; set; } = new List<GEDDiplomaDigital>();
            public List<String> Pendencias { get; set; } = new List<String>();
            /// <summary>
            /// Each entry's TipoAssinatura and TipoCertificado are compared as exact,
            /// case-sensitive strings against enum names. Stored values must therefore spell those
            /// names exactly, for example "DADOS_DIPLOMA" and "A3_eCPF".
            /// </summary>
            public List<AssinaturasRealizadasDiplomaDigital> AssinaturasAnteriores { get; set; } = new List<AssinaturasRealizadasDiplomaDigital>();

            /* CONTROLAR SEQUENCIA DO WIZARD NO FRONT END*/
            public EnumeradoresDiplomaDigital.SequenciaAssinaturaRealizar AssinaturaAtual
            {
                // Recomputed on every read with no caching, so it reflects the current
                // AssinaturasAnteriores and MatrizAluno.
                get
                {
                    return procuraAssinaturaAtual();
                }
            }

            /// <summary>
            /// Requires AssinaturasAnteriores and MatrizAluno to be non-null. Each check runs on
            /// its own, and a later match overwrites an earlier result, so the furthest signed step
            /// found decides the outcome whether or not earlier steps are present. An empty list
            /// yields DadosDiploma_CPF.
            /// </summary>
            public EnumeradoresDiplomaDigital.SequenciaAssinaturaRealizar procuraAssinaturaAtual()
            {
                
                var sequenciaAssinar = EnumeradoresDiplomaDigital.SequenciaAssinaturaRealizar.DadosDiploma_CPF;
                
                // For example, DADOS_DIPLOMA/A3_eCPF alone gives DadosRegistro_CPF. Adding
                // DADOS_REGISTRO/A3_eCPF moves the result to DadosDiploma_CNPJ at the next check.
                if (this.AssinaturasAnteriores.Find(a => a.TipoAssinatura == EnumeradoresDiplomaDigital.TipoAssinatura.DADOS_DIPLOMA.ToString() && a.TipoCertificado == EnumeradoresDiplomaDigital.TipoAssinaturaxCertificado.A3_eCPF.ToString()) != null)
                    sequenciaAssinar = EnumeradoresDiplomaDigital.SequenciaAssinaturaRealizar.DadosRegistro_CPF;

                if (this.AssinaturasAnteriores.Find(a => a.TipoAssinatura == EnumeradoresDiplomaDigital.TipoAssinatura.DADOS_REGISTRO.ToString() && a.TipoCertificado == EnumeradoresDiplomaDigital.TipoAssinaturaxCertificado.A3_eCPF.ToString()) != null)
                    sequenciaAssinar = EnumeradoresDiplomaDigital.SequenciaAssinaturaRealizar.DadosDiploma_CNPJ;

                if (this.AssinaturasAnteriores.Find(a => a.TipoAssinatura == EnumeradoresDiplomaDigital.TipoAssinatura.DADOS_DIPLOMA.ToString() && a.TipoCertificado == EnumeradoresDiplomaDigital.TipoAssinaturaxCertificado.A3_eCNPJ.ToString()) != null)
                    sequenciaAssinar = EnumeradoresDiplomaDigital.SequenciaAssinaturaRealizar.Diploma_CNPJ;

                if (this.AssinaturasAnteriores.Find(a => a.TipoAssinatura == EnumeradoresDiplomaDigital.TipoAssinatura.DIPLOMA.ToString() && a.TipoCertificado == EnumeradoresDiplomaDigital.TipoAssinaturaxCertificado.A3_eCNPJ.ToString()) != null)
                    sequenciaAssinar = EnumeradoresDiplomaDigital.SequenciaAssinaturaRealizar.HistoricoEscolarFinal_CNPJ;

                // Below v1_04_1, a result past Diploma_CNPJ (that is, HistoricoEscolarFinal_CNPJ)
                // jumps to DocumentacaoAcademica_CNPJ. Example: DIPLOMA/A3_eCNPJ at v1_03 gives
                // HistoricoEscolarFinal_CNPJ, then DocumentacaoAcademica_CNPJ. The check sits
                // after the DIPLOMA check so it sees that step, and before the last check so
                // ENCERRADO still wins.
                if (this.MatrizAluno.VersaoDiplomaDigitalMEC < EnumeradoresDiplomaDigital.VersoesDiplomaDigitalMEC.v1_04_1 &&
                    sequenciaAssinar > EnumeradoresDiplomaDigital.SequenciaAssinaturaRealizar.Diploma_CNPJ)
                    sequenciaAssinar = EnumeradoresDiplomaDigital.SequenciaAssinaturaRealizar.DocumentacaoAcademica_CNPJ;

                if (this.AssinaturasAnteriores.Find(a => a.TipoAssinatura == EnumeradoresDiplomaDigital.TipoAssinatura.HISTORICO_FINAL.ToString() && a.TipoCertificado == EnumeradoresDiplomaDigital.TipoAssinaturaxCertificado.A3_eCNPJ.ToString()) != null)
                    sequenciaAssinar = EnumeradoresDiplomaDigital.SequenciaAssinaturaRealizar.DocumentacaoAcademica_CNPJ;

                // Checked last, so a DOCUMENTACAO_ACADEMICA/A3_eCNPJ signature yields ENCERRADO
                // whatever else the list holds.
                if (this.AssinaturasAnteriores.Find(a => a.TipoAssinatura == EnumeradoresDiplomaDigital.TipoAssinatura.DOCUMENTACAO_ACADEMICA.ToString() && a.TipoCertificado == EnumeradoresDiplomaDigital.TipoAssinaturaxCertificado.A3_eCNPJ.ToString()) != null)
                    sequenciaAssinar = EnumeradoresDiplomaDigital.SequenciaAssinaturaRealizar.ENCERRADO;

                return sequenciaAssinar;
            }
        }

        //Anulacao de Diploma Digital
        public class RespDiplomasAnulados
        {
            /// <summary>
            /// Pairs one version record with its list of entries; both start non-null.
            /// </summary>
            public VersoesDiplomasAnuladosDiplomaDigital Versao { get; set; } = new VersoesDiplomasAnuladosDiplomaDigital();
            public List<AlunosDiplomasAnulados> DiplomasAnulados { get; set; } = new List<AlunosDiplomasAnulados>();
        }

        public class RespHistoricoAssinaturasDiploma
        {

            public Guid ID { get; set; } = Guid.Empty;
            public String TipoAssinatura { get; set; } = "";
            public String Operador { get; set; } = "";
            public DateTime DataHora { get; set; } = DateTime.MinValue;
        }

        public class RespProcessosAbertosAssinaturasDiploma
        {
            public Guid ID { get; set; } = Guid.Empty;

            public Guid IDDocumento { get; set; } = Guid.Empty;
            public Guid IDAluno { get; set; } = Guid.Empty;
            public Guid IDGed { get; set; } = Guid.Empty;

            /// <summary>
            /// Nullable and starts as null, while the other Guid keys default to Guid.Empty.
            /// </summary>
            public Guid? IDGedDiplomaDigitalXML { get; set; } = null;
            public Guid IDMatrizAluno { get; set; } = Guid.Empty;
            public EnumeradoresDiplomaDigital.TipoAssinatura TipoAssinatura { get; set; }
            /*  ABERTO PENDENTE ASSINADO CANCELADO*/
            public EnumeradoresDiplomaDigital.StatusAssinaturaDocumentos StatusAssinatura { get; set; }
            public String Descricao { get; set; }
            public Boolean Concluido { get; set; }
            public String NomeAluno { get; set; }
            public DateTime DataHora { get; set; } = DateTime.MinValue;
            public List<AssinaturasRealizadasDiplomaDigital> AssinaturasAnteriores { get; set; } = new List<AssinaturasRealizadasDiplomaDigital>();
            /// <summary>
            /// Nullable here, whereas the matching field in reqAbreProcessoAssinaturaDiplomaDigital
            /// is not.
            /// </summary>
            public EnumeradoresDiplomaDigital.TipoAssinaturaxCertificado? TipoAssinaturaxCertificado { get; set; }
            public Guid IDPedido { get; set; }
            public String CPFResponsavelRegistradora { get; set; }


        }

        public class RespDiplomasConcluidos
        {
            public Guid ID { get; set; }
            public String NomeAluno { get; set; }
            public String PeriodoFormado { get; set; }
            public String SituacaoDiploma { get; set; }
            /// <summary>
            /// Both dates are nullable and start as null, so an absent date reads as null rather
            /// than the DateTime.MinValue used elsewhere.
            /// </summary>
            public DateTime? DataEmissao { get; set; }
            public DateTime? DataNotificacao { get; set; }
            public Boolean Notificado { get; set; }
        }


        public class RespSaldoDisponivelDiplomaDigital
        {
            public Guid ID { get; set; }
            public Int32 AssinaturasDisponiveis { get; set; }
            public Boolean AlertaSaldo { get; set; }
            public Boolean NotificaSaldo { get; set; }
        }
    }
}
