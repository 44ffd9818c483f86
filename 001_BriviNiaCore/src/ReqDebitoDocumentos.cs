/*
 * Holds only the Token and a student id.
 */
namespace BriviNia.Core
{
    public class ReqDebitoDocumentos
    {
        public string Token { get; set; }
        public string IdAluno { get; set; }
    }
}
