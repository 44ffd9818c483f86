namespace TorteLin.CustomControls
{
    /// <summary>
    /// Interface para ser implementada em cada plataforma com o objetivo de ter mensagem de tempo para android e IOS.
    /// </summary>
    public interface IMessage
    {
        /// <summary>
        /// Alerta de tempo para a plataforma Android e IOS
        /// </summary>
        /// <param name="message">Mensagem a ser exibida</param>
        void LongAlert(string message);

        /// <summary>
        /// Alerta de pouco tempo para a plataforma Android e IOS.
        /// </summary>
        /// <param name="message">Mensagem a ser exibida</param>
        void ShortAlert(string message);
    }
}
