/*
 * Extends a contact with an other-period flag that starts false.
 */
namespace BriviNia.Core.Models
{
    public class UsuarioGrupo : ContatoUsuario
    {
        public bool OutroPeriodo { get; set; }
    
        public UsuarioGrupo()
        {
            OutroPeriodo = false;
        }
    }
}
