/*
 * Runs a set of BriviNia.Core helpers on fixed sample values and prints one line per call: the
 * label, left-aligned in 48 columns, then the result or the exception's message. Every call goes
 * through Show, so a helper that throws prints "throws:" and the run goes on with the next line.
 * The diploma part builds up one RespAlunosDiplomas object, so its lines must stay in order: each
 * Show reads the signatures added above it.
 */
using System;
using BriviNia.Core;
using BriviNia.Core.Models;
using BriviNia.Core.Models.DiplomaDigital;
using static BriviNia.Core.Models.DiplomaDigital.EnumeradoresDiplomaDigital;

// Calls the BriviNia.Core helpers that no screen of the app reaches, on made-up values.
static void Show(string what, Func<object> call)
{
    // The interpolation runs inside the try, so an exception thrown by the result's ToString is
    // caught and printed as well.
    try { Console.WriteLine($"{what,-48} {call()}"); }
    catch (Exception e) { Console.WriteLine($"{what,-48} throws: {e.Message}"); }
}

// Ten digits: this is the next line's number without its leading zero.
Show("CPF_Formatado(\"4567890123\")", () => "4567890123".CPF_Formatado());
Show("CPF_Numeros(\"045.678.901-23\")", () => "045.678.901-23".CPF_Numeros());
Show("CNPJ_Formatado(\"12345678000190\")", () => "12345678000190".CNPJ_Formatado());
Show("CNPJ_Numeros(\"12.345.678/0001-90\")", () => "12.345.678/0001-90".CNPJ_Numeros());
// Five digits, fewer than the eight of a full CEP.
Show("CEP_Formatado(\"01310\")", () => "01310".CEP_Formatado());
Show("CEP_Numeros(\"01310-100\")", () => "01310-100".CEP_Numeros());
// One text holds both a formatted CPF and a formatted CNPJ, so the three extractors below run on
// the same input.
const string texto = "Responsável 045.678.901-23, escola 12.345.678/0001-90";
Show("Get_CPF_FromText", () => texto.Get_CPF_FromText());
Show("Get_CNPJ_FromText", () => texto.Get_CNPJ_FromText());
Show("Get_CPF_CNPJ_FromText", () => texto.Get_CPF_CNPJ_FromText());
Show("ValidaCPF(\"045.678.901-23\")", () => "045.678.901-23".ValidaCPF());
Show("ValidaCEP(\"01310-100\")", () => "01310-100".ValidaCEP());
Show("ValidaHoraISO8601(\"2024-02-29T10:30:00-03:00\")", () => "2024-02-29T10:30:00-03:00".ValidaHoraISO8601());
Show("ValidaCodigoValidacaoDiploma(\"1.2.abc\")", () => "1.2.abc".ValidaCodigoValidacaoDiploma());
// The text is lower case, so the output shows whether ToEnum matches member names regardless of
// case.
Show("\"lido\".ToEnum<TipoStatusNotificacao>()", () => "lido".ToEnum<EnumeradoresApi.TipoStatusNotificacao>());
Show("EnumToList<TipoAula>()", () => string.Join(", ", EnumHelper.EnumToList<EnumeradoresApi.TipoAula>()));

var diploma = new ResponseDiplomaDigital.RespAlunosDiplomas();
// Stores a signature as the names of its two enum members, which is how
// AssinaturasRealizadasDiplomaDigital keeps them.
void Assinou(TipoAssinatura tipo, TipoAssinaturaxCertificado cert) =>
    diploma.AssinaturasAnteriores.Add(new AssinaturasRealizadasDiplomaDigital { TipoAssinatura = tipo.ToString(), TipoCertificado = cert.ToString() });
// Read on a new diploma, before any signature is added.
Show("diploma, no signatures: next step", () => diploma.AssinaturaAtual);
Assinou(TipoAssinatura.DADOS_DIPLOMA, TipoAssinaturaxCertificado.A3_eCPF);
Assinou(TipoAssinatura.DADOS_REGISTRO, TipoAssinaturaxCertificado.A3_eCPF);
Assinou(TipoAssinatura.DADOS_DIPLOMA, TipoAssinaturaxCertificado.A3_eCNPJ);
Assinou(TipoAssinatura.DIPLOMA, TipoAssinaturaxCertificado.A3_eCNPJ);
// The version is set inside the lambda, just before AssinaturaAtual is read. This line and the
// next have the same four signatures and differ only in the version, so any change in the output
// comes from the version.
Show("diploma, 4 signatures, MEC v1.05", () => { diploma.MatrizAluno.VersaoDiplomaDigitalMEC = VersoesDiplomaDigitalMEC.v1_05; return diploma.AssinaturaAtual; });
Show("diploma, 4 signatures, MEC v1.03", () => { diploma.MatrizAluno.VersaoDiplomaDigitalMEC = VersoesDiplomaDigitalMEC.v1_03; return diploma.AssinaturaAtual; });

object[] itens = { 7, "primeiro", 2.5m, "último" };
Show("buscaItem(string, [7, primeiro, 2.5, último])", () => Funcoes.buscaItem(typeof(string), itens));
// The list holds no Guid. If buscaItem returns null here, GetType() throws NullReferenceException
// and Show prints it.
Show("buscaItem(Guid, same list)", () => Funcoes.buscaItem(typeof(Guid), itens).GetType());
var org = new Guid("6f1c2a4e-0b7d-4c3e-9a51-2d8e4f7a9b10");
Show("PJBank MontarWebhook", () => BriviNia.Core.Models.PJBank.Constantes.MontarWebhook(org));
// Same id as above, passed as text because this helper takes a string.
Show("Fintechs MontarWebhook", () => BriviNia.Core.Models.Fintechs.Constantes.MontarWebhook(org.ToString()));
var telas = new DisponibilidadeTelas { Notas = false };
// The initializer sets only Notas; the second key is a flag that nothing here sets.
Show("telas[\"Notas\"], telas[\"Biblioteca2\"]", () => $"{telas["Notas"]}, {telas["Biblioteca2"]}");
Show("new Arquivo(\"boletim\", link).NomeExtensao", () => new Arquivo("boletim", "https://escola.example/docs/boletim-2024.pdf").NomeExtensao);
