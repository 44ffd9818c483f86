/*
 * A numbered section with its subjects; the constructor leaves Disciplinas null.
 */
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
	public class Secao
	{
		public string Id { get; set; }
		public int Codigo { get; set; }
		public string Descricao { get; set; }
		public List<Disciplina> Disciplinas { get; set; }

		public Secao ()
		{
		}
	}
}
