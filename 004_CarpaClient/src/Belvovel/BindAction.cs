/*
 * Binds a supplier account. BindMerchant collects the form data, adds the role from the page
 * parameters, requires a password and sends the data to the service. It closes the form only when
 * the reply code is "0".
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Belvovel.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient.Belvovel
{
    public class BindAction : PageAction<BindForm, BindServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void BindMerchant(object sender, EventArgs e)            
        {
            var data = Form.SaveData();//供货商的数据
            // The role key is added only when the caller supplied it, so otherwise no role entry
            // is sent.
            if (PageParams.ContainsKey("role"))
            {
                data["role"] = PageParams["role"];
            }
            UIUtils.CheckError(Form.pwd.Value.ToString() == "", "密码不能为空");
            Service.AddMerchant(data, (result) =>
            {
                if (result["code"].Equals("0"))
                {
                    MessageBox.Show("恭喜您，绑定成功！", delegate { Form.DoOk(); });
                }
                else
                {
                    // Any other code leaves the form open and shows the server's msg text.
                    MessageBox.Show(result["msg"].ToString());
                }
            });
        }
        

        public BindAction(BindForm form)
            : base(form)
        {
        }

        public BindAction()
        {
        }


        protected override BindForm CreateForm()
        {
            return GamlReader.LoadForm<BindForm>("Belvovel/Bind.gaml");
        }
    }
}
