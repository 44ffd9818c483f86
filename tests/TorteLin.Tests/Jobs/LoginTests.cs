using Xunit;

namespace TorteLin.Tests.Jobs
{
    public class LoginTests : JobTest
    {
        [Fact]
        public void Login_opens_the_menu_with_the_students()
        {
            Assert.Contains("LoginPage", Phone.Screen());
            var tela = Entrar();
            Assert.Contains("Ana Oliveira", tela);
            Assert.Contains("Bruno Oliveira", tela);
        }
    }
}
