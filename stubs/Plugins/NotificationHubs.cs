// Stand-in for Microsoft.Azure.NotificationHubs: each hub keeps its installations in hubs.json in the
// data folder, so that, as on the service, they outlast the app's process; one registration per
// installation (registration id = installation id).
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using StandIn;

namespace Microsoft.Azure.NotificationHubs
{
    public class NotificationHubClient
    {
        static readonly JsonStore Hubs = new JsonStore("hubs.json");
        readonly string hub;

        NotificationHubClient(string hubPath) => hub = hubPath;

        Dictionary<string, Installation> Installations => Hubs.Get(hub, new Dictionary<string, Installation>());

        /// <summary>
        /// The connection string is ignored in this stub, which keys stored installations by hub
        /// name alone; the real client takes its endpoint and access key from it.
        /// </summary>
        public static NotificationHubClient CreateClientFromConnectionString(string connectionString, string notificationHubPath) => new NotificationHubClient(notificationHubPath);

        public Task CreateOrUpdateInstallationAsync(Installation installation)
        {
            // As the service does, an installation needs the device's push channel.
            if (string.IsNullOrEmpty(installation.PushChannel))
                return Task.FromException(new System.ArgumentException("PushChannel is required."));
            var all = Installations;
            all[installation.InstallationId] = installation;
            Hubs.Set(hub, all);
            return Task.CompletedTask;
        }

        public Task<Installation> GetInstallationAsync(string installationId) =>
            Installations.TryGetValue(installationId, out var installation)
                ? Task.FromResult(installation)
                : Task.FromException<Installation>(new KeyNotFoundException("Installation not found: " + installationId));

        public Task DeleteInstallationAsync(string installationId) => DeleteRegistrationAsync(installationId);

        public Task<IEnumerable<RegistrationDescription>> GetAllRegistrationsAsync(int top) =>
            Task.FromResult<IEnumerable<RegistrationDescription>>(Installations.Keys.Take(top).Select(id => new RegistrationDescription { RegistrationId = id }).ToList());

        public Task DeleteRegistrationAsync(string registrationId)
        {
            var all = Installations;
            all.Remove(registrationId);
            Hubs.Set(hub, all);
            return Task.CompletedTask;
        }
    }

    public class Installation
    {
        public string InstallationId { get; set; }
        public string PushChannel { get; set; }
        public NotificationPlatform Platform { get; set; }
        public bool? PushChannelExpired { get; set; }
        public IList<string> Tags { get; set; }
    }

    public class RegistrationDescription
    {
        public string RegistrationId { get; set; }
    }

    public enum NotificationPlatform { FcmV1, Apns }
}
