namespace BriviNia.Core.Models
{
    /// <summary>
    /// Currency prices are quoted in.
    /// </summary>
    public class Moeda
    {
    }
}
