/*
 * Edit form whose fields are bound by name to the controls it hosts, and whose user events go to
 * an FDCtypeEditAction. InitializeAction first fills each field through GetControl, then casts the
 * form's Action and subscribes its handlers. The constructor does nothing, so every field stays
 * null until InitializeAction has run.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class FDCtypeEditForm : Form
    {
        internal GraspControls.GraspTextEdit FullName;
        internal GraspControls.GraspTextEdit UserCode;
        internal GraspControls.GraspTextEdit Name;
        internal GraspControls.GraspTextEdit PinyinCode;
        internal CheckBox IncreaseNumber;
        internal GraspControls.GraspDropDownEdit ChangeMode;
        internal GraspControls.GraspXWSelectorEdit Atype;
        internal GraspControls.GraspXWSelectorEdit Ftype;
        internal GraspControls.GraspMemoEdit FDComment;
        internal GraspControls.GraspButton Confirm;
        internal CancelButton Cancel;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method. The lookups must come
        /// before the subscriptions below, because subscribing on a field that is still null would
        /// throw.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            FullName = GetControl<GraspControls.GraspTextEdit>("FullName");
            UserCode = GetControl<GraspControls.GraspTextEdit>("UserCode");
            Name = GetControl<GraspControls.GraspTextEdit>("Name");
            PinyinCode = GetControl<GraspControls.GraspTextEdit>("PinyinCode");
            IncreaseNumber = GetControl<CheckBox>("IncreaseNumber");
            ChangeMode = GetControl<GraspControls.GraspDropDownEdit>("ChangeMode");
            Atype = GetControl<GraspControls.GraspXWSelectorEdit>("Atype");
            Ftype = GetControl<GraspControls.GraspXWSelectorEdit>("Ftype");
            FDComment = GetControl<GraspControls.GraspMemoEdit>("FDComment");
            Confirm = GetControl<GraspControls.GraspButton>("Confirm");
            Cancel = GetControl<CancelButton>("Cancel");
            // The two hotkeys are held only in locals, so once their handlers are attached the
            // form keeps no reference of its own to them.
            Hotkey confirmHotkey = GetControl<Hotkey>("__hotkey1");
            Hotkey altCHotkey = GetControl<Hotkey>("__hotkey2");

            FDCtypeEditAction action = (FDCtypeEditAction)Action;
            Loaded += action.DoFormLoaded;
            FullName.Change += action.DoFullNameChange;
            FullName.LostFocus += action.DoFullNameChange;
            ChangeMode.Change += action.DoChangeModeChanged;
            Confirm.Click += action.DoConfirmClick;
            confirmHotkey.Execute += action.DoConfirmClick;
            altCHotkey.Execute += action.DoAltC;
        }

        public FDCtypeEditForm()
        {
        }
    }
}
