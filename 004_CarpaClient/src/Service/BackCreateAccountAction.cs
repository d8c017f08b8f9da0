/*
 * Runs the page that reverses account opening for one branch, or for every branch under the code
 * "00000". Initialize shows or hides the type checkboxes from two system flags. doFormLoaded and
 * doChanged fill the branch selector with either the "00000" all-branches entry or the user's own
 * branch. doCreate validates the input, then chains confirm dialogs that lead to DoBackIni, either
 * directly or through BackupData. DoBackIni reads the form again, sends the branch and the two
 * checkbox flags to BackCreate, and shows the server's status.
 */
using SelneFen.Service;
namespace CarpaClient.Service
{ 
	using System;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Gaml;
	using CarpaServer.Service.Proxy;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using System.Collections;
    using System.Collections.Generic;

	public class BackCreateAccountAction:PageAction<BackCreateAccountForm,BackCreateAccountServiceProxy>
	{ 
	  public override void Initialize()
        {
            base.Initialize();
            // The whole acPanel is shown only when isuseacsystem is on.
            base.Form.acPanel.IsVisible = SysData.isuseacsystem;
            // If either flag is off, the account and business checkboxes and CreateType are
            // hidden. doCreate skips its type check under the same condition.
            if (!SysData.isuseacsystem || !SysData.StypeIndependentOpen)
            {
                base.Form.CKaccount.IsVisible = false;
                base.Form.CKbusiness.IsVisible = false;
                base.Form.CreateType.IsVisible = false;
            }
        }

        public void doFormLoaded(object sender, EventArgs e)
        {
            // The "00000" code goes with the all-branches label. Both the control and the
            // DataController are set, so SaveData later returns the same code the selector shows.
            if (base.Form.MSTypeId.Value.ToString() == "00000" && SysData.IfSType)
            {
                base.Form.stypeFullName.DisplayField = "全部分支机构";
                base.Form.DataController.SetValue(base.Form.stypeFullName.DataField, "00000");
                base.Form.DataController.SetValue(base.Form.stypeFullName.DisplayField, "全部分支机构");
                base.Form.stypeFullName.Value = "00000";
                base.Form.iniLabel.Text = "";
            }
            else
            {
                // In every other case the selector defaults to the user's own branch, USTypeId and
                // USFullName.
                base.Form.stypeFullName.DisplayField = base.Form.USFullName.Value.ToString();
                base.Form.stypeFullName.Value = base.Form.USTypeId.Value;
                base.Form.DataController.SetValue(base.Form.stypeFullName.DataField, base.Form.USTypeId.Value);
                base.Form.DataController.SetValue(base.Form.stypeFullName.DisplayField, base.Form.USFullName.Value);
            }
            // For produceName "A8" with no branch value, the initial-info label is cleared.
            if (AppUtilsClient.produceName == "A8" && string.IsNullOrEmpty(base.Form.stypeFullName.Value.ToString()))
            {
                base.Form.iniLabel.Text = "";
            }
        }
        public void doChanged(object sender, EventArgs e)
        {
            // The selector is refilled only when its text has been cleared. Unlike doFormLoaded,
            // the own-branch branch here does not set stypeFullName.Value, and it puts SysIniDate
            // into iniLabel.
            if (base.Form.stypeFullName.Text.Trim() == "")
            {
                if (base.Form.MSTypeId.Value.ToString() == "00000") //当前人员科目归集机构编码为00000时
                {
                    base.Form.stypeFullName.DisplayField = "全部分支机构";
                    base.Form.DataController.SetValue(base.Form.stypeFullName.DataField, "00000");
                    base.Form.DataController.SetValue(base.Form.stypeFullName.DisplayField, "全部分支机构");
                    base.Form.stypeFullName.Value = "00000";
                    base.Form.iniLabel.Text = "";
                }
                else
                {
                    base.Form.stypeFullName.DisplayField = base.Form.USFullName.Value.ToString();
                    base.Form.DataController.SetValue(base.Form.stypeFullName.DataField, base.Form.USTypeId.Value);
                    base.Form.DataController.SetValue(base.Form.stypeFullName.DisplayField, base.Form.USFullName.Value);
                    base.Form.iniLabel.Text = base.Form.SysIniDate.Value.ToString();
                }
            }
            // This runs on every change. The account checkbox is enabled only when IsSelfVerify
            // returns true for the current branch value.
            base.Form.CKaccount.IsEnabled = new CreateAccountServiceProxy().IsSelfVerify(base.Form.stypeFullName.Value.ToString());
        }
        /// <summary>
        /// 点生成按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCreate(object sender, EventArgs e)
        {
            if (SysData.isuseacsystem && SysData.StypeIndependentOpen)
            {
                // At least one of the two reverse types must be ticked.
                UIUtils.CheckError(!base.Form.CKbusiness.IsChecked && !base.Form.CKaccount.IsChecked, "请选择反开账类型！");
            }
            IHashObject obj2 = base.Form.SaveData();
            // str starts as "00000". When the selector is empty, the check fails only if the
            // selector is visible, so a hidden, empty selector goes on with "00000".
            string str = "00000";
            if (!string.IsNullOrEmpty(base.Form.stypeFullName.Value.ToString()))
            {
                str = obj2["stypeid"].ToString();
            }
            else
            {
                UIUtils.CheckError(base.Form.stypeFullName.IsVisible, "分支机构为空不能反开账");
            }
            obj2["stypeid"] = str;
            // An account reverse is refused while RelationSys reports that the branch is linked.
            UIUtils.CheckError(base.Form.CKaccount.IsChecked && base.Service.RelationSys(obj2.GetValue<string>("stypeid", string.Empty)), "请先取消出纳系统与总账系统的联用");
            UIUtils.CheckError(base.Service.ExistsAuditCommissionBill(str), "存在已过账的提成单,不能反开账,请先对提成单反过账,然后再反开账");

            // After this first confirm comes a backup prompt. Yes backs up first, or, when
            // IsWebHostSepre is true, asks one more confirm without backing up. No goes straight
            // to DoBackIni.
            MessageBoxConfirm.ConfirmOk("1.反开账后，各种期初数据将允许再修改\t\t\n\n2.反开账后，操作员不能录入正式单据\t\n\n3.正式反开账前,请确认是否有已过账单据\n\n[ 确认 ] 则正式反开账\n\n[ 取消 ] 则放弃反开账", delegate()
            {
                MessageBox.Confirm("为了保证数据安全，建议您备份产品数据库。点击“确定”将进行备份处理，执行时间稍长。", delegate(bool result)
                {
                    if (result)
                    {
                        if (!base.Service.IsWebHostSepre())
                        {
                            this.BackupData();
                        }
                        else
                        {
                            string strmsg = "您的Web服务器和数据服务器是分离的，需要到运维平台中进行手动备份！确定现在正式开始反开账吗？";
                            MessageBoxConfirm.ConfirmOk(strmsg, delegate()
                            {
                                this.DoBackIni();
                            });
                        }
                    }
                    else
                    {
                        this.DoBackIni();
                    }
                });
            });
        }



