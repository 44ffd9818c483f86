/*
 * Declares a menu page view model that adds nothing to BaseDataViewModel; its constructor is
 * empty, so it relies entirely on the base class.
 */
using Plugin.Settings.Abstractions;
using TorteLin.Helpers;
using BriviNia.Core.Models;
using Xamarin.Forms;
using BriviNia.Core;
using TorteLin.ViewModels;
using System.Net.Http;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using Plugin.Media;

using TorteLin.Services.Mensagem;
using Xamarin.Essentials;
using static BriviNia.Core.EnumeradoresApi;

using Xamarin.CommunityToolkit.Helpers;


namespace TorteLin.ViewModels
{
    class MenuPageViewModel : BaseDataViewModel
    {
        public MenuPageViewModel()
        {
        }
    }
}
