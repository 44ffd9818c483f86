/*
 * Defines a notification record made of string fields plus a page value from the nested Pagina
 * enumeration. The partial App class adds no members here.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorteLin
{
    public partial class App : Application
    {
    }

    public class EnumeradoresApp
    {
        public enum Pagina
        {
            Nenhum,
            Frequencia,
            Aviso,
            FinanceiroLista,
            FinanceiroDetalhe,
            Ocorrencia,
            Professor,
            Aulas
        }
    }

    public class Notificacao
    {
        public string title { get; set; }
        public string text { get; set; }
        public string body { get; set; }

        /// <summary>
        /// Defaults to Nenhum, the enum's zero value, when it is never assigned.
        /// </summary>
        public EnumeradoresApp.Pagina page { get; set; }
        public string icon { get; set; }
        public string id { get; set; }

    }
}
