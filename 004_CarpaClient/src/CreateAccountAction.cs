/*
 * Creates a new account set on the server from the create-account form, then optionally applies
 * finance and trade settings to the new database. Initialize adapts the form to the "isshow" page
 * parameter, and DoOk reads that same parameter to choose the account name suffix and the database
 * type. DoOk validates the inputs, disables the form, and calls AddAccount asynchronously. Its
 * callback either closes the form after a success message or re-enables the form so the user can
 * retry.
 */
using System;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Proxy;
using Carpa.Collections;
using CarpaClient;
using Galbenia.Windows.Common;
using CarpaServer.Proxy;

namespace CarpaClient
{
    /// <summary>
    /// 创建账套业务逻辑行为类
    /// </summary>
    public class CreateAccountAction : Galbenia.Windows.Controls.PageAction<CreateAccountForm, CreateAccountServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            // When "isshow" is set, the finance checkbox is hidden and the spacer repeats 3 times
            // instead of 1 to fill the gap. The checkbox is always reset to unchecked, so finance
            // setup is off unless the user ticks it.
            base.Initialize();
            Form.Finance.IsChecked = false;
            bool isShow = PageParams.GetValue<bool>("isshow");
            Form.Finance.IsVisible = !isShow;
            Form.Spacer.Repeat = !isShow ? 1 : 3;
        }

        /// <summary>
        /// 取消按钮单击
        /// </summary>
        /// <param name="sender">当前发件者</param>
        /// <param name="e">发出事件类型</param>
        internal void DoCancel(object sender, EventArgs e)
        {
            Form.Close();
        }

        /// <summary>
        /// 确定按钮单击
        /// </summary>
        /// <param name="sender">当前发件者</param>
        /// <param name="e">发出事件类型</param>
        internal void DoOk(object sender, EventArgs e)
        {
            bool isShow = PageParams.GetValue<bool>("isshow");
            IHashObject pdata = new HashObject();
            pdata["dbname"] = Form.dbName.Text;
            // In "isshow" mode a fixed suffix is appended to the name. The empty-name check below
            // therefore runs on the suffixed value, and the name check and space check also see
            // the suffix.
            pdata["AccountName"] =  isShow ?  Form.AccountName.Text + "(辉煌演示账套)" : Form.AccountName.Text;
            pdata["database"] = isShow ? "Grasphhys" : "Grasp92";//账套类型
            pdata["dogno"] = PageParams.GetValue<string>("dogno", string.Empty);
            pdata["iisname"] = PageParams.GetValue<string>("iisname", string.Empty);
            pdata["hytype"] = Form.Trade.Text;//选择行业类型
            // Defaults to 1 when the page parameter is absent. The success callback reads the same
            // parameter again to decide which message to show.
            pdata["isactive"] = PageParams.GetValue<int>("isactive", 1);//是否激活账套
            //错误判断
            UIUtils.CheckError(string.IsNullOrEmpty(pdata.GetValue<string>("dbname", string.Empty)), "数据库名不能为空");
            UIUtils.CheckError(CarpaClient.AppUtilsClient.CheckInputName(pdata.GetValue<string>("dbname", "")), "数据库名含有非法字符，请仔细检查！");
            UIUtils.CheckError(pdata.GetValue<string>("AccountName", "") == "", "账套名称不能为空");
            UIUtils.CheckError(CarpaClient.AppUtilsClient.CheckInputName(pdata.GetValue<string>("AccountName", "")), "账套名称含有非法字符，请仔细检查！");
            UIUtils.CheckError(CarpaClient.AppUtilsClient.IsSpace(pdata.GetValue<string>("dbname")), "数据库名称不能包含空格！");
            UIUtils.CheckError(CarpaClient.AppUtilsClient.IsSpace(pdata.GetValue<string>("AccountName")), "账套名称不能包含空格！");
            // This is a server round trip made during validation, before the remaining local
            // first-character check.
            UIUtils.CheckError(this.Service.DataExists( Form.dbName.Text), "已存在此数据库，请修改数据库名称！");
            UIUtils.CheckError(CarpaClient.AppUtilsClient.IsNumber(pdata.GetValue<string>("dbname")), "数据库名为非法，数据库首位不能为数字！");
            // The form stays disabled while AddAccount is in flight. Only the failure branch turns
            // it back on, because on success the form is closed.
            Form.IsEnabled = false;
            Service.AddAccount(pdata, res =>
            {
                if (res)
                {
                    // These follow-up updates run only after the account was created. They use the
                    // already validated dbname from pdata rather than re-reading the textbox.
                    if (Form.Finance.IsChecked)
                    {
                        Service.UpdateFinance(pdata.GetValue<string>("dbname", string.Empty));
                    }
                    // Index 0 is the first trade entry, so picking it skips the trade update.
                    if (Form.Trade.SelectedIndex != 0)
                    {
                        // UpdateTrade is called without a callback here, so the success message
                        // below is shown without waiting for it.
                        Service.UpdateTrade(pdata.GetValue<string>("dbname", string.Empty), Form.Trade.Value.ToString());
                    }
                    // When isactive is 0, for example when the caller passed 0, the message gets
                    // the extra note about manual activation. With the default of 1, it just ends
                    // with "！".
                    bool isActive = PageParams.GetValue<int>("isactive", 1) == 0;
                    MessageBox.Show("创建账套成功" + (isActive ? ",最大激活数已超限,请手动激活" : "！"), () => {
                        Form.Close();
                    });
                }
                else
                {
                    // Any false result is reported as a wrong administrator password.
                    MessageBox.Show("系统管理员密码错误！创建账套失败！");
                    Form.IsEnabled = true;
                }
            });
        }

        /// <summary>
        /// 构建窗口初始化数据
        /// </summary>
        public CreateAccountAction(CreateAccountForm form) : base(form) { }

        /// <summary>
        /// 构建窗口初始化数据
        /// </summary>
        public CreateAccountAction() { }

        /// <summary>
        /// 创建窗口初始化数据
        /// </summary>
        /// <returns>窗口初始化数据对象</returns>
        protected override CreateAccountForm CreateForm()
        {
            // The form layout is loaded from the gaml resource rather than built in code.
            return GamlReader.LoadForm<CreateAccountForm>("CreateAccount.gaml");
        }
    }
    
}
