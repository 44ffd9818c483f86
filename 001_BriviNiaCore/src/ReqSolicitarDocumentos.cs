/*
 * Document request data: student, class and a free-text description of the document.
 */
namespace BriviNia.Core
{
    public class ReqSolicitarDocumentos
    {
        public string Token { get; set; }
        public string IdAluno { get; set; }
        public string IdTurma { get; set; }
        public string DescricaoDocumento { get; set; }
    }
}
