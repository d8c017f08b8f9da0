/*
 * Registers a web shop company account from the form's fields. BtnClick checks, in order, the
 * password length, the matching confirmation, the phone pattern and the email pattern, stopping at
 * the first failure. It then calls EshopCompanyRegister and closes the form only when the result
 * code is 0.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows;
using CarpaServer.WebShop.Proxy;
using Galbenia.Windows.Common;
using Carpa.Net;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.WebShop
{
    public class RegisterDztAction : PageAction<RegisterDztForm,RegisterDztServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        #region 方法
        internal void BtnClick(object sender, EventArgs e)
        {
            IHashObject in_para = Form.SaveData();
            // A missing password reads as an empty string, so it fails this length check instead
            // of throwing.
            if (in_para.GetValue<string>("password", "").Length < 6)
            {
                MessageBox.Show("密码长度必须大于6位");
                return;
            }
            if (!in_para.GetValue<string>("password", "").Equals(in_para.GetValue<string>("password2", "")))
            {
                MessageBox.Show("两次密码输入不一致");
                return;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(in_para.GetValue<string>("tel", ""), "^[1]+[3,5,8]+\\d{9}"))
            {
                MessageBox.Show("手机号码格式不正确");
                return;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(in_para.GetValue<string>("email", ""), "\\w{1,}@\\w{1,}\\.\\w{1,}"))
            {
                MessageBox.Show("邮箱格式不正确");
                return;
            }

            // The result comes back directly: code 0 means success, and any other code shows the
            // service's msg text.
            IHashObject result = Service.EshopCompanyRegister(in_para);

            if(result.GetValue<int>("code")==0){
                // The form closes inside the message box callback, after the success notice is
                // dismissed.
                MessageBox.Show("注册成功！", delegate(){
                    this.Form.Close();
                });
                return;
            }
            MessageBox.Show(result.GetValue<string>("msg"));

        }
        #endregion

        #region 构造方法
        public RegisterDztAction(RegisterDztForm form)
            : base(form)
        {
        }

        public RegisterDztAction() :
            base()
        {
        }
        #endregion

        #region 初始化窗口
        protected override RegisterDztForm CreateForm()
        {
            return GamlReader.LoadForm<RegisterDztForm>("WebShop/RegisterDzt.gaml");
        }
        #endregion
    }
}
