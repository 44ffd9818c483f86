/*
 * Models one published item of some TipoInformacao kind, with its dates, target students, groups
 * and classes, files and delivery statuses. Most display values are expression-bodied properties
 * that recompute on every read. The title gains a closed suffix after the end date, the
 * description is cut to 100 characters, and icon names or glyphs are picked by Tipo or by the
 * latest status. UltimoStatus feeds TipoConfirmacao and MaterialEmail, so each read of those
 * rescans ListaStatus. Because TituloFormatado reads the clock, the same object can give a
 * different title on a later day.
 */
using System;
using System.Collections.Generic;
using static BriviNia.Core.EnumeradoresApi;

namespace BriviNia.Core.Models
{
    public class Informacao
    {

        public string Id { get; set; } = default!;
        public TipoInformacao Tipo { get; set; } = default!;
        public DateTime DataHoraPublicacao { get; set; } = default!;
        public DateTime DataHoraInicio { get; set; } = default!;
        public DateTime DataHoraFim { get; set; } = default!;
        /// <summary>
        /// Starts as an empty list. ListaArquivos, ListaTurmas and ListaIdsGrupos have no
        /// initializer and start null.
        /// </summary>
        public List<string> NomesAlunos { get; set; } = new List<string>(); 
        public string TituloFormatado => ObtemTituloFormatado();
        public string Titulo { get; set; } = default!;
        public string Descricao { get; set; } = default!;
        public string DescricaoResumida => ObtemDescricaoResumida();
        public string DescricaoLinhaTempo { get; set; } = default!;
        public string DescricaoLinhaTempoFormatada => ObtemDescricaoLinhaTempoFormatado();

        public string Imagem { get; set; } = default!;
        public string LinkExterno { get; set; } = default!;
        public List<Arquivo> ListaArquivos { get; set; }
        public bool ArquivosVisiveis { get; set; } = default!;
        public List<string> ListaTurmas { get; set; }
        public List<string> ListaIdsGrupos { get; set; }     // Informação para um grupo especifico
        public IEnumerable<string> IdAluno { get; set; } = default!;       // Informação para determinado(s) aluno
        /// <summary>
        /// Entries need not be sorted: UltimoStatus picks by DataHoraStatus, not by position.
        /// </summary>
        public List<StatusNotificacao> ListaStatus { get; set; } = default!;
        /// <summary>
        /// Worked out again on every read from ListaStatus; null when the list is null or empty.
        /// </summary>
        public StatusNotificacao UltimoStatus => ObtemUltimoStatus(ListaStatus);
        /// <summary>
        /// The "D" pattern is the current culture's long date, so this text varies by culture.
        /// </summary>
        public string DataTexto => DataHoraInicio.ToString("D");
        /// <summary>
        /// Gives the enum member name, or its number when Tipo holds an undefined value.
        /// </summary>
        public string TipoTexto => this.Tipo.ToString();
        public string NomeTipo { get; set; } = default!;
        public string AulaComecou { get; set; } = default!;
        /// <summary>
        /// TipoIcone, TipoIconeRedondo and MaterialIcon depend only on Tipo and recompute on each
        /// read.
        /// </summary>
        public string TipoIcone => ObtemIcone(Tipo);
        public string TipoIconeRedondo => ObtemIconeRedondo(Tipo);
        public string MaterialIcon => Icons(Tipo);
        public string TipoConfirmacao => ObtemIconeConfirmacao(UltimoStatus);
        public string MaterialEmail => IconsEmail(UltimoStatus);
        public bool IsLast { get; set; } = false;
        public bool DataVisivel { get; set; } = true;
        public string DataHoraFormatada { get; set; } = default!;
        public List<Disciplina> Disciplinas { get; set; } = default!;
        public string UsuarioCriouPublicacao { get; set; } = default!;
        /// <summary>
        /// In a .NET custom format, '/' is replaced by the current culture's date separator, so the
        /// output is not always slash-separated.
        /// </summary>
        public string DataFormatada => DataHoraInicio.ToString("dd/MM/yyyy");
        public bool PossuiRespostas { get; set; } = default!;
        public int QtdMaxRespostaPorUsuario { get; set; } = default!;
        public DateTime DataHoraLimiteResposta { get; set; } = default!;
        public bool SomenteAlunoResponde { get; set; } = default!;

