namespace BriviNia.Core.Models
{
    /// <summary>
    /// Distance-learning centre of an EAD enrolment.
    /// </summary>
    public class Polo : PoloEAD
    {
    }
}
