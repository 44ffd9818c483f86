using System;

namespace TorteLin.Views
{
    /// <summary>
    /// Same shape as System.EventHandler.
    /// </summary>
    public delegate void Eventhandler(object sender, EventArgs args);
}
