/*
 * Handles leaving the application: it confirms the exit, may back up the database, logs out, and
 * then closes the window or navigates to the user-change page. OutSystem and DoLoginOut each block
 * repeated entry with a static flag that stays set only while their confirm dialog is open. Both
 * end in Service.Logout. The exit path goes through CloseBrowse and then into CurrChildClass,
 * which also owns the page's beforeunload prompt that is detached before closing or navigating.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient;
using CarpaClient.Common;
using GraspControls;
using CarpaServer.Proxy;

namespace CarpaClient.Common
{ 
    public static class  SystemCommon
    {
        private static bool IsSystemOutIng = false;
        private static bool IsLoginOutIng = false;

        public static void OutSystem()
        {
            MainServiceProxy Service = new CarpaServer.Proxy.MainServiceProxy();
            if (IsSystemOutIng)//防止用户重复退出
            {
                return;
            }
            // The flag is set before the dialog opens and cleared once it answers, so repeated
            // clicks while the dialog is showing do nothing.
            IsSystemOutIng = true;
            GraspMessageBox.Confirm("请确认退出管家婆系统？", (result) =>
            {
                IsSystemOutIng = false;
                if (!result)
                {
                    return;
                }
                BusinessComm.SynWriteLog("登录系统", "退出", "", 0);
                DateTime lastBakupDatetime = DateTime.Parse((SysData.GetSysData("LastBakupDate")).ToString());
                int autoBakupDays = int.Parse((SysData.GetSysData("AutoBakupDays")).ToString());
                int days = new TimeSpan(DateTime.Now.Ticks - lastBakupDatetime.Ticks).Days;

                // A backup runs when the days since the last one reach AutoBakupDays and that
                // setting is not 0, or when it is -1. For example, a last backup 10 days ago with
                // a setting of 7 triggers one, while a setting of 0 never does.
                bool isBackup = (days >= autoBakupDays && autoBakupDays != 0) || (autoBakupDays == -1);
                if (isBackup)
                {
                    CarpaServer.Tray.Proxy.BackUpDataServiceProxy Service1 = new CarpaServer.Tray.Proxy.BackUpDataServiceProxy();
                    // When the server is reported as separate, the backup is skipped and the
                    // browser closes after the message is dismissed.
                    if (Service1.IsWebHostSepre())//web程序具体数据库程序分离
                    {
                        string strMessage = "Web服务器跟数据库服务器分离，不能完成备份！";
                        GraspMessageBox.Show(strMessage, () =>
                        {
                            CloseBrowse(Service);
                        });
                    }
                    else//同一台机器
                    {
                        Service1.backupData(new Carpa.Collections.HashObject(new string[] { "sPath", "databaseName" }, new object[] { "", UserInfo.DataBase }), (result1) =>
                        {
                            // Logout and closing happen only after a successful backup; a false
                            // result leaves the session and window as they are.
                            if (result1)
                            {
                                CloseBrowse(Service);
                            }
                        });
                    }
                }
                else
                {
                    CloseBrowse(Service);
                }
            });
        }
        //关闭浏览器
        public static void CloseBrowse(MainServiceProxy Service)
        {
            // Closing waits for the logout reply, then closes CarpaBrowser if it is running and
            // otherwise goes through CloseWin.
            Service.Logout(() =>
            {
                if (CarpaBrowser.IsRunning)
                    CarpaBrowser.Close();
                else
                    CurrChildClass.CloseWin();
            });
        }

        /// <summary>
        /// 用户注销
        /// </summary>
        public static void DoLoginOut()
        {
            // The open-form check comes before the repeat-entry guard and the confirm dialog.
            UIUtils.CheckError(AppUtilsClient.IsCloseAllForm(), "注销当前操作员前，请先关闭所有打开的窗口！");
            MainServiceProxy Service = new CarpaServer.Proxy.MainServiceProxy();
            if (IsLoginOutIng)//防止用户重复点击注销按钮
            {
                return;
            }
            IsLoginOutIng = true;
            GraspMessageBox.Confirm("您确认要注销当前操作员吗？", (result) =>
            {
                IsLoginOutIng = false;
                if (!result)//点击取消
                {
                    return;
                }
                BusinessComm.SynWriteLog("登录系统", "注销", "", 0);
                Service.Logout(() => {

                    // The beforeunload handler is removed first so the leave-page prompt does not
                    // appear during the navigation.
                    CurrChildClass.DetachPageBeforeUnload();
                    HtmlPage.Window.Eval(string.Format("window.top.location.href = 'Default.gspx?paramTo=changeuser&__MAC={0}'", AppUtilsClient.ClientMAC));
                });

            });
        }
    }
    public class CurrChildClass
    {
        /// <summary>
        /// Each access creates a new proxy.
        /// </summary>
        public static MainServiceProxy Service { get { return new CarpaServer.Proxy.MainServiceProxy(); } }
        //判断是否当前有窗体页面
        internal static bool HasChildForms()
        {
            // Counts by enumerating MDIForms and reports true when at least one form exists.
            int n = 0;
            foreach (var form in PageManager.MDIForms)
            {
                n++;
            }
            return n > 0;
        }

        /// <summary>
        /// The timer repeats at the given interval and is not stopped here. The handler receives
        /// the timer as sender and must stop it if it should fire only once.
        /// </summary>
        internal static void Tick(EventHandler e, double seconds)
        {
            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(seconds);
            timer.Tick += e;
            timer.Start();
        }

        internal static void DetachPageBeforeUnload()
        {
            // A new delegate over the same static method compares equal to one built the same way,
            // which is what allows the removal.
            HtmlPage.Window.DetachEvent("beforeunload", new EventHandler<HtmlEventArgs>(Page_BeforeUnload));
        }

        private static bool isClosed = false;
        private static void Page_BeforeUnload(object sender, HtmlEventArgs e)
        {
            isClosed = e.ClientY < 0 || e.AltKey || e.CtrlKey;
            object val = HtmlPage.Window.Eval("parent.__download");
            // A set parent __download value is reset to null and suppresses the prompt for this
            // one unload.
            if (val != null)
            {
                HtmlPage.Window.Eval("parent.__download = null");
                return;
            }

            val = HtmlPage.Window.Eval("parent.__forceClose");
            // Setting returnValue makes the browser ask before leaving; a set parent __forceClose
            // skips this.
            if (val == null)
                e.EventObject.SetProperty("returnValue", "离开本页将会立即退出本系统！");
        }

        internal static void CloseWin()
        {
            // Nothing is closed while IsImporting is true.
            if (XWClientUtils.IsImporting)//正在使用excel导入功能
            {
                return;
            }

            // The handler is detached first so closing the window does not raise the leave-page
            // prompt.
            DetachPageBeforeUnload();

            if (CarpaBrowser.IsRunning)
            {
                CarpaBrowser.Close();
            }

            HtmlPage.Window.Eval("window.parent.opener = null");
            HtmlPage.Window.Eval("window.parent.close()");
        }
    }
}
