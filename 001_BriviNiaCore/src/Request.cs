using BriviNia.Core.Models.Conexao;

namespace BriviNia.Core
{
    /// <summary>
    /// Request for creating user accounts in bulk for an organisation; each flag selects one group
    /// of users.
    /// </summary>
    public class ReqGeraUsuarios
    {
        /// <summary>
        /// PK da Organizacao
        /// </summary>
        public string IdOrganizacao { get; set; }

        /// <summary>
        /// Senha para novos usuarios
        /// </summary>
        public string Senha { get; set; }

        /// <summary>
        /// Gerar Professores?
        /// </summary>
        public bool GeraProfessor { get; set; }

        /// <summary>
        /// Gerar Alunos?
        /// </summary>
        public bool GeraAluno { get; set; }

        /// <summary>
        /// Gerar Responsaveis?
        /// </summary>
        public bool GeraResponsavel { get; set; }

        /// <summary>
        /// Gerar Administradores?
        /// </summary>
        public bool GeraAdministrador { get; set; }
    }

    /// <summary>
    /// Login request; TokenAplicativo defaults to an empty string and PortalEscola to false when
    /// the caller omits them.
    /// </summary>
    public class ReqLogin
    {
        /// <summary>
        /// Token do Aplicativo
        /// </summary>
        public string TokenAplicativo { get; set; } = "";
        /// <summary>
        /// PK da Organizacao
        /// </summary>
        public string IdOrganizacao { get; set; }

        /// <summary>
        /// CPF ou E-Mail do Usuario
        /// </summary>
        public string Usuario { get; set; }

        /// <summary>
        /// Senha do usuario
        /// </summary>
        public string Senha { get; set; }

        /// <summary>
        /// Informações de Dispositivo
        /// </summary>
        public Dispositivo Dispositivo { get; set; }
        /// <summary>
        /// Informa se a chamda do login é feita pelo painel do usuario
        /// </summary>



        public bool PortalEscola { get; set; } = false;

        /// <summary>
        /// Defaults to 0 when the caller does not send it.
        /// </summary>
        public int Versao { get; set; } = 0;
    }

    /// <summary>
    /// Request carrying only a JWT access token.
    /// </summary>
    public class ReqToken
    {
        /// <summary>
        /// Token de acesso no padrão JWT
        /// </summary>
        public string Token { get; set; }
    }

    /// <summary>
    /// Request for school-period data filtered by period and unit course type.
    /// </summary>
    public class ReqPeriodoLetivo
    {
        /// <summary>
        /// Token de acesso no padrão JWT
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// PK do Periodo Letivo
        /// </summary>
        public string IdPeriodoLetivo { get; set; }

        /// <summary>
        /// PK da Unidade Tipo Curso
        /// </summary>
        public string IdUnidadeTipoCurso { get; set; }

    }

    /// <summary>
    /// Course query; the enumeration selects how much nested data to return.
    /// </summary>
    public class ReqCursos
    {
        /// <summary>
        /// Token de acesso no padrão JWT
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// PK do Periodo Letivo
        /// </summary>
        public string IdPeriodoLetivo { get; set; }

        /// <summary>
        /// PK do Curso
        /// </summary>
        public string IdCurso { get; set; }

        /// <summary>
        /// PK da Unidade
        /// </summary>
        public string IdUnidade { get; set; }

        /// <summary>
        /// The default 0 is SomenteCurso, so omitting this returns only course data.
        /// </summary>
        public EnumeradoresApi.InformacoesAdicionaisCurso InformacoesAdicionaisCurso { get; set; }

    }

    /// <summary>
    /// Series query with optional filters by period, course, series and unit.
    /// </summary>
    public class ReqSeries
    {
        /// <summary>
        /// Token de acesso no padrão JWT
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// PK do Periodo Letivo
        /// </summary>
        public string IdPeriodoLetivo { get; set; }

        /// <summary>
        /// PK do Curso
        /// </summary>
        public string IdCurso { get; set; }

        /// <summary>
        /// PK do Serie
        /// </summary>
        public string IdSerie { get; set; }

        /// <summary>
        /// PK da Unidade
        /// </summary>
        public string IdUnidade { get; set; }

        /// <summary>
        /// No documentation is given for this filter.
        /// </summary>
        public string IdEtapaPadrao { get; set; }

