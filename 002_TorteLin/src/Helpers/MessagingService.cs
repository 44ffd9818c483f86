using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Azure.NotificationHubs;
using BriviNia.Core.Models;
using TorteLin.Services.DataAcess;
using TorteLin.Services;
using TorteLin.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace TorteLin.Helpers
{
    /// <summary>
    /// Registers this device with Azure Notification Hubs, using the hub configured for the user's
    /// organisation and runtime platform. The installation id is kept in Settings.
    /// </summary>
    public class MessagingService : BaseViewModel
    {
        readonly LoginDataAcessService serviceLogin = new LoginDataAcessService();

        private string installationId;
        private Installation installation;
        private NotificationHubClient hub;
        private NotificationConfig HubConfig;

        /// <summary>
        /// Returns whether the installation was registered; errors reach only the console. Each
        /// call creates a new random installation id instead of reusing the stored one.
        /// </summary>
        public async Task<bool> SendRegistrationToServer()
        {
            try
            {
                installationId = Guid.NewGuid().ToString();

                // If no configuration matches, HubConfig is null, the next line throws, and
                // nothing is registered.
                HubConfig = NotificationConfigurations.Configs.FirstOrDefault(c => c.IDEmpresa == Settings.Usuario.IdOrganizacao && c.Platform == Device.RuntimePlatform);
                hub = NotificationHubClient.CreateClientFromConnectionString(HubConfig.ListenConnectionString, HubConfig.NotificationHubName);

                // On iOS, only the part of the device token before the first '/' is used as the
                // push channel, while Android uses the whole token. The installation id is the
                // only tag.
                installation = new Installation
                {
                    InstallationId = installationId,
                    PushChannel = Device.RuntimePlatform == "Android" ? Settings.DeviceToken :  Settings.DeviceToken.Split('/').First(),
                    Platform = Device.RuntimePlatform == "Android" ? NotificationPlatform.FcmV1 : NotificationPlatform.Apns,
                    PushChannelExpired = false,
                    Tags = new[] { installationId }
                };

                // These settings are saved only after the hub call succeeds, so a failed call
                // leaves the stored id of the earlier installation.
                await hub.CreateOrUpdateInstallationAsync(installation);
                Settings.TokenNotificacao = installation.InstallationId;
                Settings.DispositivoNotificacao = Device.RuntimePlatform.ToUpper();
                Settings.DataTokenNotificacao = DateTime.Now.Date;

                await serviceLogin.AtualizarTokenDispositivo(false);

                return await GetInstallationAsync() != null;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro ao registrar: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the hub client and looks up the stored installation id. Any error, including a
        /// missing configuration or id, yields null. It also overwrites the hub and installationId
        /// fields.
        /// </summary>
        public async Task<Installation> GetInstallationAsync()
        {
            try
            {
                HubConfig = NotificationConfigurations.Configs.FirstOrDefault(c => c.IDEmpresa == Settings.Usuario.IdOrganizacao && c.Platform == Device.RuntimePlatform);
                hub = NotificationHubClient.CreateClientFromConnectionString(HubConfig.ListenConnectionString, HubConfig.NotificationHubName);

                installationId = Settings.TokenNotificacao;


                installation = await hub.GetInstallationAsync(installationId);


                return installation;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro ao registrar: " + ex.Message);
                return null;
            }
        }

        public async Task<bool> RemoveInstallationAsync()
        {
            try
            {
                installation = await GetInstallationAsync();

                if (installation != null)
                {
                    // Depends on GetInstallationAsync having just set hub and installationId, so
                    // the call above must come first.
                    await hub.DeleteInstallationAsync(installationId);

                    await serviceLogin.AtualizarTokenDispositivo(true);

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro ao registrar: " + ex.Message);
                return false;
            }
        }
        
        /// <summary>
        /// Deletes every registration on each iOS hub in batches of 100, using the full-access
        /// connection string. Deleted entries drop out of the next query, so refetching the first
        /// batch advances until it comes back empty.
        /// </summary>
        public async void DeleteAllRegistrations()
        {
            try
            {

                var configs = NotificationConfigurations.Configs.Where(c => c.Platform == "iOS");

                foreach (var config in configs)
                {
                    Console.WriteLine("Processando registros para o cliente: " + config.ClientName);

                    // Cria o cliente da API Notification Hubs com a configuração específica
                    hub = NotificationHubClient.CreateClientFromConnectionString(
                        config.FullSharedConnectionString,
                        config.NotificationHubName);

                    // Obtém todos os registros da Notification Hub
                    var registrations = await hub.GetAllRegistrationsAsync(100);

                    while (registrations.Count() > 0)
                    {
                        foreach (var registration in registrations)
                        {
                            // Exclui cada registro pelo seu ID
                            await hub.DeleteRegistrationAsync(registration.RegistrationId);
                            Console.WriteLine($"Registro {registration.RegistrationId} excluído para o cliente: {config.ClientName}");

                        }

                        registrations = await hub.GetAllRegistrationsAsync(100); // Carrega o próximo lote

                    }
                    Console.WriteLine("Processamento concluído para o cliente: " + config.ClientName);
                }

                return;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Erro ao excluir registros: " + ex.Message);
            }
        }
        /// <summary>
        /// Registers at most once per install: the "DeviceTokenCount" preference goes from missing
        /// or "0" to "1" once an installation exists. A non-numeric stored value makes int.Parse
        /// throw.
        /// </summary>
        public async void RestoreLogOut()
        {
            var tokenCount = Preferences.Get("DeviceTokenCount", string.Empty);
            if(tokenCount == "")
            {
                tokenCount = "0"; 
            }

            if (int.Parse(tokenCount) == 0)
            {
                // The flag is set only when an installation exists or the registration succeeds,
                // so a failed one is retried on the next call.
                if (await GetInstallationAsync() != null || await SendRegistrationToServer())
                    Preferences.Set("DeviceTokenCount", "1");
            }
        }
    }
}
