namespace BriviNia.Core
{
	/// <summary>
	/// Create-or-update request; IdConteudo empty or null means a new entry.
	/// </summary>
	public class ReqConteudoPorEtapa
	{
		public string Token { get; set; }

		//O ID do serve para atualizar um já existente
		public string IdConteudo { get; set; }

		//Tabelas de filtro
		public string IdTurma { get; set; }

		public string IdEtapa { get; set; }

		public string IdDisciplina { get; set; }
		public string IdProfessor { get; set; }

		public string ConteudoTrabalhado { get; set; }

		public ReqConteudoPorEtapa ()
		{
		}
	}
}
