namespace TorteLin.Services
{
    /// <summary>
    /// Classe utilizada para identificar os IDs do DI para efetuar a injeção de dependência tanto para IOS como para Android
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Id a ser utilizado para efetuar a injeção de dependência
        /// </summary>
        public const string Id = "fa1f1d79-aa3b-4021-9b91-5c6d19682809";
    }
}
