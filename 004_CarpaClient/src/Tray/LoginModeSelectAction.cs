/*
 * Lets an administrator choose the login mode. Initialize reads loginmode from the dataInfo
 * context entry and checks joinLogin when it is 1, otherwise genLogin. DoConfirm requires at least
 * one of the three boxes, sends the mode (0 when genLogin is checked, otherwise 1) and the force
 * flag to the server, and closes the form with DoOk once the update completes.
 */
using System;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;

namespace CarpaClient.Tray
{
    public class LoginModeSelectAction : PageAction<LoginModeSelectForm, CarpaServer.Tray.Proxy.LoginModeSelectServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            BindCheckButton();
        }
 
       private void BindCheckButton()
        {
            int mode = (ServerContext["dataInfo"] as Carpa.Collections.IHashObject).GetValue<int>("loginmode");
            Form.joinLogin.IsChecked = (mode == 1 ? true : false);
            Form.genLogin.IsChecked = (mode == 1 ? false : true);
        }

        public void DoConfirm(object sender, EventArgs e)
        {
            // Stops with "please choose a login configuration mode" when no box is checked; the
            // casts assume each IsChecked holds a value.
            UIUtils.CheckError(!(bool)Form.forceModify.IsChecked && !(bool)Form.joinLogin.IsChecked && !(bool)Form.genLogin.IsChecked, "请选择登录配置模式");

            int mode = 0;
            // genLogin takes priority; when only forceModify is checked the mode sent is 1.
            mode = (bool)Form.genLogin.IsChecked ? 0 : 1;
            int isForce = (bool)Form.forceModify.IsChecked ? 1 : 0;

            { 
                    Service.UpdateMasterLoginModel(mode, isForce, () =>
                    {
                        Form.DoOk();
                    });
            }
        }
        #region 内部调用
        public LoginModeSelectAction(LoginModeSelectForm form) : base(form) { }
        public LoginModeSelectAction() { }
        protected override LoginModeSelectForm CreateForm()
        {
            return GamlReader.LoadForm<LoginModeSelectForm>("Tray/LoginModeSelect.gaml");
        }
        #endregion
    }
}
