/*
 * Drives the Register.gaml merchant-registration form. RegisterMerchant checks the password, saves
 * the form and sends the data to the service. A result code of "0" shows a success message, and
 * closing that message opens BindAction modally with this page's role. Any other code shows the
 * server's msg text. dochange rewrites the pym field as the pinyin code of merchantname.
 */
using CarpaClient.Base;
using CarpaServer.Belvovel.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;


namespace CarpaClient.Belvovel
{
    /// <summary>
    /// 登记开户Action
    /// </summary>
    public class RegisterAction : PageAction<RegisterForm, RegisterServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 点击注册事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void RegisterMerchant(object sender, System.EventArgs e)
        {
            // The check runs before SaveData and the service call. It compares the text form of
            // pwd.Value with an empty string.
            UIUtils.CheckError(Form.pwd.Value.ToString() == "", "密码不能为空");
            var data = Form.SaveData();

            // role stays empty unless the page was opened with a role parameter. It is read here,
            // before the call, so the callback can hand it to BindAction.
            var role = string.Empty;
            if (PageParams.ContainsKey("role"))
            {
                role = PageParams["role"].ToString();
            }

            Service.RegisterMerchant(data, result=>
                {
                    // Equals compares against the string "0", so the success branch runs only when
                    // code holds exactly that string value.
                    if (result["code"].Equals("0"))
                    {
                        var mesg = "恭喜您，注册成功！";
                            Galbenia.Windows.Common.MessageBox.Show(mesg, delegate
                            {
                                //绑定二维码操作
                                var ac = ObjFty.New<BindAction>();
                                // BindAction gets the same role this page was opened with, or an
                                // empty string.
                                ac.PageParams["role"] = role;
                                ac.ExecuteModal();
                                ac.Form.Ok += (sender1, e1) => Form.DoOk();
                                ac.Form.Cancel += (sender1, e1) => Form.Close();
                            });
                    }
                    else
                    {
                        // On failure the server's msg is shown as it is, and no binding step
                        // follows.
                        MessageBox.Show(result["msg"].ToString());
                    }
                });
        }

        /// <summary>
        /// 将文本框输入的数据转成拼音
        /// </summary>
        internal void dochange(object sender, System.EventArgs e)
        {
            // pym is overwritten completely rather than appended to, so any hand edit of pym is
            // replaced each time this handler runs.
            Form.pym.Text = Galbenia.Common.StringUtils.GetPinyinCode(Form.merchantname.Text);
        }

        /// <summary>
        /// 初始化Action构造函数
        /// </summary>
        /// <param name="form"></param>
        public RegisterAction(RegisterForm form)
            : base(form)
        { 

        }

        /// <summary>
        /// 初始化构造函数
        /// </summary>
        public RegisterAction()
        {

        }

        /// <summary>
        /// 创建Form
        /// </summary>
        /// <returns></returns>
        protected override RegisterForm CreateForm()
        {
            return GamlReader.LoadForm<RegisterForm>("Belvovel/Register.gaml");
        }
    }
}
