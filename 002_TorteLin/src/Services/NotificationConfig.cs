/*
 * Plain holder of string settings: client and company identifiers, platform, and the connection
 * strings and name for a notification hub.
 */
namespace TorteLin.Services
{
    public class NotificationConfig
    {
        public string ClientName { get; set; }

        public string IDEmpresa { get; set; }

        public string Platform { get; set; }

        public string ListenConnectionString { get; set; }

        public string FullSharedConnectionString { get; set; }

        public string NotificationHubName { get; set; }
    }
}
