/*
 * Describes a group change by group, name, member ids and Operacao. IdsContatos is null unless
 * assigned, and an unset Operacao holds the enum's zero value.
 */
using System.Collections.Generic;

namespace BriviNia.Core
{
    public class ReqAlteraGrupoWeb
    {
        public string Token { get; set; }
        public string IdUsuario { get; set; }
        public string IdGrupo { get; set; }
        public string NomeGrupo { get; set; }
        public List<string> IdsContatos { get; set; }
        public EnumeradoresApi.Operacao Operacao { get; set; }
    }
}
