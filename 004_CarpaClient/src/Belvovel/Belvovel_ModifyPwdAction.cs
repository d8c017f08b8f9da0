/*
 * Shows the merchant name and sends the entered password to ModifyPwd. A result code of "0" shows
 * a success message and then completes the form. Any other code refreshes the form and shows the
 * server's msg text.
 */
using System;
using CarpaServer.Belvovel.Proxy;

using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows;
using CarpaServer.Belvovel;
using Galbenia.Windows.Common;

namespace CarpaClient.Belvovel
{
    public class Belvovel_ModifyPwdAction : PageAction<Belvovel_ModifyPwdForm, Belvovel_ModifyPwdServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.merchantname.Value = UserConfig.MerchantName;
        }

        internal void DoOk(object sender, System.EventArgs e)
        {
            // An empty password stops the request before anything is sent.
            UIUtils.CheckError(this.Form.pwd.Value.ToString()=="","密码不能为空");

            IHashObject info = this.Form.SaveData();

            this.Service.ModifyPwd(info, delegate(IHashObject result)
            {
                // The code is compared with the string "0", so any other value, including a
                // numeric 0, counts as failure.
                if (result["code"].Equals("0"))
                {
                    MessageBox.Show("重新录入密码成功！",()=>{ this.Form.DoOk(); });
                }
                else
                {
                    this.Form.Refresh();
                    MessageBox.Show(result["msg"].ToString());
                }
            });
        }

        public Belvovel_ModifyPwdAction(Belvovel_ModifyPwdForm form)
            : base(form)
        {
        }
       

        public Belvovel_ModifyPwdAction()
        {
        }        


        protected override Belvovel_ModifyPwdForm CreateForm()
        {
            return GamlReader.LoadForm<Belvovel_ModifyPwdForm>("Belvovel/Belvovel_ModifyPwd.gaml");
        }    
    }
}
