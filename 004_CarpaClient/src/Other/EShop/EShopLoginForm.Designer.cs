#pragma warning disable 1591
namespace CarpaClient.Other.EShop
{
    public class EShopLoginForm : Galbenia.Windows.Controls.Form
    { 

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            GraspControls.GraspButton __graspButton1 = this.GetControl<GraspControls.GraspButton>("__graspButton1");
            GraspControls.GraspButton __graspButton2 = this.GetControl<GraspControls.GraspButton>("__graspButton2");
            GraspControls.GraspButton __graspButton3 = this.GetControl<GraspControls.GraspButton>("__graspButton3");
            GraspControls.GraspButton __graspButton4 = this.GetControl<GraspControls.GraspButton>("__graspButton4");

            EShopLoginAction action = (EShopLoginAction)this.Action;
            __graspButton1.Click += new System.EventHandler(action.register);
            __graspButton2.Click += new System.EventHandler(action.login);
            __graspButton3.Click += new System.EventHandler(action.payment);
            __graspButton4.Click += new System.EventHandler(action.setpwd);
        }
    }
}
#pragma warning restore 1591
