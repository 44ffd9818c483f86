/*
 * Models an appointment between a staff member and an attended person, with a status and a history
 * of changes; the latest change is looked up by date on each read. The Atendente and Atendido
 * subclasses preset the person type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using BriviNia.Core.EnumHelpers;
    
using static BriviNia.Core.EnumHelpers.EnumeradoresGerais;

namespace BriviNia.Core.Models
{
	public class Agendamento
	{
		public string ID { get; set; }
		public Pessoa Atendente { get; set; }
		public DateTime DataHoraInicio { get; set; }
		public DateTime DataHoraFim { get; set; }
		public TipoAgendamento TipoAgendamento { get; set; }
		public Pessoa Atendido { get; set; }
		public Situacao Situacao { get; set; }
		public string SeriePretendida { get; set; }
		public string EscolaOrigem { get; set; }
		public string Observacao { get; set; }


		public AlteracaoAgendamento UltimaAlteracao
		{
			get
			{
				return ObtemUltimaSituacao();
			}
		}

		public List<AlteracaoAgendamento> Alteracoes { get; set; }

		public Agendamento() 
		{
			// Each new appointment gets a fresh random GUID, and its text fields start empty
			// rather than null.
			ID = Guid.NewGuid().ToString();
			SeriePretendida = "";
			EscolaOrigem = "";
			Observacao = "";
			Atendente = new Pessoa { TipoPessoa = TipoPessoa.Funcionario };
			Atendido = new Pessoa { TipoPessoa = TipoPessoa.Outro };
			Situacao = Situacao.Sem_Confirmacao;
			Alteracoes = new List<AlteracaoAgendamento>();
		}

		/// <summary>
		/// With no history this returns a blank change (DataHora MinValue, TipoAlteracao NOTHING)
		/// rather than null. Otherwise it returns the change with the latest DataHora, and among
		/// ties the earliest in list order, since OrderByDescending keeps ties in their original
		/// order.
		/// </summary>
		private AlteracaoAgendamento ObtemUltimaSituacao()
		{
			AlteracaoAgendamento retorno = new AlteracaoAgendamento();
			if (Alteracoes.Count > 0)
				retorno = Alteracoes.OrderByDescending(d => d.DataHora).First();

			return retorno;
		}

		/// <summary>
		/// Adds the appointment's status at the time of that change.
		/// </summary>
		public class AlteracaoAgendamento : Alteracao 
		{ 
			public Situacao Situacao { get; set; }
		}
	}

	public class Atendente : Pessoa 
	{
		public Atendente()
		{
			this.TipoPessoa = EnumeradoresGerais.TipoPessoa.Funcionario;
		}
	}

	public class Atendido : Pessoa
	{
		public Atendido()
		{
			TipoPessoa = EnumeradoresGerais.TipoPessoa.Outro;
		}
	}
}
