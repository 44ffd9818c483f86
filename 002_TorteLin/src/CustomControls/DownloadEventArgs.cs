/*
 * Event data with one flag telling whether a download was saved.
 */
using System;

namespace TorteLin.CustomControls
{
    public class DownloadEventArgs : EventArgs
    {
        public bool FileSaved;

        public DownloadEventArgs(bool fileSaved)
        {
            FileSaved = fileSaved;
        }
    }
}
