using System;
using System.IO;
using System.Threading.Tasks;
using WebApi;
using Xunit;

namespace TorteLin.Tests.Jobs
{
    /// <summary>
    /// Starts the web API stand-in on a free port and the app on the device stand-in, with a
    /// fresh data folder, the way the README's commands join them; Console output (toasts,
    /// launcher, clipboard, viewer lines) is kept in Saida.
    /// </summary>
    public abstract class JobTest : IAsyncLifetime
    {
        protected const string Responsavel = "marcos.oliveira@exemplo.com.br";
        protected const string Senha = "senha123";
        protected SchoolServer Api;
        protected global::Device.Phone Phone;
        protected readonly StringWriter Saida = new StringWriter();
        private TextWriter console;
        private string dados;

        public async Task InitializeAsync()
        {
            Api = await SchoolApi.StartAsync();
            Environment.SetEnvironmentVariable("TORTELIN_API", Api.BaseAddress);
            Environment.SetEnvironmentVariable("TORTELIN_BIBLIOTECA", Api.BaseAddress.Replace("/api/", "/SSO/college"));
            Environment.SetEnvironmentVariable("TORTELIN_DADOS", dados = Directory.CreateTempSubdirectory("tortelin").FullName);
            console = Console.Out;
            Console.SetOut(Saida);
            Phone = new global::Device.Phone(Saida);
            Phone.Start();
        }

        public async Task DisposeAsync()
        {
            Console.SetOut(console);
            await Api.DisposeAsync();
            Directory.Delete(dados, true);
        }

        /// <summary>Runs the commands one by one and returns the last screen.</summary>
        protected string Run(params string[] comandos)
        {
            string tela = "";
            foreach (var c in comandos)
            {
                // The test thread plays the phone's main thread, as the device program's own does.
                System.Threading.SynchronizationContext.SetSynchronizationContext(Android.StandIn.Host.Looper);
                tela = Phone.Run(c);
            }
            return tela;
        }

        /// <summary>The screen after the commands, with its blank lines dropped.</summary>
        protected string Tela(params string[] comandos) => System.Text.RegularExpressions.Regex.Replace(Run(comandos), "\n+", "\n");

        /// <summary>The text of the last PDF the phone's viewer opened with this name.</summary>
        protected string Arquivo(string nome) =>
            System.Text.Encoding.Latin1.GetString(File.ReadAllBytes(System.Linq.Enumerable.Last(System.Text.RegularExpressions.Regex.Matches(Saida.ToString(), @"\[viewer\] (\S+" + nome + @") \(application/pdf\)")).Groups[1].Value));

        protected string Entrar(string usuario = Responsavel, string senha = Senha) =>
            Run($"type #1 = {usuario}", $"type #2 = {senha}", "tap Entrar");
    }
}
