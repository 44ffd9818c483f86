/*
 * Print request without a Token. Modulo is 0 and EhHTML is false unless set.
 */
namespace BriviNia.Core
{
    public class ReqImprimeContratoPosEad
    {
        public string IdOrganizacao { get; set; }
        public string IdMatricula { get; set; }
        public int Modulo { get; set; }
        public bool EhHTML { get; set; }
    }
}
