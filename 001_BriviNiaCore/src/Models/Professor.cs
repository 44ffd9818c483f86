namespace BriviNia.Core.Models
{
    /// <summary>
    /// A teacher as the app lists it: name, short name and photo address.
    /// </summary>
    public class Professor
    {
        public string Id { get; set; } = "";
        public string Nome { get; set; } = "";
        public string Apelido { get; set; } = "";
        public string Foto { get; set; } = "";

        public override string ToString() => Nome ?? "";
    }
}
