/*
 * Connects the restore form to RestoreDataAction. The browse button calls DoBrowseForServerFile,
 * btnStartBachup calls DoReStore and the cancel button calls DoClose. The database drop-down, the
 * file text box and the label are stored as fields but get no handlers here.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Tray
{
    public class RestoreDataForm : Form
    {
        internal DropDownEdit drpDatabase;
        internal Label WebIsSpeLb;
        internal TextEdit edFile;
        internal Button btnedFolder;
        internal Button btnStartBachup;
        internal CancelButton btnClose;

        /// <summary>
        /// The cast to RestoreDataAction below fails with an InvalidCastException if Action holds
        /// another action type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
#region CarpaGenCode
#pragma warning disable 219
            {
                // Create the initialization variables
                this.drpDatabase = base.GetControl<DropDownEdit>("drpDatabase");
                this.WebIsSpeLb = base.GetControl<Label>("WebIsSpeLb");
                this.edFile = base.GetControl<TextEdit>("edFile");
                this.btnedFolder = base.GetControl<Button>("btnedFolder");
                this.btnStartBachup = base.GetControl<Button>("btnStartBachup");
                this.btnClose = base.GetControl<CancelButton>("btnClose");

                // Typecast the action to its type.
                RestoreDataAction action = (RestoreDataAction)this.Action;

                // Add Event Handler code.
                this.btnedFolder.Click += new EventHandler(action.DoBrowseForServerFile);
                this.btnStartBachup.Click += new EventHandler(action.DoReStore);
                // Unlike YearEndForm's CloseButton, this CancelButton has an explicit handler,
                // DoClose, attached to it.
                this.btnClose.Click += new EventHandler(action.DoClose);
            }
#pragma warning restore 219
#endregion

        }
        
    }
}
