/*
 * Holds the web API user and password, plus an institutional email address with its password.
 */
namespace BriviNia.Core.Models
{
    public class InformacaoConclusaoMatriculaOnlineDalsano
    {
        public string UsuarioWebApi { get; set; }
        public string SenhaWebApi { get; set; }
        public string EmailInstitucional { get; set; }
        public string SenhaEmailInstitucional { get; set; }
    }
}
