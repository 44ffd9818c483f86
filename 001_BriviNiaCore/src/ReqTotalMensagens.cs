/*
 * Holds only the Token and one contact id.
 */
namespace BriviNia.Core
{
    public class ReqTotalMensagens
    {
        public string Token { get; set; }
        public string IdContato { get; set; }
    }
}
