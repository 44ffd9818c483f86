/*
 * Unit tests for the diploma-digital helper extensions. Each table-driven validator must throw a
 * plain Exception carrying a fixed message. The CPF, CNPJ and CEP helpers must strip, pad and
 * punctuate their numbers. RespAlunosDiplomas must derive the next signing step from the
 * signatures already made and the MEC layout version. buscaItem must pick the last item of an
 * exact type.
 */
using System;
using System.Collections.Generic;
using BriviNia.Core.Models.DiplomaDigital;
using Xunit;
using static BriviNia.Core.Models.DiplomaDigital.EnumeradoresDiplomaDigital;

namespace TorteLin.Tests.Core
{
    public class HelperTests
    {
        /// <summary>
        /// Maps a field name from the InlineData rows to the validator it runs, so a single theory
        /// covers every field; each lambda returns the validator's result only so that all of them
        /// fit one delegate type.
        /// </summary>
        static readonly Dictionary<string, Func<string, object>> Validadores = new Dictionary<string, Func<string, object>>
        {
            ["CPF"] = t => t.ValidaCPF(),
            ["CEP"] = t => t.ValidaCEP(),
            ["RG"] = t => t.ValidaRG(),
            ["IDDiploma"] = t => t.ValidaIDDiploma(),
            ["CodigoValidacaoDiploma"] = t => t.ValidaCodigoValidacaoDiploma(),
            ["HoraISO8601"] = t => t.ValidaHoraISO8601(),
            ["Texto"] = t => t.ValidaStringDiplomaDigital(),
            ["TextoDiploma"] = t => Funcoes.validaString(t),
            ["CNPJ"] = t => t.ValidaCNPJ(),
        };

        [Theory]
        [InlineData("CPF", "123.456.78a-01", "CPF Inválido")]
        [InlineData("CEP", "01310-100", "CEP Inválido")]
        [InlineData("RG", "1.2-3", "RG Inválido")]
        [InlineData("IDDiploma", "VDip123", "ID do Diploma Inválido")]
        [InlineData("CodigoValidacaoDiploma", "1.2.ABCDEF012345", "Código de Validação Inválido")]
        [InlineData("HoraISO8601", "2023-02-29T10:00:00-03:00", "Hora ISO8601 Inválida")]
        [InlineData("Texto", "   ", "Texto Inválido")]
        [InlineData("Texto", "Ana\u0007Maria", "Texto Inválido")]
        [InlineData("TextoDiploma", "Ана A.", "Texto Inválido")]
        [InlineData("CPF", " ", "CPF Inválido")]
        [InlineData("CPF", "123.456.789-012", "CPF Inválido")]
        [InlineData("CNPJ", "", "CNPJ Inválido")]
        public void FieldThatFailsValidationThrows(string campo, string valor, string mensagem)
        {
            // xUnit's Assert.Throws<Exception> matches the exact type, so a validator that threw a
            // subclass of Exception would fail here even with the right message.
            Assert.Equal(mensagem, Assert.Throws<Exception>(() => Validadores[campo](valor)).Message);
        }

        [Fact]
        public void CpfCnpjCepAreCleanedPaddedAndFormatted()
        {
            // Ten digits are short of a CPF's eleven, so a leading zero is added before the
            // punctuation: 4567890123 becomes 04567890123 and then 045.678.901-23.
            Assert.Equal("045.678.901-23", "4567890123".CPF_Formatado());
            // The punctuation is stripped to leave 45678901, eight digits, and with true the
            // result is left-padded with zeros to eleven.
            Assert.Equal("00045678901", "456.789-01".CPF_Numeros(true));
            Assert.Equal("12.345.678/0001-90", "12345678000190".CNPJ_Formatado());
            Assert.Equal("12345678000190", "12.345.678/0001-90".CNPJ_Numeros());
            // The eight CEP digits 01310100 are regrouped as two, three and three: 01.310-100.
            Assert.Equal("01.310-100", "01310-100".CEP_Formatado());
            // A five-digit CEP is padded on the right, not the left, to reach eight digits.
            Assert.Equal("01310000", "01310".CEP_Numeros());
        }

