// Stand-in for Microsoft.Azure.NotificationHubs: each hub keeps its installations in memory for the
// life of the process, with one registration per installation (registration id = installation id).
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.Azure.NotificationHubs
{
    public class NotificationHubClient
    {
        static readonly ConcurrentDictionary<string, ConcurrentDictionary<string, Installation>> Hubs = new ConcurrentDictionary<string, ConcurrentDictionary<string, Installation>>();
        readonly ConcurrentDictionary<string, Installation> installations;

        NotificationHubClient(string hubPath) => installations = Hubs.GetOrAdd(hubPath, _ => new ConcurrentDictionary<string, Installation>());

        public static NotificationHubClient CreateClientFromConnectionString(string connectionString, string notificationHubPath) => new NotificationHubClient(notificationHubPath);

        public Task CreateOrUpdateInstallationAsync(Installation installation)
        {
            installations[installation.InstallationId] = installation;
            return Task.CompletedTask;
        }

        public Task<Installation> GetInstallationAsync(string installationId) =>
            installations.TryGetValue(installationId, out var installation)
                ? Task.FromResult(installation)
                : Task.FromException<Installation>(new KeyNotFoundException("Installation not found: " + installationId));

        public Task DeleteInstallationAsync(string installationId) => DeleteRegistrationAsync(installationId);

        public Task<IEnumerable<RegistrationDescription>> GetAllRegistrationsAsync(int top) =>
            Task.FromResult<IEnumerable<RegistrationDescription>>(installations.Keys.Take(top).Select(id => new RegistrationDescription { RegistrationId = id }).ToList());

        public Task DeleteRegistrationAsync(string registrationId)
        {
            installations.TryRemove(registrationId, out _);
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
