/*
 * Payload for one push notification: target token, type, title, text, page and icon, plus client
 * and operating system.
 */
namespace BriviNia.Core.Models
{
	public class NotifyHub
	{
		public string Token { get; set; }
		public string Tipo { get; set; }
		public string Titulo { get; set; }
		public string Texto { get; set; }
		public string Pagina { get; set; }
		public string Icone { get; set; }
		public string ID { get; set; }

		public string Cliente { get; set; }
		public string SO { get; set; }

		public NotifyHub ()
		{
		}
	}
}
