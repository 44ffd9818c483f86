/*
 * Holds one student's record as plain settable properties: identity, enrolment, address, contact,
 * documents, responsible persons, course and unit data. The only logic turns the short Situacao
 * code into a Portuguese label through ObtemSituacaoCompleto. SituacaoCompleto calls that method
 * on each read, so the label always follows the current Situacao. Reference-typed properties
 * marked default!, and Curso, start as null. Ints, bools and DateTimes start at their zero value.
 * LinkAssinaturaContratoOnline alone starts as an empty string.
 */
using BriviNia.Core.EnumHelpers;
using System;
using System.Collections.Generic;
using static BriviNia.Core.EnumHelpers.EnumeradoresGerais;

namespace BriviNia.Core.Models
{
    public class Aluno
    {
        public virtual string Id { get; set; } = default!;
        public virtual string Nome { get; set; } = default!;
        public string NomeSocial { get; set; } = default!;
        public string Sexo { get; set; } = default!;
        public string DataNascimento { get; set; } = default!;
        /// <summary>
        /// The DateTime twins of the string dates are separate properties. Nothing in this class
        /// keeps DataNascimento and DataNascimento2, or DataExpRG and DataExpRG2, in step.
        /// </summary>
        public DateTime DataNascimento2 { get; set; } = default!;
        public string Matricula { get; set; } = default!;
        public DateTime DataMatricula { get; set; } = default!;
        public string Foto { get; set; } = default!;
        public string Numero { get; set; } = default!;
        public string Situacao { get; set; } = default!;

        public string LinkAssinaturaContratoOnline { get; set; } = "";
        /// <summary>
        /// Computed on every read, never stored. It gives an empty string when Situacao is null or
        /// is not one of the listed codes.
        /// </summary>
        public string SituacaoCompleto => ObtemSituacaoCompleto();
        public string Resultado { get; set; } = default;

        public virtual string EnderecoLogradouro { get; set; } = default!;
        public virtual string EnderecoQuadra { get; set; } = default!;
        public virtual string EnderecoLote { get; set; } = default!;
        public virtual string EnderecoNumero { get; set; } = default!;
        public virtual string EnderecoComplemento { get; set; } = default!;
        public int EnderecoCEP { get; set; } = default!;
        public virtual string EnderecoBairro { get; set; } = default!;
        public virtual string EnderecoCidade { get; set; } = default!;
        public virtual string EnderecoUF { get; set; } = default!;
        public string EnderecoPais { get; set; } = default!;
        public string TelefoneResidencial { get; set; } = default!;
        public string TelefoneComercial { get; set; } = default!;
        public virtual string Celular { get; set; } = default!;
        public virtual string Email { get; set; } = default!;

        public string RG { get; set; } = default!;
        public string OrgaoRG { get; set; } = default!;
        public string DataExpRG { get; set; } = default!;
        public DateTime DataExpRG2 { get; set; } = default!;
        public string UfRG { get; set; } = default!;
        public virtual string Cpf { get; set; } = default!;

        public string PassaporteNumero { get; set; } = default!;
        public string PassaporteDataValidade { get; set; } = default!;
        public string PassaportePaisExpedicao { get; set; } = default!;
        public int OrdemAlunoApp { get; set; } = default!;

        public string TurmaAluno { get; set; } = default!;
        public string TokenConexao { get; set; } = default!;

        /// <summary>
        /// The five Responsavel slots are independent and all start null; this class never fills
        /// them.
        /// </summary>
        public Responsavel Pai { get; set; } = default!;
        public Responsavel Mae { get; set; } = default!;
        public Responsavel RF1 { get; set; } = default!;
        public Responsavel RF2 { get; set; } = default!;
        public Responsavel RA { get; set; } = default!;
        public Curso Curso { get; set; }
        /// <summary>
        /// Starts null, not empty, unlike the list fields that AlunoEADPos creates in its
        /// constructor.
        /// </summary>
        public List<Disciplina> Disciplinas { get; set; } = default!;
        public string IdMatricula { get; set; } = default!;
        public bool EhAlunoMatriculaOnline { get; set; } = default!;
        public string EmailGSuite { get; set; } = default!;
        public CorRacas CorRaca { get; set; } = default!;

        public string NomeUnidade { get; set; } = default!;
        public bool NomeUnidadeVisible { get; set; } = default!;
        public string IdUnidade { get; set; } = default!;
        public string IdUnidadexTipoCurso { get; set; } = default!;
        public string NomeTipoCurso { get; set; } = default!;
        public bool NomeTipoCursoVisible { get; set; } = default!;

        public Aluno()
        {

        }
        /// <summary>
        /// Maps the code by exact, case-sensitive string match: "M" gives "Matriculado(a)", but "m"
        /// matches no case and gives "". A null Situacao also falls through every case to the empty
        /// string, since there is no default branch.
        /// </summary>
        public string ObtemSituacaoCompleto()
        {
            string situacao = "";
            switch (this.Situacao)
            {
                // Codes "0" and "P" share the same label.
                case "0": situacao = "Pré Matrícula"; break;
                case "P": situacao = "Pré Matrícula"; break;
                case "1": situacao = "Ag. Confirmação"; break;
                case "2": situacao = "Ag. Conf. Pagamento"; break;
                case "3": situacao = "Ag. Secretaria"; break;
                case "M": situacao = "Matriculado(a)"; break;
                case "T": situacao = "Transferido(a)"; break;
                case "D": situacao = "Desistente"; break;
                case "O": situacao = "Trancado"; break;
                case "A": situacao = "Abandono"; break;
                case "C": situacao = "Cancelado"; break;
                case "F": situacao = "Formado(a)"; break;
                case "N": situacao = "Não Matriculado(a)"; break;
                case "X": situacao = "Conbcludente"; break;
            }
            return situacao;
        }

        /// <summary>
        /// Sets only the id, name and registration number; every other property keeps its
        /// initializer value.
        /// </summary>
        public Aluno(string Id, string Nome, string Matricula)
        {
            this.Id = Id;
            this.Nome = Nome;
            this.Matricula = Matricula;
        }

        /// <summary>
        /// Uses only Nome, so a student with no name prints as an empty string rather than as the
        /// type name.
        /// </summary>
        public override string ToString()
        {
            return Nome ?? "";
        }
    }
}
