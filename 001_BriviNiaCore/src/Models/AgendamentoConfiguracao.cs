/*
 * Holds one weekly scheduling window for a user: the day of week as an int, start and end times of
 * day, and who changed it last, when and how.
 */
using System;
using static BriviNia.Core.EnumHelpers.EnumeradoresGerais;

namespace BriviNia.Core.Models
{
	public class AgendamentoConfiguracao
	{
		public AgendamentoConfiguracao() { }

		public Guid ID { get; set; }
		public Guid IDFuncionario { get; set; }
		public Guid IDUsuario { get; set; }
		public TipoUsuario TipoUsuario { get; set; }

		public int DiaSemana { get; set; }
		public TimeSpan HoraInicio { get; set; }
		public TimeSpan HoraFim { get; set; }

		public Guid IDUsuarioAlterou { get; set; }
		public DateTime DataHoraAlteracao { get; set; }
		public TipoAlteracao TipoAlteracao { get; set; }
	}
}
