/*
 * Android side of IClipService, registered as a Xamarin.Forms dependency, which replaces the
 * system clipboard's primary clip with the given text as a plain-text clip.
 */
using Android.Content;

using TorteLin.CustomControls;

using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(TorteLin.Droid.ClipService))]

namespace TorteLin.Droid
{
    public class ClipService : IClipService
    {
        void IClipService.SetTexto(string texto)
        {
            ClipboardManager clipboard = (ClipboardManager)Forms.Context.GetSystemService(Android.App.Application.ClipboardService);
            ClipData clip = ClipData.NewPlainText("Prisma_ClipBoard", texto);
            clipboard.PrimaryClip = clip;
        }
    }
}