        /// <summary>
        /// The default 0 is SomenteSerie.
        /// </summary>
        public EnumeradoresApi.InformacoesAdicionaisSerie InformacoesAdicionaisSerie { get; set; }

    }

    /// <summary>
    /// Class query with optional filters by period, series, class and unit.
    /// </summary>
    public class ReqTurmas
    {
        /// <summary>
        /// Token de acesso no padrão JWT
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// PK do Periodo Letivo
        /// </summary>
        public string IdPeriodoLetivo { get; set; }

        /// <summary>
        /// Filters by series; no documentation is given for it.
        /// </summary>
        public string IdSerie { get; set; }

        /// <summary>
        /// PK do Turma
        /// </summary>
        public string IdTurma { get; set; }

        /// <summary>
        /// PK da Unidade
        /// </summary>
        public string IdUnidade { get; set; }

        /// <summary>
        /// The default 0 is SomenteTurma.
        /// </summary>
        public EnumeradoresApi.InformacoesAdicionaisTurma InformacoesAdicionaisTurma { get; set; }

    }

    /// <summary>
    /// Subject query with optional filters by period, subject and unit.
    /// </summary>
    public class ReqDisciplinas
    {
        /// <summary>
        /// Token de acesso no padrão JWT
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// PK do Periodo Letivo
        /// </summary>
        public string IdPeriodoLetivo { get; set; }

        /// <summary>
        /// PK da Disciplina
        /// </summary>
        public string IdDisciplina { get; set; }

        /// <summary>
        /// PK da Unidade
        /// </summary>
        public string IdUnidade { get; set; }

        /// <summary>
        /// The default 0 is SomenteDisciplina.
        /// </summary>
        public EnumeradoresApi.InformacoesAdicionaisDisciplina InformacoesAdicionaisDisciplinas { get; set; }

    }

    /// <summary>
    /// Daily data for one student between DataInicio and DataFim.
    /// </summary>
    public class ReqDiaAluno
    {
        /// <summary>
        /// Token de acesso no padrão JWT
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// PK do Periodo Letivo
        /// </summary>
        public string IdPeriodoLetivo { get; set; }

        /// <summary>
        /// PK do Aluno
        /// </summary>
        public string IdAluno { get; set; }

        /// <summary>
        /// Data da Inicio
        /// </summary>
        public System.DateTime DataInicio { get; set; }

        /// <summary>
        /// Data da Fim
        /// </summary>
        public System.DateTime DataFim { get; set; }

        /// <summary>
        /// List of groups; it is null when the caller omits it.
        /// </summary>
        public System.Collections.Generic.List<string> ListaGrupos { get; set; }
    }

    /// <summary>
    /// Daily data for one class and subject between DataInicio and DataFim.
    /// </summary>
    public class ReqDiaTurma
    {
        /// <summary>
        /// Token de acesso no padrão JWT
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// PK do Periodo Letivo
        /// </summary>
        public string IdPeriodoLetivo { get; set; }

        /// <summary>
        /// PK da Turma
        /// </summary>
        public string IdTurma { get; set; }

        /// <summary>
        /// PK da Disciplina
        /// </summary>
        public string IdDisciplina { get; set; }

        /// <summary>
        /// Data da Inicio
        /// </summary>
        public System.DateTime DataInicio { get; set; }

        /// <summary>
        /// Data da Fim
        /// </summary>
        public System.DateTime DataFim { get; set; }

        /// <summary>
        /// Informa se o mobile deseja que busque conteúdos que nao tem disciplinas
        /// </summary>
        public bool BuscaConteudosSemDisciplinas { get; set; }

    }

    /// <summary>
    /// Online-enrolment student lookup by organisation; the other fields carry no documentation.
    /// </summary>
    public class ReqAlunoOnLine
    {
        /// <summary>
        /// PK da Organizacao
        /// </summary>
        public string IdOrganizacao { get; set; }

        /// <summary>
        /// Presumably raw or formatted; no format is imposed by this model.
        /// </summary>
        public string CPF { get; set; }

        public string IdMatricula { get; set; }

        public string Email { get; set; }

        public string IdTurma { get; set; }

        public string IdPolo { get; set; }
    }


}
