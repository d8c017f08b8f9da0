/*
 * Fetches the Driver label and sends clicks on it to doDownLoad on the attached
 * SecurityKeyDriverDownloadAction. That is the only event handler this form attaches.
 */
namespace CarpaClient.DoubleCheck
{
    using System;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;

    public class SecurityKeyDriverDownloadForm : Form
    {
        internal Label Driver;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Driver = base.GetControl<Label>("Driver");
            SecurityKeyDriverDownloadAction action = (SecurityKeyDriverDownloadAction) base.Action;
            this.Driver.Click += new EventHandler(action.doDownLoad);
        }
    }
}
