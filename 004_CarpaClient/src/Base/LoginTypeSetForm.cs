/*
 * Form with two radio buttons whose OK button hands control to a LoginTypeSetAction.
 * InitializeAction binds the radio fields by name and attaches DoOK, and no handler is attached to
 * the radio buttons themselves.
 */
using System.Windows;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Base
{
    public class LoginTypeSetForm : Form
    {
        internal RadioButton DropDownLogin;
        internal RadioButton AutoLogin;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            DropDownLogin = GetControl<RadioButton>("DropDownLogin");
            AutoLogin = GetControl<RadioButton>("AutoLogin");
            GraspControls.GraspOkButton okButton = GetControl<GraspControls.GraspOkButton>("__graspOkButton1");

            LoginTypeSetAction action = (LoginTypeSetAction)Action;
            okButton.Click += action.DoOK;
        }

        public LoginTypeSetForm()
        {
        }
    }
}
