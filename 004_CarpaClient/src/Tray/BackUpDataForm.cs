/*
 * Looks up a form's database drop-down, folder text box, label and three buttons into fields, then
 * routes the drop-down's Change event and two button clicks to its BackUpDataAction.
 */
namespace CarpaClient.Tray {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Browser;
    using Galbenia.Windows.Controls;
    using Carpa.Collections;
    using Label = Galbenia.Windows.Controls.Label;
    using Button = Galbenia.Windows.Controls.Button;
    
    
    public class BackUpDataForm : Form {

        internal DropDownEdit drpDatabase;
        
        internal Label WebIsSpeLb;
        
        internal TextEdit edFolder;
        
        internal Button btnedFolder;
        
        internal Button btnStartBachup;
        
        /// <summary>
        /// btnClose is a CancelButton and, unlike the other two buttons, gets no handler here.
        /// </summary>
        internal CancelButton btnClose;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.drpDatabase = this.GetControl<DropDownEdit>("drpDatabase");
            this.WebIsSpeLb = this.GetControl<Label>("WebIsSpeLb");
            this.edFolder = this.GetControl<TextEdit>("edFolder");
            this.btnedFolder = this.GetControl<Button>("btnedFolder");
            this.btnStartBachup = this.GetControl<Button>("btnStartBachup");
            this.btnClose = this.GetControl<CancelButton>("btnClose");
            // An explicit cast: if Action is not a BackUpDataAction, this throws
            // InvalidCastException and none of the three handlers is attached.
            BackUpDataAction BackUpDataAction1 = ((BackUpDataAction)(this.Action));
            this.drpDatabase.Change += new System.EventHandler(BackUpDataAction1.doChange);
            // edFolder itself gets no handler; only the button looked up after it is wired, to
            // DoBrowseForServerFolder.
            this.btnedFolder.Click += new System.EventHandler(BackUpDataAction1.DoBrowseForServerFolder);
            this.btnStartBachup.Click += new System.EventHandler(BackUpDataAction1.DoStartBachup);
        }
    }
}
