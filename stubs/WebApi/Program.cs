// Stand-in for the school's web API: starts it on 127.0.0.1 (port from TORTELIN_API_PORT, default 5080)
// and prints the app's base address.
var porta = int.TryParse(Environment.GetEnvironmentVariable("TORTELIN_API_PORT"), out var p) ? p : 5080;
await using var servidor = await WebApi.SchoolApi.StartAsync(porta);
Console.WriteLine(servidor.BaseAddress);
await servidor.WaitAsync();
