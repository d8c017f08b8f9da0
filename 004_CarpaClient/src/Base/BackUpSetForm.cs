/*
 * Binds a backup settings dialog's named controls to typed fields and routes its three button
 * clicks to a BackUpSetAction. The override resolves every control by name first, then casts the
 * form's Action, then subscribes the handlers, so the fields are set before any handler can run.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Base
{
    public class BackUpSetForm:Form
    {
        internal CheckBox UseCloud;
        internal TextEdit UserName;
        internal PasswordEdit PassWord;
        internal CheckBox AutoDelete;
        internal GraspNumberEdit DeleteDays;
        internal GraspTextEdit edFolder;
        internal GraspButton btnedFolder;
        internal GraspButton Confirm;
        internal GraspControls.GraspCancelButton btnClose;

        #region InitializeAction
        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method by default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            UseCloud = this.GetControl<CheckBox>("UseCloud");
            UserName = this.GetControl<TextEdit>("UserName");
            PassWord = this.GetControl<PasswordEdit>("PassWord");
            AutoDelete = this.GetControl<CheckBox>("AutoDelete");
            DeleteDays = this.GetControl<GraspNumberEdit>("DeleteDays");
            edFolder = this.GetControl<GraspTextEdit>("edFolder");
            btnedFolder = this.GetControl<GraspButton>("btnedFolder");
            Confirm = this.GetControl<GraspButton>("Confirm");
            btnClose = this.GetControl<GraspControls.GraspCancelButton>("btnClose");
            // The cast throws InvalidCastException if Action is any other type; by then the fields
            // are already assigned but no click handler is attached.
            BackUpSetAction act = (BackUpSetAction)this.Action;
            btnedFolder.Click += new System.EventHandler(act.DoBrowseForServerFolder);
            Confirm.Click += new System.EventHandler(act.DoConfirmClick);
            btnClose.Click += new System.EventHandler(act.DoClose);
        }
        #endregion
    }
}
