/*
 * Two page actions for cloud administration dialogs: one changes the password for the site named
 * by the "iisname" page parameter, the other logs an administrator in and then opens a manager
 * dialog. Each loads its form from a gaml layout, reads input from that form and calls its service
 * proxy with a callback. Form.DoOk is called only inside that callback. The login action passes
 * the user name, and whether the password was empty, to the manager action through PageParams.
 */
using CarpaServer.Cloud.Proxy;
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using Carpa;

namespace CarpaClient.Cloud
{
    public class ModifyCloudPassAction : PageAction<ModifyCloudPassForm, ModifyCloudPassServiceProxy>
    {
        public String NewPass { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            // Fills the form with the site name from PageParams before the user edits anything.
            Form.iisname.Text = PageParams.GetValue<string>("iisname");
        }
        public ModifyCloudPassAction(ModifyCloudPassForm form) : base(form) { }

        public ModifyCloudPassAction() { }

        protected override ModifyCloudPassForm CreateForm()
        {
            return GamlReader.LoadForm<ModifyCloudPassForm>("Cloud/ModifyCloudPass.gaml");
        }
        internal void DoOk(object sender,EventArgs e)
        {
            String iisname = PageParams.GetValue<String>("iisname");
            // Trimming keeps leading and trailing spaces out of the password that is sent.
            String password = Form.PassWord.Text.Trim();
            Service.ModifyPass(iisname, password, delegate
            {
                // NewPass is assigned only when the proxy invokes this callback.
                NewPass = password;
                Form.DoOk();
            });
        }
    }
    public class CloudLoginAction : PageAction<CloudLoginForm,CloudLoginServiceProxy>
    {
  
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void  DoOk(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            var  userName=data.GetValue<String>("username", String.Empty);
            var passWord=data.GetValue<String>("password", String.Empty);
            // Both checks run before the service call, and each pairs a condition with a message
            // and the control to focus.
            AppUtilsClient.CheckMessageAndForcus(CustomString.Empty(userName),"请输入系统管理员账号！",Form.MangerName);
            AppUtilsClient.CheckMessageAndForcus(passWord.Contains(";"), "密码中包含特殊字符;号,不能登录！", Form.MangerPassWord);
  
            Service.MasterLogin(data, delegate(bool r)
            {
                AppUtilsClient.CheckMessageAndForcus(!r, "登录失败，账号或密码错误！", Form.MangerPassWord);
                CloudManagerAction managerAction=new CloudManagerAction();
                // A blank password gives true here, because the local variable, not the form, is
                // tested.
                managerAction.PageParams["pswEmpty"] = CustomString.Empty(passWord);
                managerAction.PageParams["username"] = userName;
                // The login form's DoOk runs only after ExecuteModal returns.
                managerAction.ExecuteModal();
                Form.DoOk();

            });

        }

        public CloudLoginAction(CloudLoginForm form) : base(form) { }

        public CloudLoginAction() { }

        protected override CloudLoginForm CreateForm()
        {
            return GamlReader.LoadForm<CloudLoginForm>("Cloud/CloudLogin.gaml");
        }

   
    }



}
