// Stand-in for the school's web API (webapi_producao/api/) that TorteLin calls: every endpoint the app
// uses, served by Kestrel on 127.0.0.1, answered from seed.json and from what earlier calls stored.
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.StaticFiles;
using Newtonsoft.Json;

namespace WebApi;

public static class SchoolApi
{
    static readonly JsonSerializerSettings Saida = new() { DateTimeZoneHandling = DateTimeZoneHandling.Unspecified };

    public static async Task<SchoolServer> StartAsync(int port = 0, string seedPath = null)
    {
        var store = Store.Load(seedPath ?? Path.Combine(AppContext.BaseDirectory, "seed.json"));
        var b = WebApplication.CreateSlimBuilder();
        b.Logging.ClearProviders();
        b.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, port));
        var app = b.Build();
        var rotas = store.Rotas();
        app.MapMethods("/api/{nome}", ["GET", "PUT", "POST"], (HttpContext h, string nome) => Atende(h, store, rotas, nome));
        app.MapGet("/files/{nome}", (string nome) => store.Arquivos.TryGetValue(nome, out var d)
            ? Results.File(d, new FileExtensionContentTypeProvider().TryGetContentType(nome, out var t) ? t : "application/octet-stream")
            : Results.NotFound());
        app.MapPost("/SSO/college", async (HttpContext h) =>
        {
            var f = await h.Request.ReadFormAsync();
            string url;
            lock (store) url = store.BibliotecaVirtual(f["login"], f["token"]);
            return url == null ? Results.Unauthorized() : Results.Text(Base(h) + url[1..]);
        });
        await app.StartAsync();
        var end = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
        return new SchoolServer(app, store, end.TrimEnd('/') + "/api/");
    }

    static string Base(HttpContext h) => $"{h.Request.Scheme}://{h.Request.Host}/";

    static async Task Atende(HttpContext h, Store s, Dictionary<string, Func<Call, object>> rotas, string nome)
    {
        if (!rotas.TryGetValue(h.Request.Method + " " + nome, out var f)) { h.Response.StatusCode = 404; return; }
        var c = new Call(h, await new StreamReader(h.Request.Body).ReadToEndAsync());
        string json;
        lock (s)
        {
            object r;
            try { r = f(c); } catch (Recusa e) { r = e.Message; }
            json = JsonConvert.SerializeObject(r, Saida).Replace("\"/files/", "\"" + Base(h) + "files/");
        }
        h.Response.ContentType = "application/json; charset=utf-8";
        await h.Response.WriteAsync(json);
    }

    /// <summary>A minimal one-page PDF (Helvetica, WinAnsi) holding the title and the lines.</summary>
    public static byte[] Pdf(string titulo, IEnumerable<string> linhas)
    {
        var texto = new StringBuilder("BT /F1 11 Tf 50 800 Td 15 TL\n");
        foreach (var l in new[] { titulo, "" }.Concat(linhas).SelectMany(l => l.Length <= 90 ? [l] : Regex.Matches(l, @"(.{1,90})(?:\s+|$)").Select(m => m.Groups[1].Value)).Take(52))
            texto.Append('(').Append(l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") Tj T*\n");
        texto.Append("ET");
        string[] objs =
        [
            "<< /Type /Catalog /Pages 2 0 R >>",
            "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
            "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
            $"<< /Length {Encoding.Latin1.GetByteCount(texto.ToString())} >>\nstream\n{texto}\nendstream",
        ];
        var ms = new MemoryStream();
        void W(string x) => ms.Write(Encoding.Latin1.GetBytes(x));
        W("%PDF-1.4\n");
        var pos = new List<long>();
        for (var i = 0; i < objs.Length; i++) { pos.Add(ms.Position); W($"{i + 1} 0 obj\n{objs[i]}\nendobj\n"); }
        var xref = ms.Position;
        W($"xref\n0 {objs.Length + 1}\n0000000000 65535 f \n");
        foreach (var p in pos) W($"{p:D10} 00000 n \n");
        W($"trailer\n<< /Size {objs.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
        return ms.ToArray();
    }
}

public sealed class SchoolServer(WebApplication app, Store store, string baseAddress) : IAsyncDisposable
{
    /// <summary>The app's API address, e.g. http://127.0.0.1:5080/api/.</summary>
    public string BaseAddress { get; } = baseAddress;
    /// <summary>The server's data: the seed plus everything the calls stored.</summary>
    public Store Store { get; } = store;
    public Task StopAsync() => app.StopAsync();
    public Task WaitAsync() => app.WaitForShutdownAsync();
    public async ValueTask DisposeAsync() { await app.StopAsync(); await app.DisposeAsync(); }
}

/// <summary>One request: its body (read into the app's request classes) and query string.</summary>
public class Call(HttpContext h, string corpo)
{
    public T Req<T>() => (corpo.Length > 0 ? JsonConvert.DeserializeObject<T>(corpo) : default) ?? throw new Recusa("Requisição inválida");
    public string Q(string nome) => h.Request.Query[nome];
}

/// <summary>A refusal answered as a JSON string, e.g. "Token inválido".</summary>
public class Recusa(string mensagem) : Exception(mensagem);
