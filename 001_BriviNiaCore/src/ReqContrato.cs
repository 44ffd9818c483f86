namespace BriviNia.Core
{
    /// <summary>
    /// Request for an enrolment contract, in HTML or PDF.
    /// </summary>
    public class ReqContrato
    {
        public string Token { get; set; }
        public string IdAluno { get; set; }
        public string IdPeriodo { get; set; }
        public string IdOrganizacao { get; set; }
        public string IdMatricula { get; set; }
        public bool EhRenovacaoMatriculaRegular { get; set; }

        /// <summary>
        /// Passar true se deseja buscar o contrato em HTML ou false para PDF.
        /// </summary>
        public bool EhHTML { get; set; }

        /// <summary>
        /// Valores possíveis
        /// 1 - Modelo para Matrícula Regular
        /// 2 - Modelo para Matrícula Online
        /// 3 - Modelo para Cadastrar Aluno
        /// 4 - Modelo para Contrato Geral
        /// 5 - Modelo para Aditivo
        /// </summary>
        public int Modelo { get; set; } = 1;
    }
}
