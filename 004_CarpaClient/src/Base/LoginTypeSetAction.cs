/*
 * Lets the user pick one of two login modes with two check boxes on a form loaded from a GAML
 * definition. Initialize shows the current mode from the server context, and DoOK sends the chosen
 * mode to the service.
 */
namespace CarpaClient.Base
{
    using System;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Base.Proxy;
    using System.Windows;

    public class LoginTypeSetAction : PageAction<LoginTypeSetForm, LoginTypeSetServiceProxy>
    {
        public LoginTypeSetAction()
        {
        }

        public LoginTypeSetAction(LoginTypeSetForm form) : base(form)
        {
        }

        protected override LoginTypeSetForm CreateForm()
        {
            return GamlReader.LoadForm<LoginTypeSetForm>("Base/LoginTypeSet.gaml");
        }

        internal void DoOK(object sender, EventArgs e)
        {
            // -1 means neither box is checked, and then nothing is sent and no alert is shown.
            int v = -1;
            // If both boxes are checked, DropDownLogin wins and mode 0 is sent.
            if (base.Form.DropDownLogin.IsChecked)
            {
                v = 0;
            }
            else if (base.Form.AutoLogin.IsChecked)
            {
                v = 1;
            }
            if (v != -1)
            {
                base.Service.SetLoginMode(v);
                UIUtils.CheckAlert(true, "调整了登录方式,请退出所有客户端再重新登录系统！");
            }
        }

        public override void Initialize()
        {
            base.Initialize();
            // A null value converts to 0. A mode other than 0 or 1 leaves both boxes unchecked.
            int num = Convert.ToInt32(base.ServerContext["loginmode"]);
            base.Form.DropDownLogin.IsChecked = num == 0;
            base.Form.AutoLogin.IsChecked = num == 1;
        }
    }
}
