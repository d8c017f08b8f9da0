/*
 * Binds an edit dialog's text, check box, memo and button controls to fields and connects form,
 * control and hotkey events to an FDtypeEditAction. Several events share one handler. Both
 * FullName events call DoFullNameChange, and both the Confirm click and the first hotkey call
 * DoConfirmClick, so each of those handlers is reached from more than one source.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Base
{
    public class FDtypeEditForm:Form
    {
        internal GraspTextEdit FullName;
        internal GraspTextEdit UserCode;
        internal GraspTextEdit Name;
        internal GraspTextEdit PinyinCode;
        internal CheckBox IncreaseNumber;
        internal GraspMemoEdit FDComment;
        internal GraspButton Confirm;
        internal CancelButton Cancel;

        #region InitializeAction
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            FullName = this.GetControl<GraspTextEdit>("FullName");
            UserCode = this.GetControl<GraspTextEdit>("UserCode");
            Name = this.GetControl<GraspTextEdit>("Name");
            PinyinCode = this.GetControl<GraspTextEdit>("PinyinCode");
            IncreaseNumber = this.GetControl<CheckBox>("IncreaseNumber");
            FDComment = this.GetControl<GraspMemoEdit>("FDComment");
            Confirm = this.GetControl<GraspButton>("Confirm");
            Cancel = this.GetControl<CancelButton>("Cancel");
            // The two hotkeys stay in locals because they are used only to attach handlers below.
            Galbenia.Windows.Controls.Hotkey __hotkey1 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey __hotkey2 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            FDtypeEditAction act = (FDtypeEditAction)this.Action;
            this.Loaded += new System.EventHandler(act.DoFormLoaded);
            // DoFullNameChange is attached to both Change and LostFocus, so a single edit can
            // raise it more than once; it has to give the same result when it is repeated.
            FullName.Change += new System.EventHandler(act.DoFullNameChange);
            FullName.LostFocus += new System.EventHandler(act.DoFullNameChange);
            Confirm.Click += new System.EventHandler(act.DoConfirmClick);
            __hotkey1.Execute += new System.EventHandler(act.DoConfirmClick);
            __hotkey2.Execute += new System.EventHandler(act.DoAltC);
        }
        #endregion
    }
}
