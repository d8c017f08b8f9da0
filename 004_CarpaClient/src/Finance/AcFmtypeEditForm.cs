/*
 * Edit form whose name, code, memo and button fields are bound by name and whose events go to an
 * AcFmtypeEditAction. Three hotkeys are looked up by generated names and kept only in locals. The
 * first shares DoConfirmClick with the Confirm button, and the others call DoAltC and DoAltD.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Finance
{
    public class AcFmtypeEditForm : Form
    {
        internal GraspControls.GraspTextEdit Fullname;
        internal GraspControls.GraspTextEdit UserCode;
        internal CheckBox IncreaseNumber;
        internal GraspControls.GraspMemoEdit Comment;
        internal GraspControls.GraspButton ByYourself;
        internal GraspControls.GraspButton Confirm;
        internal CancelButton Cancel;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            Fullname = GetControl<GraspControls.GraspTextEdit>("Fullname");
            UserCode = GetControl<GraspControls.GraspTextEdit>("UserCode");
            IncreaseNumber = GetControl<CheckBox>("IncreaseNumber");
            Comment = GetControl<GraspControls.GraspMemoEdit>("Comment");
            ByYourself = GetControl<GraspControls.GraspButton>("ByYourself");
            Confirm = GetControl<GraspControls.GraspButton>("Confirm");
            Cancel = GetControl<CancelButton>("Cancel");
            Hotkey confirmHotkey = GetControl<Hotkey>("__hotkey1");
            Hotkey altCHotkey = GetControl<Hotkey>("__hotkey2");
            Hotkey altDHotkey = GetControl<Hotkey>("__hotkey3");

            AcFmtypeEditAction action = (AcFmtypeEditAction)Action;
            Loaded += action.DoFormLoaded;
            // DoFullnameChange runs on each edit and again when Fullname loses focus, so the
            // handler can run several times for a single entry.
            Fullname.Change += action.DoFullnameChange;
            Fullname.LostFocus += action.DoFullnameChange;
            Confirm.Click += action.DoConfirmClick;
            confirmHotkey.Execute += action.DoConfirmClick;
            altCHotkey.Execute += action.DoAltC;
            altDHotkey.Execute += action.DoAltD;
        }

        public AcFmtypeEditForm()
        {
        }
    }
}