        public int QuantidadeRespostasRespondidas { get; set; } = default;
        public string IdUsuarioCriouPublicacao { get; set; } = default!;
        // Alerta:
        public string AlertColor { get; set; } = default!;

        public bool EhAluno { get; set; } = default!;

        /// <summary>
        /// Repeats the values that the property initializers already set.
        /// </summary>
        public Informacao()
        {
            IsLast = false;
            DataVisivel = true;
        }

        /// <summary>
        /// Cuts only text longer than 100 characters. A 150-character description keeps its first
        /// 100 characters, drops trailing spaces from that cut and gains " ...". Text of 100
        /// characters or fewer, or null, comes back unchanged.
        /// </summary>
        private string ObtemDescricaoResumida()
        {
            int captura = 100;
            string descricaoResumida = this.Descricao;

            if (descricaoResumida != null && descricaoResumida.Length > captura) {
                descricaoResumida = descricaoResumida.Substring(0, captura).Trim() + " ...";
            }

            return descricaoResumida;
        }

        private string ObtemTituloFormatado()
        {
            string titulo = this.Titulo;
            // Only events, holidays and Zoom classes get the closed suffix once their end date has
            // passed.
            if(DateTime.Now.Date > this.DataHoraFim.Date) {
                switch (this.Tipo) { 
                    case TipoInformacao.Evento:
                    case TipoInformacao.Feriado:
                    case TipoInformacao.Aula_Zoom:
                        titulo = this.Titulo + " (Encerrado)";
                        break;
                }
            }

            return titulo;
        }

        private string ObtemDescricaoLinhaTempoFormatado()
        {
            string descricaoFormatada = this.DescricaoLinhaTempo ;
            // Adds DataHoraFormatada on a new line only when the start is strictly earlier than
            // the end. Equal dates, or an end left at its default, give the bare
            // DescricaoLinhaTempo.
            if(this.DataHoraInicio < this.DataHoraFim) {
                descricaoFormatada = this.DescricaoLinhaTempo + System.Environment.NewLine + this.DataHoraFormatada;
            }

            return descricaoFormatada ;
        }


        /// <summary>
        /// Returns the status with the latest DataHoraStatus, or null when there is none. For equal
        /// times the earlier entry is kept.
        /// </summary>
        public static StatusNotificacao ObtemUltimoStatus(List<StatusNotificacao> listaStatus)
        {
            StatusNotificacao ultimo = null;
            if (listaStatus == null) { return null; }
            foreach (StatusNotificacao status in listaStatus)
            {
                if (ultimo == null)
                {
                    ultimo = status;
                }
                else if (status.DataHoraStatus > ultimo.DataHoraStatus)
                {
                    ultimo = status;
                }
            }
            return ultimo;
        }

