using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace BriviNia.Core
{
    /// <summary>
    /// Enumerations shared between the app and the service; values without explicit numbers are
    /// numbered from 0 in declaration order, so inserting a member shifts every later value.
    /// </summary>
    public class EnumeradoresApi
    {
        /// <summary>
        /// Plataformas que o sistema trabalha
        /// </summary>
        public enum Plataformas
        {
            /// <summary>
            /// Mobile
            /// </summary>
            Mobile,
            /// <summary>
            /// Web
            /// </summary>
            Web,
            /// <summary>
            /// Desktop
            /// </summary>
            Desktop,
            /// <summary>
            /// Android
            /// </summary>
            Android
        }


        /// <summary>
        /// Permissões do usuário
        /// </summary>
        public enum ApiPermissao
        {
            /// <summary>
            /// Financeiro is 0 and AlteraAluno is 4; reordering changes the stored numbers.
            /// </summary>
            Financeiro,
            Academico,
            Mensagens,
            AlteraUsuario,
            AlteraAluno
        }

        /// <summary>
        /// Tipos de Usuarios que o sitema pode trabalhar
        /// </summary>
        public enum ApiTipoUsuario
        {
            /// <summary>
            /// Vazio is the last value, 8, not 0, so a default-initialised field reads as Suporte.
            /// </summary>
            Suporte,
            Aluno,
            Responsavel,
            Professor,
            Secretaria,
            Coordenacao,
            Direcao,
            Transmissao,
            Vazio
        }

        /// <summary>
        /// Members are numbered implicitly from IMPRESSAO_BOLETO = 0.
        /// </summary>
        public enum TiposEventosRenovacaoMatriculaRegular
        {
            IMPRESSAO_BOLETO,
            ACEITAR_CONTRATO,
            ALTERACAO_DADOS_CADASTRAIS,
            VALIDACAO_CODIGO,
            ASSINATURA_CONTRATO

        }
        
        /// <summary>
        /// Nenhuma is 0 and therefore the default value of a field of this type.
        /// </summary>
        public enum TelasRenovacaoMatricula
        {
            Nenhuma,
            Contrato,
            AgRespContrato,
            Boleto,
            Devedor,
            Erro,
            Concluido,
            Cadastro
        }
        public enum TipoStatusNotificacao
        {
            Enviado = 0,
            Recebido = 1,
            Lido = 2,
            Aceito = 3,
            Nao_Aceito = 4,
            Exibida = 5,
            LeituraConfirmada = 6,
            Respondida = 7

        }
        public enum InformacoesAdicionaisDisciplina
        {
            SomenteDisciplina = 0,
            Disciplina_Series = 1,
            Disciplina_Turmas = 2,
            Disciplina_Serie_Turmas = 3
        }

        /// <summary>
        /// Tipos de Dados para as Ocorrências
        /// </summary>
        public enum TipoDadoOcorrencia
        {
            Data,
            Hora,
            TotalDias,
            TotalHoras,
            TotalMinutos,
            Quantidade,
            Atributo,
        }
        /// <summary>
        /// Responsáveis por Aluno
        /// </summary>
        public enum TipoResponsavel
        {
            /// <summary>
            /// Nulo is 5; the default 0 is Pai.
            /// </summary>
            Pai,
            Mae,
            Financeiro,
            Academico,
            Financeiro2,
            Nulo
        }

        public enum InformacoesAdicionaisTurma
        {
            SomenteTurma = 0,

            Turma_Disciplinas = 1,

            Turma_Alunos = 2,
        }
        public enum InformacoesAdicionaisSerie
        {
            SomenteSerie = 0,
            Serie_Turmas = 1,
            Serie_Turma_Disciplinas = 2,
            Serie_Disciplinas = 3,
            Serie_Disciplina_Turmas = 4
        }

        /// <summary>
		/// forms do Matricula Online
		/// </summary>
		public enum MatriculaOnlineFormularios
        {
            /// <summary>
            /// Numbering starts at 1, so a default field of this type holds 0, which is not a named
            /// member.
            /// </summary>
            CadastroAluno = 1,
            PreMatriculaAluno = 2,
            ConfirmaPagamentoAluno = 3,
            CriaUsuarioWeb = 4,
            CriaFinanceiroAluno = 5
        }

        public enum InformacoesAdicionaisCurso
        {
            SomenteCurso = 0,
            Curso_Series = 1,
            Curso_Serie_Turmas = 2,
            Curso_Serie_Turma_Disciplinas = 3,
            Curso_Serie_Disciplinas = 4,
            Curso_Serie_Disciplina_Turmas = 5,
            Curso_Disciplinas = 6,
            Curso_Disciplina_Series = 7,
            Curso_Disciplina_Serie_Turmas = 8

        }


        /// <summary>
        /// status de situaçãoMatriculaOnline
        /// </summary>
        public enum SituacaoMatriculaOnline
        {
            /// <summary>
            /// The blocked state is -1 so the default 0 means LiberadoPreMatricula.
            /// </summary>
            BloqueadoPreMatricula = -1,
            LiberadoPreMatricula = 0,
            ReservaMatricula = 1,
            AguardandoPagamento = 2,
            AguardandoSecretaria = 3,
            DebitoFinanceiro = 4,
            DebitoDocumentos = 5,
            Concluida = 6
        }


        public enum TipoInformacao
        {
            Todos = 0,
            Noticia = 1,
            Evento = 2,
            Comunicado = 3,
            Prova = 4,
            Tarefa = 5,
            Financeiro = 6,
            Feriado = 7,
            Plano_Ensino = 8,
            Alerta = 9,
            Professor = 10,
            Video_Aula = 11,
            Aula_Zoom = 12,
            Aviso = 13,
            AtividadeExtracurricular = 14,
            Calendario = 15,
            AulaEad = 16,
            AulaPresencial = 17,
            Publicacao = 18,
            Comum = 19,
            ATT = 20,
            CarenciaInformativos = 21,
            AbaIntegrada = 22,
            AbaPersonalizada = 23,
        }

        public enum TiposContratantesAssinaturas
        {
            /// <summary>
            /// Starts at 1; 0 is not a named member.
            /// </summary>
            CONTRATADA = 1,
            CONTRATANTE_1 = 2,
            CONTRATANTE_2 = 3,
            TESTEMUNHA_1 = 4,
            TESTEMUNHA_2 = 5

        }

        /// <summary>
        /// Two members use accented identifiers, Conteúdo and Horário; their names appear as
        /// written if serialised as strings.
        /// </summary>
        public enum MenuWeb
        {
            Linha_do_Tempo,
            Calendario,
            Mensagens,
            Financeiro,
            Ocorrencias,
            Conteúdo,
            Notas,
            Frequencia,
            Documentos,
            Horário,
            Avisos,
            Postagens,
            Grupos,
            Evento,
            Enquete,
            CPA,
            EAD,
            Biblioteca
        }
        public enum TipoPainel
        {
            Ambos,
            Aluno,
            Professor
        }

        /// <summary>
        /// Serialised by name through StringEnumConverter, so renaming a member changes the JSON
        /// and breaks clients that send the old name.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum TipoSistemaMatricula
        {
            MATRICULA_ONLINE_NOVATOS = 0,
            RENOVACAO_MATRICULA_VETERANOS = 1
        }

        /// <summary>
        /// Serialised by name; renaming a member changes the JSON text.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum TelasRenovacaoMatriculaDalsano
        {
            NENHUMA = 0,
            CONTRATO = 1,
            BOLETO = 2,
            PARCELA_PAGA = 3,
            DEBITO_FINANCEIRO = 4,
            DEBITO_DOCUMENTOS = 5,
            ERRO = 6,
            CONCLUIDO = 7

        }
        /// <summary>
        /// Enum dos tipos de extensão de arquivo
        /// </summary>
        public enum TipoExtensao
        {
            /// <summary>
            /// DOC and XLS follow as 1 and 2.
            /// </summary>
            PDF = 0,
            DOC,
            XLS
        }

        public enum TipoAula
        {
            AoVivo = 0,
            Gravada = 1,
            Normal = 2
        }


        public enum CaptchaV3AppName
        {
            NENHUM = 0,
            MATRICULA_ONLINE_DALSANO_V3 = 1
        }

        public enum TipoAlternativaSimualdo
        {
            LETRA = 0,
            NUMERO = 1
        }
        /// <summary>
        /// Serialised by name; the numbers here differ from SituacaoMatriculaOnline, so the two are
        /// not interchangeable.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum SituacaoRematriculaOnline
        {
            BLOQUEADO = 0,
            LIBERADO = 1,
            DEBITO_FINANCEIRO = 2,
            DEBITO_DOCUMENTOS = 3,
            CONCLUIDO = 4
        }
        /// <summary>
        /// Tipo de resposta dos arquivos nos processos
        /// </summary>
        public enum ResponseFileFormats
        {
            /// <summary>
            /// Envio do arquivo através de URL no servidor para que seja salvo localmente no Mobile
            /// </summary>
            HTTP_URL = 0,
            /// <summary>
            /// Envio do arquivo no formato base64 para ser salvo localmente no mobile
            /// </summary>
            BASE64_STRING = 1
        }

        public enum MotivoRecusaMatricula
        {
            /// <summary>
            /// NaoRecusado is -1 so that the default 0 means PendenciaFinanceira.
            /// </summary>
            NaoRecusado = -1,
            /// <summary>
            /// Quando a recusa for por conta de pendência no financeiro
            /// </summary>
            PendenciaFinanceira = 0,
            /// <summary>
            /// Quando a recusa for por conta de pendência na vida acadêmica
            /// </summary>
            PendenciaAcademica = 1,
            /// <summary>
            /// Quando o processo já foi iniciado e não pode ser iniciado novamente
            /// </summary>
            MatriculaJaIniciada = 2,
            /// <summary>
            /// Quando o aluno já tiver feito matricula online e já estiver matriculado naquele período
            /// </summary>
            JaMatriculado = 3
        }
        /// <summary>
        /// Operações 
        /// </summary>
        public enum Operacao
        {
            /// <summary>
            /// Quando a ação não executar nenhuma tarefa / operação
            /// </summary>
            NENHUMA = 0,
            /// <summary>
            /// Inclui um registro
            /// </summary>
            Inclusao = 1,
            /// <summary>
            /// Alterar registro de forma utilizando metodo PUT
            /// </summary>
            Alteracao = 2,
            /// <summary>
            /// Excluí um registro
            /// </summary>
            Exclusao = 3,
            /// <summary>
            /// Alterar registro de forma utilizando metodo POST 
            /// </summary>
            Alteracao_Adicionar = 4
        }
        public enum StatusPagamentoCielo
        {
            /// <summary>
            /// NaoInformado is 0 and therefore the default status.
            /// </summary>
            NaoInformado = 0,
            Pendente = 1,
            Pago = 2,
            Negado = 3,
            Expirado = 4,
            Cancelado = 5,
            NaoFinalizado = 6,
            Autorizado = 7,
            Chargeback = 8,
        }
    }
}
