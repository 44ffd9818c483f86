/*
 * Models a signable document with its signatures, signing permission and category. Each
 * constructor fills its string fields with empty text and its timestamps with the current UTC time
 * shifted back three hours, so new objects start without nulls in those fields.
 */
using System;
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
	public class Documentos
	{
		public string IDDocumento { get; set; }

		public int MesFrequenciaDocumento { get; set; }

		public string NomeDocumento { get; set; }

		public int VersaoDocumento { get; set; }

		public DateTime DataHoraCriacaoDocumento { get; set; }

		public List<AssinaturaDocumentos> Assinaturas { get; set; }

		/// <summary>
		/// Property initialisers run before the constructor body, so Permissao and Categoria are
		/// never null on a new Documentos.
		/// </summary>
		public PermissoesAssinaturaDocumentos Permissao { get; set; } = new PermissoesAssinaturaDocumentos();

		public CategoriaDocumentos Categoria { get; set; } = new CategoriaDocumentos();

		public Documentos()
		{
			//Inicializar para nunca estar null
			IDDocumento = "";
			// The frequency month and the version both start at 1.
			MesFrequenciaDocumento = 1;
			NomeDocumento = "";
			VersaoDocumento = 1;
			// Subtracting three hours from UtcNow gives a fixed offset with no daylight-saving
			// rule, and the result still has DateTimeKind.Utc.
			DataHoraCriacaoDocumento = DateTime.UtcNow.AddHours(-3);
			Assinaturas = new List<AssinaturaDocumentos>();
		}
	}

	public class AssinaturaDocumentos
	{
		//Tudo no mesmo DTO pois foi considerado que uma assinatura por pessoa - tabela(lu_assdoc_pes)
		public string IDAssinatura { get; set; }

		public string IDFuncionario { get; set; }

		public string NomeFuncionario { get; set; }

		public EnumeradoresApi.ApiTipoUsuario TipoFuncionario { get; set; }

		public DateTime DatahoraAssinatura { get; set; }

		public AssinaturaDocumentos()
		{
			//Inicializar para nunca estar null
			IDAssinatura = "";
			IDFuncionario = "";
			NomeFuncionario = "";
			TipoFuncionario = EnumeradoresApi.ApiTipoUsuario.Vazio;
			DatahoraAssinatura = DateTime.UtcNow.AddHours(-3);
		}
	}

	public class PermissoesAssinaturaDocumentos
	{
		public string IDPermissao { get; set; }

		/// <summary>
		/// Permitido is not set in the constructor, so it starts false.
		/// </summary>
		public bool Permitido { get; set; }

		public DateTime DataLimitePermissao { get; set; }

		public PermissoesAssinaturaDocumentos()
		{
			//Inicializar para nunca estar null
			IDPermissao = "";
			DataLimitePermissao = DateTime.UtcNow.AddHours(-3);
		}
	}

	public class CategoriaDocumentos
	{
		public string IDCategoria { get; set; }
		public string NomeCategoria { get; set; }
		public DateTime DataHoraCriacaoCategoria { get; set; }

		public CategoriaDocumentos()
		{
			//Inicializar para nunca estar null
			IDCategoria = "";
			NomeCategoria = "";
			DataHoraCriacaoCategoria = DateTime.UtcNow.AddHours(-3);
		}
	}
}
