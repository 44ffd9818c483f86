/*
 * Has no Token; it holds only an organization id and a user name.
 */
namespace BriviNia.Core
{
    public class ReqRestauraSenha
    {
        public string IdOrganizacao { get; set; }
        public string Usuario { get; set; }
    }
}
