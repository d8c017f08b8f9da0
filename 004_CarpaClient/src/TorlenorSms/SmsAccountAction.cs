/*
 * A settings page for an SMS account. Initialize fills the user code and app key inputs from
 * SysData, and fills the sent and remaining labels from ServerContext yfscount and leftcount. Each
 * of the three buttons requires a non-blank trimmed app key, sends the form's saved data to a
 * service call and handles the reply in a callback. Test reports a status, save reports success or
 * clears the labels, and refresh rewrites the labels from the returned counts.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.TorlenorSms;
using CarpaServer.TorlenorSms.Proxy;
using Galbenia.Windows.Controls;


namespace CarpaClient.TorlenorSms
{
    public class SmsAccountAction : Galbenia.Windows.Controls.PageAction<SmsAccountForm, SmsAccountServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Form.SMSUserName.Text = SysData.hyyunsms_usercode;
            base.Form.SMSAppKey.Text = SysData.hyyunsms_appkey;

            
            
        
            base.Form.lblUserName.Text = SysData.hyyunsms_usercode;
            // ToString here needs both ServerContext keys to be present with non-null values.
            base.Form.lblSends.Text = base.ServerContext["yfscount"].ToString();
            base.Form.lblBalance.Text = base.ServerContext["leftcount"].ToString();
        }

        internal void btnTest(object sender, EventArgs e)
        {
            UIUtils.CheckError(string.IsNullOrEmpty(base.Form.SMSAppKey.Text.Trim()),
                                    "【系统提示】\n\nappKey不能为空！");
            Carpa.Collections.IHashObject SMSAccountData = base.Form.SaveData(false, true);


            base.Service.doCheckAccount(SMSAccountData, (string r) =>
            {
                // Only the exact string "1" counts as success. Any other reply, including null or
                // empty, is appended to the failure text.
                if (!string.IsNullOrEmpty(r) && r == "1")
                {
                    Galbenia.Windows.Common.MessageBox.Show("【系统提示】\n\n账号检测成功，状态正常！");
                }
                else
                {
                    Galbenia.Windows.Common.MessageBox.Show(string.Format("【系统提示】\n\n账号检测失败！{0}", r));
                }
            });
        }
        internal void btnSave(object sender, EventArgs e)
        {
            UIUtils.CheckError(string.IsNullOrEmpty(base.Form.SMSAppKey.Text.Trim()),
                                    "【系统提示】\n\nappKey不能为空！");
            Carpa.Collections.IHashObject SMSAccountData = base.Form.SaveData(false, true);


            base.Service.save(SMSAccountData, (string r) =>
            {
                // Save treats a null or empty reply as success; any other string is a failure.
                if (string.IsNullOrEmpty(r))
                {
                    Galbenia.Windows.Common.MessageBox.Show("【系统提示】\n\n保存信息成功！");
                }
                else
                {
                    // On failure, the account labels are cleared in the callback passed with the
                    // message, so old counts do not stay on screen.
                    Galbenia.Windows.Common.MessageBox.Show("【系统提示】\n\n保存信息失败！", () =>
                    {
                        base.Form.lblUserName.Text = "";
                        base.Form.lblSends.Text = "";
                        base.Form.lblBalance.Text = "";

                    });
                }
            });
        }
        internal void btnRefesh(object sender, EventArgs e)
        {
            UIUtils.CheckError(string.IsNullOrEmpty(base.Form.SMSAppKey.Text.Trim()),
                                    "【系统提示】\n\nappKey不能为空！");
            Carpa.Collections.IHashObject SMSAccountData = base.Form.SaveData(false, true);


            base.Service.doRefreshAccount(SMSAccountData, (IHashObject r) =>
            {


                Galbenia.Windows.Common.MessageBox.Show("【系统提示】\n\n刷新账号信息成功！"
                    , () =>
                    {
                        // The user-name label takes the trimmed input rather than a server value,
                        // while both counts come from r's yfscount and leftcount.
                        base.Form.lblUserName.Text = base.Form.SMSUserName.Text.Trim();
                        base.Form.lblSends.Text = r["yfscount"].ToString();
                        base.Form.lblBalance.Text = r["leftcount"].ToString();
                    });
            });
        }
     #region 构造函数
        public SmsAccountAction(SmsAccountForm form)
            : base(form)
        {

        }
        public SmsAccountAction()
        {
        }
        #endregion

        #region 代码生成内容

        protected override SmsAccountForm CreateForm()
        {
            return GamlReader.LoadForm<SmsAccountForm>("TorlenorSms/SmsAccount.gaml");
        }

        #endregion
    }
}
