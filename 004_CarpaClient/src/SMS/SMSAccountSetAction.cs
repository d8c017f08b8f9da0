/*
 * Lets the user set up an SMS account. Initialize fills the signature text from SMSAccountInfo in
 * ServerContext; the confirm handler validates the account, password and signature, saves them
 * through the service, and refreshes the user name, balance, usage and recharge address.
 * IsLinkSuccess is the shared check: it asks the service for an apikey from the form data and
 * returns "" when the account or password field is empty. Fetching signatures, adding a signature
 * and the link test all depend on that result. Errors are reported through UIUtils.CheckError, and
 * an unusable account clears the form with DoResetClick.
 */
using CarpaServer.SMS.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows;
using Galbenia.Windows.Common;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using GraspControls;
using CarpaClient;
using Carpa.Net;

namespace CarpaClient.SMS
{
    /// <summary>
    /// 短信账户设置
    /// </summary>
    public class SMSAccountSetAction : PageAction<SMSAccountSetForm, SMSAccountSetServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Without stored account info, Initialize returns before the signature and the
            // recharge button are touched.
            if (!(ServerContext["SMSAccountInfo"] is IHashObject))
                return;
            IHashObject o = new HashObject();
            o = (ServerContext["SMSAccountInfo"] as IHashObject).Clone(true);

            Form.Signature.Text = o.GetValue<string>("sign", "");
            // Recharge is enabled only when the recharge value is not null; an empty string still
            // counts as present here.
            Form.btnRecharge.IsEnabled = (Form.ReChargeStr.Value == null ? false : true);
        }

        /// <summary>
        /// 设置点击
        /// </summary>
        internal void DoConfirmClick(object sender, EventArgs e)
        {

            // Each required field is checked in turn with CheckError before anything is saved.
            if (string.IsNullOrEmpty( Form.Account.Text))
            {
                UIUtils.CheckError(true, "账号名称不能为空！");
            }
            if (string.IsNullOrEmpty( Form.Password.Text))
            {
                UIUtils.CheckError(true, "账号密码不能为空！");
            }
            if (string.IsNullOrEmpty(Form.Signature.Text))
            {
                UIUtils.CheckError(true, "默认签名不能为空！");
            }

            IHashObject formData = Form.SaveData();
            // The signature is written into the saved data separately, under the sign key that
            // Initialize reads back.
            formData["sign"] = Form.Signature.Text;

            // The service replies with a code: -1 means the account is unusable and the form is
            // reset, -2 means no signature is available, and any other value counts as success.
            Service.SaveSMSAccountInfo(formData, new WebServiceSucceedEventHandler<int>(ret =>
            {
                if (ret == -1)
                {
                    DoResetClick(sender, e);
                    UIUtils.CheckError(true, "短信账号不可用！");
                }
                else if (ret == -2)
                {
                    UIUtils.CheckError(true, "没有可用短信签名，请新增！");
                }
                else
                {
                    GraspMessageBox.Show("设置成功！");
                    // After a successful save the account details are fetched again and copied
                    // into the form, and recharge is enabled unconditionally.
                    IHashObject retData = Service.GetSMSUserInfo();
                    //更新其余属性
                    Form.UserName.Text = retData.GetValue<string>("username", "");
                    Form.Balance.Text = retData.GetValue<string>("balance", "");
                    Form.UseTotal.Text = retData.GetValue<string>("usetotal", "");
                    Form.ReChargeStr.Value = retData.GetValue<string>("ixnorelPayUrl", "");
                    Form.btnRecharge.IsEnabled = true;
                }
            }));

        }

        /// <summary>
        /// 重置
        /// </summary>
        internal void DoResetClick(object sender, EventArgs e)
        {
            // Clears every account field and the signature list and disables recharge; it is used
            // after a failed save or an unusable account.
            Form.Account.Text = ""; 
            Form.Password.Text = "";
            Form.UserName.Text = "";
            Form.Balance.Text = "";
            Form.UseTotal.Text = "";
            Form.ReChargeStr.Value = "";
            Form.btnRecharge.IsEnabled = false;
            Form.Signature.DataSource = null;
        }

        /// <summary>
        /// 获取短信签名
        /// </summary>
        internal void DoGetSigntClick(object sender, EventArgs e)
        {
            // An empty apikey means the account fields were empty or the service returned none, so
            // the form is reset before the error is reported.
            string apikey = IsLinkSuccess();
            if (apikey == "")
            {
                DoResetClick(sender, e);
                UIUtils.CheckError(true, "短信账号不可用！");
            }
            IList dt = Service.GetSMSSigns(apikey);
            if (dt == null || dt.Count == 0)
            {
                UIUtils.CheckError(true, "没有可用短信签名，请新增！");
            }
            // The first signature is preselected.
            Form.Signature.DataSource = dt;
            Form.Signature.SelectedIndex = 0;
        }

        /// <summary>
        /// 新增短信签名
        /// </summary>
        internal void DoAddSignClick(object sender, EventArgs e)
        {
            string apikey = IsLinkSuccess();
            if (apikey == "")
            {
                DoResetClick(sender, e);
                UIUtils.CheckError(true, "短信账号不可用！");
            }
            // The apikey is handed to the modal add-signature page through its PageParams.
            AddNewSignAction action = new AddNewSignAction();
            action.PageParams["apikey"] = apikey;
            action.ExecuteModal();
        }

        #region 是否连接成功
        /// <summary>
        /// Returns "" without calling the service when the account or password is empty; otherwise
        /// it returns whatever apikey the service gives for the current form data.
        /// </summary>
        private string IsLinkSuccess()
        {
            if (string.IsNullOrEmpty( Form.Account.Text) || string.IsNullOrEmpty( Form.Password.Text))
                return "";

            IHashObject formData = Form.SaveData();
            string apikey = Service.GetSMSApikey(formData);
            return apikey;
        }
        #endregion

        /// <summary>
        /// 连接
        /// </summary>
        internal void DoLinkClick(object sender, EventArgs e)
        {
            // Only reports the outcome; nothing on the form changes.
            if (IsLinkSuccess() == "")
            {
                GraspMessageBox.Show("短信账号不可用，连接失败！");
            }
            else
            {
                GraspMessageBox.Show("连接成功！");
            }
        }

        /// <summary>
        /// 注册
        /// </summary>
        internal void DoRegistClick(object sender, EventArgs e)
        {
            // Opens a fixed registration page in the browser.
            BrowserUtils.Navigate(@"http://agent.dingdongcloud.com/ixnorel/ixnorelRegister", string.Empty, string.Empty);
        }

        /// <summary>
        /// 充值
        /// </summary>
        internal void btnRechargeClick(object sender, EventArgs e)
        {
            //用户充值跳转地址
            string value = Form.ReChargeStr.Value == null ? "" : Form.ReChargeStr.Value.ToString();
            // A null recharge value is treated as empty and reported before navigation.
            if (value == "")
            {
                UIUtils.CheckError(true, "短信账号不可用，不能充值！");
            }
            BrowserUtils.Navigate(value, string.Empty, string.Empty);
        }

        /// <summary>
        /// 帮助
        /// </summary>
        internal void DoHelpClick(object sender, EventArgs e)
        {
            // Opens a fixed help contact page in the browser.
            BrowserUtils.Navigate(@"http://wpa.qq.com/msgrd?v=3&uin=100000001&site=qq&menu=yes", string.Empty, string.Empty);
        }

        /// <summary>
        /// 取消
        /// </summary>
        internal void DoAltC(object sender, EventArgs e)
        {
            // Closes the form without saving.
            Form.Close();
        }
    }
}
