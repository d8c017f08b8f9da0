/*
 * Confirms binding a hardware security key to an operator. doConfirm reads the inserted key's ID
 * and level through a browser ActiveX object and checks the ID against the form's key field. On a
 * match it sends the operator ID from PageParams, the key ID and the level to
 * Service.SecurityBind. SecurityKeyManagementAction.secBind opens this page modally and supplies
 * etypeid.
 */
using System;
using CarpaServer.DoubleCheck.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using System.Windows.Browser;


namespace CarpaClient.DoubleCheck
{
    public class SecurityBindConfirmAction : PageAction<SecurityBindConfirmForm, SecurityBindConfirmServiceProxy>
    {
        public SecurityBindConfirmAction(SecurityBindConfirmForm form) : base(form)
        {
        }

        public SecurityBindConfirmAction()
        {
        }

        protected override SecurityBindConfirmForm CreateForm()
        {
            return GamlReader.LoadForm<SecurityBindConfirmForm>("DoubleCheck/SecurityBindConfirm.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, System.EventArgs e)
        {
            string key = ((EditControl)Form.key).Value.ToString();
            string strKey = "";
            double levelKey = 0;
            ScriptObject xPassX;
            try
            {
                // Creating the ActiveX object fails when the key driver is absent. Any exception
                // here shows the install message, closes the form once the message is dismissed,
                // and returns without binding.
                xPassX = (ScriptObject)HtmlPage.Window.CreateInstance("ActiveXObject", "goPass.ePass");
                strKey = (string)xPassX.Invoke("Get_ePassId");
                levelKey = (double)xPassX.Invoke("Get_AppLevel");

            }
            catch (System.Exception)
            {
                MessageBox.Show("请安装安全钥匙驱动程序！", delegate()
                {
                    Form.Close();
                });
                return;
            }
            finally
            {
                xPassX = null;
            }
            // A mismatch means the inserted key differs from the one in the form's key field, so
            // nothing is sent and the form closes.
            if (key != strKey)
            {
                MessageBox.Show("请安装安全钥匙驱动程序！", delegate()
                {
                    Form.Close();
                });
            }
            else
            {
                IHashObject param = new HashObject();
                param["etypeid"] = Form.PageParams["etypeid"].ToString();
                param["key"] = strKey;
                param["lockRank"] = levelKey;

                // A result of -1 means the key is already bound and keeps the form open with an OK
                // prompt; any other result reports success and closes the form.
                int r = Service.SecurityBind(param);
                if(r==-1) new MessageBoxDelegate().doMessageBoxDelegateOk("该安全钥匙已被绑定！", Form);
                else new MessageBoxDelegate().doMessageBoxDelegateClose("该安全钥匙绑定成功！", Form);
          
            }
        }

    }
}