        /// <summary>
        /// Stores the enum names as strings, which is the form the signing-step logic reads back
        /// from earlier signatures.
        /// </summary>
        static AssinaturasRealizadasDiplomaDigital Assinatura(TipoAssinatura tipo, TipoAssinaturaxCertificado cert) =>
            new AssinaturasRealizadasDiplomaDigital { TipoAssinatura = tipo.ToString(), TipoCertificado = cert.ToString() };

        /// <summary>
        /// Six signatures in the order they are made; the theory takes the first N to simulate N
        /// already done.
        /// </summary>
        static readonly AssinaturasRealizadasDiplomaDigital[] OrdemAssinaturas =
        {
            Assinatura(TipoAssinatura.DADOS_DIPLOMA, TipoAssinaturaxCertificado.A3_eCPF),
            Assinatura(TipoAssinatura.DADOS_REGISTRO, TipoAssinaturaxCertificado.A3_eCPF),
            Assinatura(TipoAssinatura.DADOS_DIPLOMA, TipoAssinaturaxCertificado.A3_eCNPJ),
            Assinatura(TipoAssinatura.DIPLOMA, TipoAssinaturaxCertificado.A3_eCNPJ),
            Assinatura(TipoAssinatura.HISTORICO_FINAL, TipoAssinaturaxCertificado.A3_eCNPJ),
            Assinatura(TipoAssinatura.DOCUMENTACAO_ACADEMICA, TipoAssinaturaxCertificado.A3_eCNPJ),
        };

        /// <summary>
        /// After four signatures, v1_05 still expects the final school-record step, while v1_03
        /// expects academic documentation; with all six done the sequence is ENCERRADO.
        /// </summary>
        [Theory]
        [InlineData(0, VersoesDiplomaDigitalMEC.v1_05, SequenciaAssinaturaRealizar.DadosDiploma_CPF)]
        [InlineData(2, VersoesDiplomaDigitalMEC.v1_05, SequenciaAssinaturaRealizar.DadosDiploma_CNPJ)]
        [InlineData(4, VersoesDiplomaDigitalMEC.v1_05, SequenciaAssinaturaRealizar.HistoricoEscolarFinal_CNPJ)]
        [InlineData(4, VersoesDiplomaDigitalMEC.v1_03, SequenciaAssinaturaRealizar.DocumentacaoAcademica_CNPJ)]
        [InlineData(6, VersoesDiplomaDigitalMEC.v1_03, SequenciaAssinaturaRealizar.ENCERRADO)]
        public void SigningStepFollowsEarlierSignaturesAndMecVersion(int feitas, VersoesDiplomaDigitalMEC versao, SequenciaAssinaturaRealizar esperado)
        {
            // MatrizAluno and AssinaturasAnteriores must already be non-null after construction,
            // since the next lines use them directly.
            var diploma = new ResponseDiplomaDigital.RespAlunosDiplomas();
            diploma.MatrizAluno.VersaoDiplomaDigitalMEC = versao;
            // The range [..feitas] copies the first feitas entries; with 0 it adds nothing.
            diploma.AssinaturasAnteriores.AddRange(OrdemAssinaturas[..feitas]);
            Assert.Equal(esperado, diploma.AssinaturaAtual);
        }

        [Fact]
        public void BuscaItemReturnsLastExactTypeMatchOrPlainObject()
        {
            // The array holds two strings, so returning "último" shows that the last match wins
            // over the first.
            object[] itens = { 7, "primeiro", 2.5m, "último" };
            Assert.Equal("último", Funcoes.buscaItem(typeof(string), itens));
            // With no Guid present, a new plain object comes back rather than null, which is why
            // GetType can be called.
            Assert.Equal(typeof(object), Funcoes.buscaItem(typeof(Guid), itens).GetType());
        }
    }
}
