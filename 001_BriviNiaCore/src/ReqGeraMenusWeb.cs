/*
 * Menu-generation settings. Both bool switches are false unless the caller sets them.
 */
namespace BriviNia.Core
{
    public class ReqGeraMenusWeb
    {
        public string IdOrganizacao { get; set; }
        public bool GeraGruposUsuarios { get; set; }
        public string IdPeriodoLetivo { get; set; }
        public bool GeraParaUltimoPeriodo { get; set; }
    }
}
