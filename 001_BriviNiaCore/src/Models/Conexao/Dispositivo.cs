/*
 * Describes the client device by platform, model and operating-system version, and reports whether
 * it counts as mobile.
 */
#region .NET Core
using System;
#endregion

#region Outros
using Newtonsoft.Json;
#endregion

namespace BriviNia.Core.Models.Conexao
{
    /// <summary>
    /// Classe Dispositivo
    /// </summary>
    public class Dispositivo
    {
        public EnumeradoresApi.Plataformas Plataforma { get; set; }

        /// <summary>
        /// Modelo do Telefone
        /// </summary>
        public string ModeloDispositivo { get; set; }
        /// <summary>
        /// Version
        /// </summary>
        public string VersaoSistemaOperacional { get; set; }

        public bool isMobile()
        {
            // Only Android counts as mobile; Desktop and every other platform value return false.
            if(Plataforma == EnumeradoresApi.Plataformas.Android)
            {
                return true;
            }

            return false;
        }

        public Dispositivo()
        {
            // With these defaults a new instance reads as a non-mobile desktop with empty model
            // and version until the caller sets them.
            this.Plataforma = EnumeradoresApi.Plataformas.Desktop;
            this.ModeloDispositivo = "";
            this.VersaoSistemaOperacional = "";
        }
    }
}
