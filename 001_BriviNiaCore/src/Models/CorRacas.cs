
/*
 * Plain id and description pair; both start null.
 */
namespace BriviNia.Core.Models
{
    public class CorRacas
    {
        public string Id { get; set;  } = default;
        public string Descricao { get; set; } = default;

        public CorRacas()
        {
        }
    }
}