        //显示该分支机构的期初数据
        public void doShowIniInfo(object sender, SelectorSelectedEventArgs e)
        {
            IHashObject saveObj = base.Form.SaveData();
            // The checkbox states are sent as 1 or 0, the same encoding BackCreate receives.
            base.Form.iniLabel.Text = base.Service.GetAccountIniInfo(saveObj["stypeid"].ToString(), base.Form.CKaccount.IsChecked ? 1 : 0, base.Form.CKbusiness.IsChecked ? 1 : 0);
        }


        //反开账初始化
        private void DoBackIni()
        {
            IHashObject obj2 = base.Form.SaveData();
            ((Carpa.Net.WebServiceProxy)base.Service).ShowWaiting(base.Form, "正在反开账");
            // Before BackCreate, "00000" is turned into an empty string, so the all-branches case
            // reaches the server as "". The earlier checks in doCreate still used "00000".
            obj2["stypeid"] = base.Form.stypeFullName.Value.ToString() == "00000" ? "" : obj2["stypeid"];
            base.Service.BackCreate(obj2["stypeid"].ToString(), base.Form.CKaccount.IsChecked ? 1 : 0, base.Form.CKbusiness.IsChecked ? 1 : 0, delegate(IList result)
            {
                // result[0] is the status code and result[1] the message. An empty message is
                // replaced with fallback text. Status 0 means done, -1 and -2 show the server's
                // message, and any other code shows a fixed failure text.
                int ls1 = (int)result[0];
                string ls2 = Convert.ToString(result[1]);
                if (ls2 == string.Empty) ls2 = "发生异常错误，错误类型1001";
                if (ls1 == 0)
                {
                    if (base.Form.CKaccount.IsChecked == true)
                    {
                        new MessageBoxDelegate().doMessageBoxDelegateOk("系统反开账已经完成！", base.Form);
                    }
                    else new MessageBoxDelegate().doMessageBoxDelegateOk("系统反开账已经完成！", base.Form);
                }
                else if (ls1 == -2 || ls1 == -1) new MessageBoxDelegate().doMessageBoxDelegateOk(ls2, base.Form);
                else new MessageBoxDelegate().doMessageBoxDelegateOk(string.Format("发生未知错误，无法开账成功！", Convert.ToString(ls2)), base.Form);
            });
        }

        //备份数据库
        private void BackupData()
        {
            ((Carpa.Net.WebServiceProxy)base.Service).ShowWaiting(base.Form, "请稍候数据库正在备份...");
            // Only a non-empty result (the backup name) shows a message and then goes on to
            // DoBackIni. An empty result shows nothing and never starts the reverse.
            base.Service.backupData(delegate(string result)
            {
                if (!string.IsNullOrEmpty(result))
                {
                    MessageBox.Show(string.Format("数据库备份成功！名称为{0}", result), delegate()
                    {
                        this.DoBackIni();
                    });
                }
            });
        }

        internal void OnCreateTypeChanged(object sender, EventArgs e)
        {
            // The arguments are placeholders, because doShowIniInfo reads only the form.
            doShowIniInfo(new object(), null);
        }

        

        #region AutoCreated
        public BackCreateAccountAction(BackCreateAccountForm form)
            : base(form)
        {
        }

        public BackCreateAccountAction()
        {
        }

        protected override BackCreateAccountForm CreateForm()
        {
            // The page layout comes from the gaml file at this path.
            return GamlReader.LoadForm<BackCreateAccountForm>("Service/BackCreateAccount.gaml");
        }

        #endregion
    }
}
