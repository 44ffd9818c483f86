/*
 * Holds per-organization feature switches. Each static method takes an organization ID string and
 * says whether a behaviour is on for it. Some do this by looking the ID up in a fixed list held in
 * a static field set when the type loads, others by matching it in a switch. List lookups
 * lower-case the ID first, while switch checks compare the ID exactly as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriviNia.Core.Models
{
	public static class Configuracoes
	{
		//IDs das organizações que estão na versão nova ntg parte do financeiro
		static List<string> idsOrganizacoesBoletosSemSacador = new List<string>() { "bcffe36d-a1a3-496a-8b8d-73d2e27bf6b1",
			"25e08a55-8aa2-44b7-bb42-022ce376e055",
			"0a3b7991-cb79-4187-9da2-b4a6adace1cf" ,
			"e8701144-e70c-481d-8cc0-318dcbbe15e9" ,
			"1724e048-4a9e-4d54-89e1-c63d1f63bc76" ,
			"e8139c2c-f037-4b31-b89c-7215ab535f13" ,
			"9b3dc4d4-9a22-48f2-a789-60390028da36" ,
			"038266d5-9e77-426c-8d32-c94ad2505bfc" ,
			"09487e6f-0bbe-43c1-8735-311f40df7fb6" ,
			"b3933152-c964-4145-b32d-22ea92bccdd4" ,
			"bab62d74-86d0-4356-868f-9e6917fab7e8" ,
			"d3135d93-772a-4617-94dc-b1a5f2d9f434" ,
			"8e3596a2-d054-4cee-9e69-e3a37ce9b41f" ,
			"b784eebb-517c-45ed-b4d5-8bd29a553bff" ,
			"ac4fe1c1-a477-432a-9914-b2172d9db4cb" ,
			"fa1f1d79-aa3b-4021-9b91-5c6d19682809" ,
			"7f539197-2e75-4042-9773-2a71d1b9a93e" ,
			"8281c443-ed4b-4c99-bdb7-9fb1acbaa9ea" ,
			"6daea11a-90f6-4e54-b794-81391921736a" ,
			"ccbe6ba5-f645-45b1-a699-eedfb77d9d36" ,
			"536d804b-3955-4160-b6f0-5bbe00a78dd5" ,
			"cd221612-7182-4e1e-a2ec-0bb9ac243201" ,
			"c6d97b98-c3a6-4190-b111-8633010a7798" ,
			"79b7f995-6bf8-495d-a697-d2fdf1257154" ,
			"cc66415a-3239-49ec-9c9f-a7538db3ece9" ,
			"af2ffa23-cd79-4594-b9e4-68b53e9500f6" ,
			"58dfe1ba-ed7c-409e-b2b2-3b9dde192cdd" ,
			"f201ac30-1239-43e0-86a4-4f566625f46a" ,
			"73ffc544-a531-4393-8ba4-8705bbb2df91" ,
			"3a8d94dd-c2c7-41cf-b3fa-1c5414da637f" ,
			"af9ca6c7-7ba2-4526-a039-51e3d1691fa9" ,
			"86f96f3d-915b-45f7-8403-691a17b640c4" ,
			"a9300fbf-0667-4575-965a-d9a3bc554545"};
		//IDs das organizações de colégio que colocam o frente no histórico
		static List<string> idsOrganizacoesFrenteNoHistorico = new List<string>();

		/// <summary>
		/// Only one organization ID turns this on. The match is case-sensitive, so the same GUID in
		/// upper case returns false.
		/// </summary>
		public static bool BloqueiaCPFAlunoDuplicado(string idEmpresa)
		{
			bool retorno = false;
			switch(idEmpresa)
			{
				case "09487e6f-0bbe-43c1-8735-311f40df7fb6":
					retorno = true;
					break;
			}
		return retorno;
		}

		/// <summary>
		/// Returns true when the lower-cased ID is in idsOrganizacoesBoletosSemSacador. A null ID
		/// throws NullReferenceException at ToLower.
		/// </summary>
		public static bool ComSacador(string idEmpresa)
		{
			return idsOrganizacoesBoletosSemSacador.Contains(idEmpresa.ToLower());
		}

		/// <summary>
		/// The list is created empty, so this returns false unless entries are added to it; a null
		/// ID throws at ToLower.
		/// </summary>
		public static bool importaFrenteParaHistorico(string idEmpresa)
		{
			return idsOrganizacoesFrenteNoHistorico.Contains(idEmpresa.ToLower());
		}

		/// <summary>
		/// Two IDs enable this, matched exactly. A null ID matches no case and returns false
		/// without throwing.
		/// </summary>
		public static bool usuarioCPF(string idEmpresa)
		{
			bool retorno = false;
			switch (idEmpresa)
			{
				case "12d94ea4-d4c7-410d-8c93-547f7c922e4d":
					retorno = true;
					break;
				case "dc994aa0-399c-49df-990a-2c65c2be5f2d":
					retorno = true;
					break;
			}
			return retorno;
		}

		/// <summary>
		/// Only one ID enables this, and it is also one of the two IDs accepted by usuarioCPF.
		/// </summary>
		public static bool senhaCPF(string idEmpresa)
		{
			bool retorno = false;
			switch (idEmpresa)
			{
				case "dc994aa0-399c-49df-990a-2c65c2be5f2d":
					retorno = true;
					break;
			}
			return retorno;
		}
	}
}
