/*
 * Holds an enrollment id and an int Valor, so only whole numbers fit.
 */
namespace BriviNia.Core
{
    public class ReqSalvaDadosPagamentoMatriculaOnline
    {
        public string IdOrganizacao { get; set; }
        public string IdMatricula { get; set; }
        public int Valor { get; set; }
    }
}
