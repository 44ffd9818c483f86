/*
 * Holds the user profile nested in RespLogin. Every string starts empty and every flag starts
 * false, so an unfilled instance holds no nulls and both Permite flags read false.
 */
using System;

namespace BriviNia.Core.Models.DiplomaDigital
{
    public class UsuarioDiplomaDigital
    {
        public Guid IDUsuario { get; set; } = Guid.Empty;
        public String NomeUsuario { get; set; } = "";
        public String LoginUsuario { get; set; } = "";
        public String EmailUsuario { get; set; } = "";
        public Boolean AdminUsuario { get; set; } = false;
        public Boolean BloqueadoUsuario { get; set; } = false;
        public String FotoUsuario { get; set; } = "";
        public String CodigoPadrao { get; set; } = "";
        public Boolean PermiteGerarDocumentos { get; set; } = false;
        public Boolean PermiteAssinarDocumentos { get; set; } = false;

    }
}
