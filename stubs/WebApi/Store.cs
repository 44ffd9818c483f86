// Stand-in for the school's web API: its data, the seed (seed.json, dates moved so that its
// DataReferencia is today) plus what the calls store (tokens, statuses, answers, files, requests).
using System.Globalization;
using BriviNia.Core;
using BriviNia.Core.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using static BriviNia.Core.EnumeradoresApi;

namespace WebApi;

public class Usr : Usuario { public string Email, Senha; public ApiTipoUsuario Tipo; public List<string> Alunos = []; }
public class Mat { public string Id, IdAluno, IdPeriodoLetivo, IdTurma, Numero, Situacao; }
public class EtapaP : Etapa { public string IdPeriodoLetivo, IdSerie; }
public class NotaD { public string IdMatricula, IdDisciplina; public decimal?[] Notas = [], Rec = []; public int[] Faltas = []; }
public class Hor : Horario { public string IdTurma, IdDisciplina, Link; }
public class Oco : Ocorrencia { public string IdAluno, Grupo; }
public class Cont : Conteudo { public string IdTurma, IdDisciplina; }
public class Fin : Financeiro { public string IdAluno, IdPeriodoLetivo; }
public class Deb : DebitoDocumento { public string IdAluno; }
public class Info : Informacao { public string IdPeriodoLetivo; }
public class Resp : PublicacaoResposta { public string IdUsuario; }
public class Enq : Enquete { public string IdPeriodoLetivo; public List<GrupoEnquete> Grupos = []; }
public class RespEnq { public string Id, IdAluno, IdPergunta, IdDisciplina, IdProfessor, Texto; public short Opcao; }
public record Marca(string Id, string IdUsuario, TipoStatusNotificacao Status, DateTime DataHora);
public record Email(string Para, string Texto);

public partial class Store
{
    // Seed
    public string Organizacao, Cliente, NomeEscola;
    public List<Usr> Usuarios = [];
    public List<PeriodoLetivo> Periodos = [];
    public List<Curso> Cursos = [];
    public List<Aluno> Alunos = [];
    public List<Mat> Matriculas = [];
    public List<EtapaP> Etapas = [];
    public List<NotaD> Notas = [];
    public List<Hor> Horarios = [];
    public List<Oco> Ocorrencias = [];
    public List<Cont> Conteudos = [];
    public List<Fin> Financeiro = [];
    public List<Deb> Debitos = [];
    public List<Info> Informacoes = [];
    public List<Resp> Respostas = [];
    public List<Enq> Enquetes = [];
    public DisponibilidadeTelas Telas = new();

    // What the calls stored
    public Dictionary<string, Usr> Tokens = [];
    public List<Marca> Marcas = [];
    public List<RespEnq> RespostasEnquete = [];
    public List<ReqLancarPresenca> Presencas = [];
    public List<ReqDispositivoNotificacao> Dispositivos = [];
    public List<ReqEventosRenovacaoMatricula> Eventos = [];
    public List<Email> Emails = [];
    /// <summary>Served under /files/name: seed files (base64) and attachments, uploads and generated documents.</summary>
    public Dictionary<string, byte[]> Arquivos = [];

    static readonly CultureInfo Br = new("pt-BR");

    public static Store Load(string path)
    {
        var j = JObject.Parse(File.ReadAllText(path));
        var desvio = DateTime.Today - j.Value<DateTime>("DataReferencia");
        var arquivos = new Dictionary<string, byte[]>();
        // Attachments written in the seed as { Nome, Link: "/files/x.pdf", Conteudo: "lines" } become served PDFs.
        foreach (var a in j.Descendants().OfType<JObject>().Where(o => o["Conteudo"]?.Type == JTokenType.String && o.Value<string>("Link")?.StartsWith("/files/") == true).ToList())
        {
            arquivos[a.Value<string>("Link")[7..]] = SchoolApi.Pdf(a.Value<string>("Nome"), a.Value<string>("Conteudo").Split('\n'));
            a.Remove("Conteudo");
        }
        var s = j.ToObject<Store>(JsonSerializer.Create(new() { Converters = { new StringEnumConverter(), new Desloca(desvio) } }));
        foreach (var p in s.Periodos.Where(p => p.LinkContratoAluno?.StartsWith("/files/") == true))
            arquivos[p.LinkContratoAluno[7..]] = SchoolApi.Pdf($"Contrato de Prestação de Serviços Educacionais - {p.NomePeriodo}",
                [s.NomeEscola, $"Período letivo de {p.DataInicio:dd/MM/yyyy} a {p.DataFim:dd/MM/yyyy}.", "Modelo de contrato; o contrato de cada aluno é emitido em Documentos."]);
        foreach (var a in arquivos) s.Arquivos[a.Key] = a.Value;
        return s;
    }

    class Desloca(TimeSpan desvio) : JsonConverter<DateTime>
    {
        public override DateTime ReadJson(JsonReader r, Type t, DateTime v, bool tem, JsonSerializer s)
        {
            var d = Convert.ToDateTime(r.Value, CultureInfo.InvariantCulture);
            return d.Year == 1 ? d : d + desvio;
        }
        public override void WriteJson(JsonWriter w, DateTime v, JsonSerializer s) => w.WriteValue(v);
    }
}
