/*
 * Request shape carrying a client, a user type, course and series order numbers, and course names;
 * the two orders start at 0.
 */
using static BriviNia.Core.EnumeradoresApi;

namespace BriviNia.Core.Models
{
    public class ReqDisponibilidadeTelas
    {
        public string Cliente { get; set; } = default!;
        public EnumeradoresApi.ApiTipoUsuario TipoUsuario { get; set; } = default!;
        public int OrdemCurso { get; set; }
        public int OrdemSerie { get; set; }
        public string NomeTipoCurso { get; set; } = default!;
        public string AbreviaturaCurso { get; set; } = default!;
        /// <summary>
        /// Both nullable enums start with a set member, not null: MatriculaOnlineNovatos as
        /// MATRICULA_ONLINE_NOVATOS and ReMatriculaSituacao as BLOQUEADO. They hold null only when
        /// a caller assigns it.
        /// </summary>
        public TipoSistemaMatricula? MatriculaOnlineNovatos { get; set; } = TipoSistemaMatricula.MATRICULA_ONLINE_NOVATOS;
        public SituacaoRematriculaOnline? ReMatriculaSituacao { get; set; } = SituacaoRematriculaOnline.BLOQUEADO;
    }
}
