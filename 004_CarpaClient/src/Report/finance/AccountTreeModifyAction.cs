/*
 * Lets the user rename a report node. Initialize shows the current name and reads the mode and
 * cndid used for duplicate checks, and DoOK validates the new name against the service before
 * closing the form. The accepted name is left in the public NewName field for the caller to read
 * after Ok.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Serialization;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Report.finance.Proxy;

namespace CarpaClient.Report.finance
{
    public class AccountTreeModifyAction : PageAction<AccountTreeModifyForm, AccountTreeModifyServiceProxy>
    {
        public string NewName = string.Empty;
        private string mode = string.Empty;
        private string cndid = string.Empty;

        public AccountTreeModifyAction(AccountTreeModifyForm form)
            : base(form)
        {
        }

        public AccountTreeModifyAction()
        {
        }

        protected override AccountTreeModifyForm CreateForm()
        {
            return GamlReader.LoadForm<AccountTreeModifyForm>("Report/finance/AccountTreeModify.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // NodeName is passed through AppUtilsClient.CopyLeft with a length of 15 before it is
            // displayed.
            Form.OldName.Text = AppUtilsClient.CopyLeft(PageParams.GetValue<string>("NodeName", string.Empty), 15);
            mode=PageParams.GetValue<string>("Mode", string.Empty);
            cndid = PageParams.GetValue<string>("cndid", string.Empty);
        }

        /// <summary>
        /// NewName is assigned before any check, and each failed check alerts, refocuses the
        /// new-name field and returns without DoOk, so NewName can still hold a rejected value
        /// afterwards.
        /// </summary>
        internal void DoOK(object sender, EventArgs e)
        {
            NewName = Form.NewName.Text;
            if (string.IsNullOrEmpty(NewName))
            {
                UIUtils.CheckAlert(true, "账表名称为空，修改失败！");
                Form.NewName.Focus(true);
                return ;
            }
            // The system default report name is reserved and cannot be chosen.
            if (NewName == "我的账表")
            {
                UIUtils.CheckAlert(true, "不能保存系统默认的账表名称，请重新选择！");
                Form.NewName.Focus(true);
                return;
            }
            if (Service.ExsitName(mode,NewName,cndid))
            {

                UIUtils.CheckAlert(true, "账表名称相同，请重新修改账表名称！");
                Form.NewName.Focus(true);
                return;
            }
            // Names over 150 characters are cut to their first 150, and the shortened form is
            // checked for duplicates again. For a 160-character name, DoOk runs with the
            // 150-character prefix as NewName only if that prefix is not already taken.
            if (NewName.Length >150)//账表名称超长
            { 
                string str=NewName.Substring(0, 150);
                bool flag = Service.ExsitName(mode, str, cndid);
                if (flag == false)
                {
 
                    UIUtils.CheckAlert(true, "账表名称超长，将会自动截取150字符！");
                    NewName = NewName.Substring(0, 150);
                    Form.NewName.Focus(true);
                }
                else
                {
                    UIUtils.CheckAlert(true, "自动截取150字符后，账表名称相同！");
                    Form.NewName.Focus(true);
                    return;
                }
                
            }
           
             Form.DoOk();
             
        }
    }
}
