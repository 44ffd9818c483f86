namespace BriviNia.Core.Models
{
    /// <summary>
    /// A student's guardian (father, mother, financial or academic guardian).
    /// </summary>
    public class Responsavel : DadosPessoais
    {
    }
}
