
/*
 * One Moeda with its enrolment, monthly and total amounts; nothing here computes ValorTotal from
 * the other two.
 */
namespace BriviNia.Core.Models
{
    public class ValorInternacional
    {
        public Moeda Moeda { get; set; } = default!;
        public decimal ValorMatricula { get; set; } = default!;
        public decimal ValorMensalidade { get; set; } = default!;
        public decimal ValorTotal { get; set; } = default!;
        public ValorInternacional()
        {
        }
    }
}
