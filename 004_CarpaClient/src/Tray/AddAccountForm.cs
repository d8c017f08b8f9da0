/*
 * Connects an account-adding form to its AddAccountAction. It fetches hidden fields, a label,
 * several text edits, two browse buttons and an unnamed add button by name. It then routes the
 * three button clicks to handlers on the action. The text edits are stored in internal fields and
 * not subscribed here.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Diagnostics;

namespace CarpaClient.Tray
{
    public class AddAccountForm : Form
    {
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.disporder = base.GetControl<HiddenField>("disporder");
            this.Version = base.GetControl<HiddenField>("Version");
            this.WebIsSpeLb = base.GetControl<Label>("WebIsSpeLb");
            this.dbName = base.GetControl<TextEdit>("dbName");
            this.ZTCode = base.GetControl<TextEdit>("ZTCode");
            this.ZTName = base.GetControl<TextEdit>("ZTName");
            this.edFile = base.GetControl<TextEdit>("edFile");
            this.btnedFolder = base.GetControl<Button>("btnedFolder");
            this.bedFolder = base.GetControl<TextEdit>("bedFolder");
            this.btnbedFolder = base.GetControl<Button>("btnbedFolder");
            Button __button1 = base.GetControl<Button>("__button1");

            AddAccountAction action = (AddAccountAction) base.Action;

            // Each browse button has its own handler: btnedFolder goes to DoBrowseForServerFile
            // and btnbedFolder to DobBrowseForServerFolder.
            this.btnedFolder.Click += new EventHandler(action.DoBrowseForServerFile);
            this.btnbedFolder.Click += new EventHandler(action.DobBrowseForServerFolder);
            // The unnamed button's click is the one that calls doAdd.
            __button1.Click += new EventHandler(action.doAdd);
        }
        
        internal HiddenField disporder;

        internal HiddenField Version;

        internal Label WebIsSpeLb;

        internal TextEdit dbName;

        internal TextEdit ZTCode;

        internal TextEdit ZTName;

        internal TextEdit edFile;

        internal Button btnedFolder;

        internal TextEdit bedFolder;

        internal Button btnbedFolder;
    }
}
