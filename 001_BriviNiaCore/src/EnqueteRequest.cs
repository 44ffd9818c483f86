namespace BriviNia.Core
{
    /// <summary>
    ///  Request utilizado para a consulta do grupo da Enquete
    /// </summary>
    public class ReqGrupoEnquete
    {
        /// <summary>
        /// OBS: Token provisorio, enviar o codOrganizacao
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// PK da Enquete que sera consultada
        /// </summary>
        public string IdEnquete { get; set; }

        /// <summary>
        /// PK do aluno que acessou a enquete
        /// </summary>
        public string IdAluno { get; set; }

        /// <summary>
        /// Carries the school period of the survey; no documentation is given for it.
        /// </summary>
        public string IdPeriodoLetivo { get; set; }

        /// <summary>
        /// Informa se o mobile deseja um retorno completo contendo grupos,perguntas e respostoas
        /// </summary>
        public bool Completo { get; set; }
    }

    /// <summary>
    /// Request utilizado para a consulta das perguntas da enquete por grupo
    /// </summary>
    public class ReqPerguntasEnquete
    {
        /// <summary>
        /// OBS: token provisorio, enviar o codOrganizacao
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// PK do grupo que as perguntas serão consultadas
        /// </summary>
        public string IdGrupoEnquete { get; set; }

        /// <summary>
        /// PK do Aluno que acessou a enquete
        /// </summary>
        public string IdAluno { get; set; }

        /// <summary>
        /// School period of the survey, as in ReqGrupoEnquete.
        /// </summary>
        public string IdPeriodoLetivo { get; set; }
    }

    /// <summary>
    /// Request utilizado para a consulta, gravação e exclusão da resposta da enquete
    /// </summary>
    public class ReqResposta
    {
        /// <summary>
        /// OBS: token provisorio, enviar o codOrganizacao
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// PK da pergunta que foi respondida
        /// </summary>
        public string IdPergunta { get; set; }

        /// <summary>
        /// PK do aluno que respondeu a pergunta da enquete
        /// </summary>
        public string IdAluno { get; set; }

        /// <summary>
        /// PK da opção que foi marcado
        /// </summary>
        public short Opcao { get; set; }

        /// <summary>
        /// Texto da resposta do aluno
        /// </summary>
        public string Resposta { get; set; }

        /// <summary>
        /// Id da Disciplina
        /// </summary>
        public string IdDisciplina { get; set; }

        /// <summary>
        /// Id do Professor
        /// </summary>
        public string IdProfessor { get; set; }

        /// <summary>
        /// Excluir a Resposta?
        /// </summary>
        public bool Excluir { get; set; }


    }
}
