using System;
using melravo;
using melravo.Windows;

namespace System.Net
{
    /// <summary>
    /// Wraps WebClient and forwards its progress and completion events as parameterless or
    /// simplified events.
    /// </summary>
    public class Download
    {
        WebClient w;
        Uri address;
        string destination;

        public delegate void DownloadComplete();
        public event DownloadComplete OnDownloadComplete;

        public delegate void ProgressChanged(System.Net.DownloadProgressChangedEventArgs e);
        public event ProgressChanged OnProgressChanged;

        public Download()
        {
        }
        public void Start(Uri Address, string DownloadTo)
        {
            address = Address;
            destination = DownloadTo;
            // A new WebClient is created on every Start. The handlers are attached before the
            // download begins so that no event is missed.
            w = new WebClient();
            w.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(w_DownloadFileCompleted);
            w.DownloadProgressChanged += new System.Net.DownloadProgressChangedEventHandler(w_DownloadProgressChanged);
            DownloadFile();
        }
        private void w_DownloadProgressChanged(System.Object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            if (OnProgressChanged != null)
                OnProgressChanged(e);
        }
        private void DownloadFile()
        {
            try
            {
                // Returns at once. Only errors raised while starting reach this catch and are
                // shown in a message box. Transfer errors arrive through the completed event.
                w.DownloadFileAsync(address, destination);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MBox.Error(ex.Message);
            }
        }

        private void w_DownloadFileCompleted(object Sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // Raised only on success. A failed transfer is shown in a message box, as a failed
            // start is; a cancelled one is not reported.
            if (e.Error != null)
                System.Windows.Forms.MBox.Error(e.Error.Message);
            else if (!e.Cancelled && OnDownloadComplete != null)
                OnDownloadComplete();
            // Removing a new delegate works because delegates compare by target and method. It is
            // removed from the client that finished, which a later Start may have replaced in w.
            // The progress handler stays attached.
            ((WebClient)Sender).DownloadFileCompleted -= new System.ComponentModel.AsyncCompletedEventHandler(w_DownloadFileCompleted);
        }

    }

}
