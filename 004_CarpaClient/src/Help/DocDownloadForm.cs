/*
 * Looks up the download form's only control, a WebBrowser, and casts its Action to
 * DocDownloadAction; no events are bound.
 */
using System;

namespace CarpaClient.Help
{
    public class DocDownloadForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.WebBrowser downLoad;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.downLoad = this.GetControl<Galbenia.Windows.Controls.WebBrowser>("downLoad");

            DocDownloadAction act = (DocDownloadAction)this.Action;
        }
    }
}
