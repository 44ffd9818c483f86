/*
 * Has no Token; its only inputs are an organization id, a CPF and a name.
 */
namespace BriviNia.Core
{
    public class ReqBuscaDiplomaAluno
    {
        public string IdOrganizacao { get; set; }
        public string CPF { get; set; }
        public string Nome { get; set; }
    }
}
