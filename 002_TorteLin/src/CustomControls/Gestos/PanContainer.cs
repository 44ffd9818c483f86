/*
 * Lets the user drag the content with a pan gesture, keeping it between the screen edge and the
 * content's far edge.
 */
using System;
using Xamarin.Forms;

namespace TorteLin.CustomControls.Gestos
{
    public class PanContainer : ContentView
    {
        /// <summary>
        /// Translation saved when the last pan completed; each new pan adds its totals to these.
        /// </summary>
        double x, y;

        public PanContainer()
        {
            PanGestureRecognizer panGesture = new PanGestureRecognizer();
            panGesture.PanUpdated += OnPanUpdated;
            GestureRecognizers.Add(panGesture);
        }

        void OnPanUpdated(object sender, PanUpdatedEventArgs e)
        {
            switch (e.StatusType)
            {
                case GestureStatus.Running:
                    // Clamped to [-|Content.Width - ScreenWidth|, 0]: with width 1000, screen 400,
                    // x 0 and TotalX -700, max(min(0, -700), -600) gives -600.
                    Content.TranslationX = Math.Max(Math.Min(0, x + e.TotalX), -Math.Abs(Content.Width - (App.ScreenWidth)));
                    Content.TranslationY = Math.Max(Math.Min(0, y + e.TotalY), -Math.Abs(Content.Height - (App.ScreenHeight)));
                    break;
                case GestureStatus.Completed:
                    x = Content.TranslationX;
                    y = Content.TranslationY;
                    break;
            }
        }
    }
}
