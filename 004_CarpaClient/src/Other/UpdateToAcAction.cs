/*
 * Upgrades the system to the general ledger edition after a confirm dialog, and can also start a
 * database backup on the server beforehand. DoOk checks its preconditions through the service and
 * the system flags. OnConfirmClosed then adjusts decimals, sets the edition flags, rebuilds the
 * menu and logs the upgrade. Once the final message is closed, it logs the user out and reloads
 * the top window.
 */
using System;
using System.Windows.Browser;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Other.Proxy;
using CarpaServer.Proxy;

namespace CarpaClient.Other
{
    public class UpdateToAcAction : PageAction<UpdateToAcForm, UpdateToAcServiceProxy>
    {
        /// <summary>
        /// Static delegate, so closing the completion message logs out no matter which instance
        /// showed it.
        /// </summary>
        static MessageBoxShowClosedHandler LoginOut = delegate { ResetMAC_Login(); };

        public UpdateToAcAction(UpdateToAcForm form)
            : base(form)
        {
        }

        public UpdateToAcAction()
        {
        }

        protected override UpdateToAcForm CreateForm()
        {
            return GamlReader.LoadForm<UpdateToAcForm>("Other/UpdateToAc.gaml");
        }

        #region 窗体过程
        
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void DoClose(object sender, EventArgs e)
        {
            Form.Close();
        }       
        
        internal void DoOk(object sender, EventArgs e)
        {
            CheckUpdate();
            // A system that is already upgraded is refused before the confirm dialog opens.
            UIUtils.CheckError(SysData.FINANCE, "系统已经是总账版，不能再升级！");
            GraspMessageBox.Confirm("确认开始升级到总账版吗？", "提示", OnConfirmClosed);            
        }
        #endregion 窗体过程
        private void CheckUpdate()
        {
            UIUtils.CheckError(SysData.IniOver == 1, "对不起，必须先做年结存后(非多年账)，才能升级到总账版！");
            // A result of -1 or -2 each blocks the upgrade with its own message; any other value
            // lets it go on.
            int result = Service.ExistsLendAndBrrow();
            UIUtils.CheckError(result == -1, "业务草稿中有未过账的借欠业务单据，不能升级到总账版！");
            UIUtils.CheckError(result == -2, "期初借欠业务存在数据，不能升级到总账版！");
        }
        internal void DoBackUp(object sender, EventArgs e)
        {
            UIUtils.CheckError(Service.IsWebHostSepre(), "WEB服务器跟数据库服务器分离,不能创建备份文件！");

            // The name is DB, then the account name, then a timestamp down to milliseconds, so
            // repeated backups normally get distinct names.
            string strFileName = "DB" + UserInfo.AccountName + DateTime.Now.ToString("yyyyMMddhhmmssfff") + ".bak";
            UIUtils.CheckError(Service.IsFileExsit(strFileName), "服务器上存在同名的备份文件,\n请对原备份文件更名或删除该备份文件！");

            // The backup runs asynchronously; the callback treats 0 as success and any other value
            // as failure.
            Service.BackupDataBase(strFileName, OnService_BackupDataBaseCompleted);
        }

        void OnService_BackupDataBaseCompleted(int iResult)
        {
            if (iResult == 0)
            {
                GraspMessageBox.Show("系统备份成功!");
            }
            else
            {
                UIUtils.CheckError(true, "系统备份失败！");
            }
        }

        private void OnConfirmClosed(bool onOK)
        {            
            if (!onOK)
            {
                return;
            }

            // Decimal adjustment runs only when DitTotal is not 2; a nonzero result shows a
            // message naming the table given in tablename.
            if (DitDefInfo.DitTotal != 2)
            {
                IHashObject para = Service.CutDecimal();  //调整小数位(对不符合当前小数位数的先四舍五入)
                if (para.GetValue<int>("result", 0) != 0)
                {
                    AppUtilsClient.ShowReturnMessage(para.GetValue<int>("tablename"), "不能升级！");
                }
            }

            SysData.SetSysData("FINANCE", "1");
            if (Form.AtypeUpdateToFtype.IsChecked)
            {
                SysData.SetSysData("AcAtypeUpdateToFtype", "1");
            }            
            Service.AcIniMenu();
            BusinessComm.WriteLog(Form.Title, "升级完成", "", 0);            

            GraspMessageBox.Show("升级完成!", LoginOut);
        }
        private static void ResetMAC_Login()
        {
            MainServiceProxy proxy = new MainServiceProxy();
            proxy.Logout(delegate()
            {
                // The page is detached before the top window navigates away, and the client MAC is
                // passed in the query string for the change-user login.
                CurrChildClass.DetachPageBeforeUnload();
                HtmlPage.Window.Eval(string.Format("window.top.location.href = 'Default.gspx?paramTo=changeuser&__MAC={0}'", AppUtilsClient.ClientMAC));
            });
        }
    }
}
