using System;

namespace Nokia.Multimedia.Euphoria.Common
{
    /// <summary>
    /// An EventArgs class that contains information about any event in which a
    /// download fails to be saved to disk.
    /// </summary>
    public class DownloadNotSavedEventArgs : EventArgs
    {
        private bool _handled;

        /// <summary>
        /// A Boolean value that states whether the download error was handled.
        /// </summary>
        public bool Handled
        {
            get { return _handled; }
            set { _handled = value; }
        }
    }
}
