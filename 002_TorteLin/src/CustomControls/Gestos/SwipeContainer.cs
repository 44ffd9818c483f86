using System;
using Xamarin.Forms;

namespace TorteLin.CustomControls.Gestos
{
    /// <summary>
    /// Classe criada para fornecer meios de detectar gestos de deslizar na direita, esquerda, cima e baixo.
    /// </summary>
    public class SwipeContainer : ContentView
    {
        /// <summary>Evento para identificar os gestos de swipe</summary>
        public event EventHandler<SwipedEventArgs> Swipe;

        /// <summary>Construtor que adiciona os gestos Direita, Esquerda, para cima e para baixo.</summary>
        public SwipeContainer()
        {
            // One recognizer per direction, since a SwipeGestureRecognizer matches only the
            // directions it is given; all four feed the same Swipe event.
            GestureRecognizers.Add(GetSwipeGestureRecognizer(SwipeDirection.Right));
            GestureRecognizers.Add(GetSwipeGestureRecognizer(SwipeDirection.Left));
            GestureRecognizers.Add(GetSwipeGestureRecognizer(SwipeDirection.Up));
            GestureRecognizers.Add(GetSwipeGestureRecognizer(SwipeDirection.Down));
        }

        /// <summary>
        /// Criado um gesto de swipe com sua direção recebida por parâmetros
        /// </summary>
        /// <param name="direction">Direção a qual será criado</param>
        /// <returns>Retorna um SwipGestureRecognizer</returns>
        private SwipeGestureRecognizer GetSwipeGestureRecognizer(SwipeDirection direction)
        {
            SwipeGestureRecognizer result = new SwipeGestureRecognizer { Direction = direction };
            // Re-raises with this container as sender, so handlers get the container rather than
            // the recognizer; e.Direction tells the four apart.
            result.Swiped += (sender, e) => Swipe?.Invoke(this, e);

            return result;
        }
    }
}
