namespace BriviNia.Core
{
    /// <summary>
    /// Request to print a class diary or grade sheet for a class and subject.
    /// </summary>
    public class ReqImprimeDiarioPauta
    {
        /// <summary>
        /// Token de autenticação da API
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// Obrigatório para ser utilizado na busca do caminho do campo Imagem no PathXML
        /// </summary>
        public string IdPeriodo { get; set; }
        /// <summary>
        /// Código da disciplina que se espera trazer o conteúdo lançado pelo professor.
        /// </summary>
        public string IdDisciplina { get; set; }
        /// <summary>
        /// Código do período de turma que se espera trazer os alunos.
        /// </summary>
        public string IdTurma { get; set; }
        /// <summary>
        /// Ordem de classficação do mês, esta classificação será substituída pela ordem de classificação do período letivo.
        /// 1 - Janeiro
        /// 2 - Fevereiro
        /// 3 - Março
        /// 4 - Abril
        /// 5 - Maio
        /// 6 - Junho
        /// 7 - Julho
        /// 8 - Agosto
        /// 9 - Setembro
        /// 10 - Outubro
        /// 11 - Novembro
        /// 12 - Dezembro
        /// </summary>
        public int? MesDiarioPauta { get; set; }
        /// <summary>
        /// Tipo da categoria que será impresso:
        /// DIARIO - Será buscado em PathXML/Diario; 
        /// PAUTA - Será buscado em PathXML/Pauta; 
        /// DIARIO_EAD - Será buscado em PathXML/Diario. 
        /// </summary>
        public string CategoriaDocumento { get; set; }
        /// <summary>
        /// Objeto que configura o layout da assinatura dos documentos.
        /// </summary>
        public ReqBuscaAssinaturaDocumentos ReqAssinaturas { get; set; }
    }
}
