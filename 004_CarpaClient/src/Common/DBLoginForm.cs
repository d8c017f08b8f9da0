/*
 * Login form with two tab pages, one taking a name and password and one taking a number and
 * password. Its load, page switch and OK events are routed to a DBLoginAction. InitializeAction
 * binds the page control, the pages and the fields by name before attaching handlers.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class DBLoginForm : Form
    {
        internal PageControl Login;
        internal TabPage DBLogin;
        internal TextEdit MangerName;
        internal PasswordEdit MangerPassWord;
        internal TabPage CloudLogin;
        internal TextEdit DogNumber;
        internal PasswordEdit DogPassWord;
        internal GraspControls.GraspButton btn_OK;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Login is qualified with this. both here and at its subscription below; it is the
            // control found under the name Login that raises Selected.
            this.Login = GetControl<PageControl>("Login");
            DBLogin = GetControl<TabPage>("DBLogin");
            MangerName = GetControl<TextEdit>("MangerName");
            MangerPassWord = GetControl<PasswordEdit>("MangerPassWord");
            CloudLogin = GetControl<TabPage>("CloudLogin");
            DogNumber = GetControl<TextEdit>("DogNumber");
            DogPassWord = GetControl<PasswordEdit>("DogPassWord");
            btn_OK = GetControl<GraspControls.GraspButton>("btn_OK");

            DBLoginAction action = (DBLoginAction)Action;
            Loaded += action.OnLoaded;
            this.Login.Selected += action.OnPageChange;
            btn_OK.Click += action.DoOK;
        }

        public DBLoginForm()
        {
        }
    }
}