        /// <summary>
        /// Only Lido maps to the open envelope; every other status, including values outside the
        /// listed cases, shares the closed one. A null status, as when ListaStatus is null or
        /// empty, gives null rather than a file name.
        /// </summary>
        private string ObtemIconeConfirmacao(StatusNotificacao status)
        {
            if (status == null) { return null; }

            string tipoIcone = string.Empty;

            switch (status.Status)
            {
                case TipoStatusNotificacao.Recebido: tipoIcone = "envelope_fechado.png"; break;
                case TipoStatusNotificacao.Lido: tipoIcone = "envelope_aberto.png"; break;
                case TipoStatusNotificacao.Aceito: tipoIcone = "envelope_fechado.png"; break;
                case TipoStatusNotificacao.Nao_Aceito: tipoIcone = "envelope_fechado.png"; break;
                default: tipoIcone = "envelope_fechado.png"; break;
            }
            return tipoIcone;
        }
        /// <summary>
        /// Same split as ObtemIconeConfirmacao, but it returns one-character glyph strings. Lido
        /// gets its own glyph, every other status shares one, and a null status gives null.
        /// </summary>
        private string IconsEmail(StatusNotificacao status)
        {
            if (status == null) { return null; }

            string tipoIcone = string.Empty;

            switch (status.Status)
            {
                case TipoStatusNotificacao.Recebido: tipoIcone = "\U0000e158"; break;
                case TipoStatusNotificacao.Lido: tipoIcone = "\U0000e151"; break;
                case TipoStatusNotificacao.Aceito: tipoIcone = "\U0000e158"; break;
                case TipoStatusNotificacao.Nao_Aceito: tipoIcone = "\U0000e158"; break;
                default: tipoIcone = "\U0000e158"; break;
            }
            return tipoIcone;
        }

        private string ObtemIcone(TipoInformacao tipo)
        {
            switch (tipo)
            {
                case TipoInformacao.Todos: return "comunicado.png";
                case TipoInformacao.Noticia: return "not_noticia.png";
                case TipoInformacao.Evento: return "not_evento.png";
                case TipoInformacao.Comunicado: return "not_comunicado.png";
                case TipoInformacao.Prova: return "not_prova.png";
                case TipoInformacao.Tarefa: return "tarefa.png";
                case TipoInformacao.Financeiro: return "financeiro.png";
                case TipoInformacao.Alerta: return "not_alerta.png";
                case TipoInformacao.Feriado: return "not_recesso.png";
                case TipoInformacao.Plano_Ensino: return "not_professor.png";
                case TipoInformacao.Professor: return "not_professor.png";

            }
            return "comunicado.png";
        }
        /// <summary>
        /// Mirrors ObtemIcone but uses the "_branco" files for Noticia, Evento, Comunicado, Prova
        /// and Feriado. Every remaining type, and the fallback, gets the same file as in
        /// ObtemIcone.
        /// </summary>
        private string ObtemIconeRedondo(TipoInformacao tipo)
        {
            switch (tipo)
            {
                case TipoInformacao.Todos: return "comunicado.png";
                case TipoInformacao.Noticia: return "not_noticia_branco.png";
                case TipoInformacao.Evento: return "not_evento_branco.png";
                case TipoInformacao.Comunicado: return "not_comunicado_branco.png";
                case TipoInformacao.Prova: return "not_prova_branco.png"; 
                case TipoInformacao.Tarefa: return "tarefa.png";
                case TipoInformacao.Financeiro: return "financeiro.png";
                case TipoInformacao.Alerta: return "not_alerta.png";
                case TipoInformacao.Feriado: return "not_recesso_branco.png";           
                case TipoInformacao.Plano_Ensino: return "not_professor.png";
                case TipoInformacao.Professor: return "not_professor.png";

            }
            return "comunicado.png";
        }

        private string Icons(TipoInformacao tipo)
        {
            switch (tipo)
            {
                case TipoInformacao.Todos: return "\uEF49";
                case TipoInformacao.Noticia: return "\uEB81";
                case TipoInformacao.Evento: return "\uE878";
                case TipoInformacao.Comunicado: return "\uE645";
                case TipoInformacao.Prova: return "\uE15C";
                case TipoInformacao.Tarefa: return "\uE85D";
                case TipoInformacao.Financeiro: return "\uEF63";
                case TipoInformacao.Alerta: return "\uE7F4";
                case TipoInformacao.Feriado: return "\uE58A";
                case TipoInformacao.Plano_Ensino: return "\uE666";
                case TipoInformacao.Professor: return "\uE9B1";
            }
            return "\uEF49";
        }
    }
}
