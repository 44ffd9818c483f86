namespace BriviNia.Core.Models
{
    /// <summary>
    /// Classe que representa um determinado usuário que pode se autenticar no sistema (aluno, responsável, professor, servidor e etc)
    /// </summary>
    public class ContatoUsuario : Usuario
    {
        /// <summary>
        /// The only addition to Usuario. It tells which kind of user logged in; the meaning of
        /// TiposUsuarios comes from its own type.
        /// </summary>
        public TiposUsuarios TiposUsuarios { get; set; }
    }
}
