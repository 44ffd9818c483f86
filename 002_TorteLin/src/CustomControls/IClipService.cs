namespace TorteLin.CustomControls
{
    /// <summary>
    /// Interface para ser implementada em cada plataforma com o objetivo de espelhar o texto do online na aplicação
    /// </summary>
    public interface IClipService
    {
        /// <summary>
        /// Método para espelhar o texto do online na aplicação.
        /// </summary>
        /// <param name="texto">Texto para ser colocado no clipboard</param>
        void SetTexto(string texto);
    }
}
