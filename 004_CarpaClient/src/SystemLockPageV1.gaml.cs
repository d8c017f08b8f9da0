/*
 * Runs the screen-lock page. While it is open it hides its close button, flags the host page's
 * menu as locked, and lets the user choose an automatic lock interval. Unlocking sends the typed
 * password to the server, and a null reply means success. On success the page closes, the menu is
 * unlocked, polling for offline instant messages resumes or starts, and open windows are closed if
 * the custom configuration was changed by an administrator. Code -18 forces a logout and reloads
 * the browser page; other codes show the server's message, and -14 also opens a security-key
 * driver download dialog. The attributed private methods hold the same steps as separate handlers.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.DoubleCheck;
using CarpaClient.Plug;
using CarpaClient.Start;
using SelneFen.Start;
using CarpaClient.Utils;
using CarpaServer.Proxy;
using CarpaServer.IMServer.Proxy;
using CarpaClient.IM;
using System.Windows;
using System.Windows.Browser;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient
{
    public class SystemLockPageV1Action : PageAction<SystemLockPageV1Form, SystemLockPageV1ServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // Without a close button the page cannot be dismissed directly; the code closes it
            // only after a successful unlock.
            Form.ShowCloseButton = false;
            TopMenuLock("true");

            //绑定屏幕锁定时间
            BindLockScreenTime();
        }

        private void BindLockScreenTime()
        {
            // The options are 0, 1, 5 and 10 minutes, with 0 labelled "not set". The initial
            // selection comes from UserInfo.LockScreenTime.
            IHashObjectList data = new HashObjectList();
            data.Add(new string[] { "time", "timename" }, new object[] { 0, "不设置" });
            data.Add(new string[] { "time", "timename" }, new object[] { 1, "1分钟" });
            data.Add(new string[] { "time", "timename" }, new object[] { 5, "5分钟" });
            data.Add(new string[] { "time", "timename" }, new object[] { 10, "10分钟" });
            Form.LockScreenTime.DataSource = data;
            Form.LockScreenTime.Value = UserInfo.LockScreenTime;
        }

        /// <summary>
        /// Compares the stored string with the text of the selected value: "5" against 5 gives "5",
        /// so nothing is sent. UserInfo is updated only when the server reports success.
        /// </summary>
        internal void DoSetLockScreenTime(object sender, EventArgs e)
        {
            //与当前屏幕锁定时间不一致时才进行处理
            if (UserInfo.LockScreenTime != Form.LockScreenTime.Value.ToString())
                Service.UpdateLockScreenTime(Form.LockScreenTime.Value, delegate(bool result)
                {
                    if (result)
                    {
                        MessageBox.Show("设置成功！");
                        UserInfo.LockScreenTime = Form.LockScreenTime.Value.ToString();
                    }
                    else
                        MessageBox.Show("设置失败！");
                });
        }

        /// <summary>
        /// Builds script such as "..._lockFlag=true" and sets it on both the parent document's
        /// "menu" element and the "menu" frame. Any script error, for example when there is no
        /// parent page, is swallowed so that locking goes on without the menu flag.
        /// </summary>
        private void TopMenuLock(string trueOrFalse)
        {
            try
            {
                if (HtmlPage.Window.Eval("window.parent.document.getElementById('menu')") != null)
                {
                    HtmlPage.Window.Eval("window.parent.document.getElementById('menu')._lockFlag=" + trueOrFalse.ToLower());
                    HtmlPage.Window.Eval("window.parent.frames['menu']._lockFlag=" + trueOrFalse.ToLower());
                }
            }
            catch { }
        }

        public void DoUnLockClick(object sender, EventArgs e)
        {
            // A null SaveData stops the unlock. It is read a second time below to get "pwd", with
            // "" as the default.
            if (Form.SaveData() == null) return;

            ((WebServiceProxy)Service).ShowWaiting(Form, "加载中....");  

            // The login reply comes back asynchronously; a null result is the success case and any
            // other result carries a "code".
            Service.UserLogin(Form.SaveData().GetValue<string>("pwd", ""), delegate(IHashObject result)
              {
                  if (result == null)
                  {
                      Form.Close();
                      TopMenuLock("false");

                      //建立或重新开启IMNoSocket信息提示,由于离开状态下IM线程是开启状态,所以传数据直接发起
                      #region IMNoSocket 离开状态解锁返回
                      if (MainAction.iMNoSockUtils != null)
                      {
                          // With no user id this return also skips the custom-configuration check
                          // further down.
                          if (string.IsNullOrEmpty(UserInfo.UserID))
                          {
                              return;
                          }
                          // An existing timer means polling ran before the lock. It is restarted,
                          // and messages since then are fetched in creation order and passed to
                          // the existing message window.
                          if (MainAction.iMNoSockUtils.Timer != null)
                          {
                              MainAction.iMNoSockUtils.Timer.Start();

                              MainAction.iMNoSockUtils.Service.GetMSQMessageList(string.Empty
                                  , UserInfo.UserID, "0", string.Empty, "ORDER BY CreateDate ASC"
                                  , ServerContext["connectionString"].ToString()
                                 , delegate(IHashObject results)
                                 {
                                     MainAction.imMainNoSocket.ProcessMessages(results.GetValue<System.Collections.IList>("OfflineMessage"));
                                 });
                          }
                          else
                          {
                              // With no timer, a new poller is built and its static connection
                              // string cleared. Once the first batch arrives, a message window is
                              // created, the poller takes this service's request id, and the timer
                              // starts with the server's PollingTime value.
                              MainAction.iMNoSockUtils = new IMNoSockUtils();
                              IMNoSockUtils.ConnectionString = string.Empty;


                                MainAction.iMNoSockUtils.Service.GetMSQMessageList(string.Empty
                                    , UserInfo.UserID, "0", string.Empty, "ORDER BY CreateDate ASC"
                                    , ServerContext["connectionString"].ToString()
                                    , delegate(IHashObject results)
                                      {
                                          AlsaLix_Main_NoSocket imMainNoSocket = new AlsaLix_Main_NoSocket(results.GetValue<System.Collections.IList>("OfflineMessage"));
                                          // Places the window at the bottom right: with a host
                                          // width of 1000 and a window width of 300, the
                                          // horizontal offset is 697.
                                          imMainNoSocket.HorizontalOffset = Application.Current.Host.Content.ActualWidth - imMainNoSocket.Width - 3;
                                          imMainNoSocket.VerticalOffset = Application.Current.Host.Content.ActualHeight - imMainNoSocket.Height - 12;
                                          MainAction.imMainNoSocket = imMainNoSocket;

                                          ((WebServiceProxy)MainAction.iMNoSockUtils.Service).RequestId = ((WebServiceProxy)Service).RequestId;
                                          MainAction.iMNoSockUtils.TimerStart(int.Parse(ServerContext["PollingTime"].ToString()));
                                          MainAction.IsLogin = true;
                                      });
                          }
                      }

                      #endregion
                       // This check runs right after the message request is sent, without waiting
                       // for its reply. If it returns true, a dialog closes every MDI window
                       // except the two kinds of start page.
                       bool customConfig = Service.GetCustomConfigUser();
                       if (customConfig)
                       {
                           MessageBox.Show("单据或者基本信息的自定义配置已被管理员修改，将关闭所有已打开的窗口！", () =>
                           {
                               //关闭当前打开的所有窗口
                               foreach (Form sonForm in PageManager.MDIForms)
                               {
                                   if (!(sonForm.Action is A8StartAction) && !(sonForm.Action is V3StartAction))
                                   {
                                       sonForm.Close(true);
                                   }
                               }
                           });
                       }
                  }
                  else if (result.GetValue<int>("code") == -18)
                  {
                      Service.Logout(delegate()
                      {
                          MessageBox.Show("由于当前超过了您对本系统的使用时间,系统会强制退出!", delegate()
                          {
                              TopMenuLock("false");
                              CurrChildClass.DetachPageBeforeUnload();  //最后一次升级录屏,在关闭登录界面时,退出系统
                              HtmlPage.Window.Eval(string.Format("window.parent.top.location.href = 'Default.gspx?paramTo=changeuser&__MAC={0}'", AppUtilsClient.ClientMAC)); //销毁当前页面,重建appsession
                          });
                      });
                  }
                  else
                      MessageBox.Show(result.GetValue<string>("message"),delegate(){
                          // The message is always shown first; only code -14 then opens the
                          // security-key driver download dialog.
                          if (result.GetValue<int>("code") == -14)
                          {
                              PageAction addAction = ObjectFactory.Create<PageAction>(typeof(SecurityKeyDriverDownloadAction));
                              addAction.ExecuteModal();
                          }
                      });
              });

            // Runs right after the login request is sent, before any reply arrives.
            if (UserInfo.IsLocking)
                UserInfo.IsLocking = false;
        }

        /// <summary>
        /// Returns the warning text when the password is empty, is a run of consecutive characters,
        /// uses at most two distinct characters, or is shorter than 6; otherwise it returns "". For
        /// example, "a1b2c3" fails all four tests and gives "".
        /// </summary>
        private string PasswordAlert(string pwd)
        {
            bool flag = true;
            bool flag1 = true;
            bool flag2 = true;
            bool flag3 = true;
            string str = string.Empty;
            string str1 = string.Empty;
            string str2 = string.Empty;
            string message = "提醒，您的密码有下列情况之一：\n\n1、密码为空；\n2、密码为连续字符；\n3、密码总共只用了不超过2个符号；\n4、密码位数不到6位；\n\n为了密码安全，请修改您的密码。";
            flag3 = pwd.Length == 0;

            // With length 0 or 1, flag, flag1 and flag2 are still true, so the warning is always
            // returned.
            if (pwd.Length <= 1)
            {
                return (flag3 || flag || flag1 || flag2 ? message : string.Empty);
            }

            // flag stays true only if every neighbouring pair differs by exactly one character
            // code, up or down, so "abc", "cba" and "1212" all count as consecutive.
            for (int i = 0; i < pwd.Length - 1; i++)
            {
                if (pwd[i] + 1 != pwd[i + 1] && pwd[i] - 1 != pwd[i + 1])
                {
                    flag = false;
                    break;
                }
            }

            // str1 holds the first character and str2 the first character that differs from it. A
            // third distinct character clears flag1, so "aabba" keeps it true and "abc" clears it
            // at the 'c'.
            for (int j = 0; j < pwd.Length; j++)
            {
                str = pwd.Substring(j, 1);

                if (string.IsNullOrEmpty(str1))
                {
                    str1 = str;
                }

                if (!(string.IsNullOrEmpty(str1) || !string.IsNullOrEmpty(str2) || !(str1 != str)))
                {
                    str2 = str;
                }

                if (!(str == str1 || str == str2 || str1 == string.Empty || str2 == string.Empty))
                {
                    flag1 = false;
                    break;
                }
            }

            flag2 = pwd.Length < 6;
            return (flag3 || flag || flag1 || flag2 ? message : string.Empty);
        }

        public SystemLockPageV1Action(SystemLockPageV1Form form)
            : base(form)
        {
        }

        public SystemLockPageV1Action()
        {
        }

        protected override SystemLockPageV1Form CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SystemLockPageV1Form>("SystemLockPageV1.gaml");
        }

        /// <summary>
        /// Handles the lock-interval update result in the same way as the callback inside
        /// DoSetLockScreenTime.
        /// </summary>
        [CarpaClient.Plug.PageActionPart(SysFileName = "SystemLockPageV1/SetLockScreenTime,OnLockScreenTimeUpdated", ModifyDateTime = "2012-03-12 12:12:22")]
        private void OnLockScreenTimeUpdated(bool result)
        {
            if (result)
            {
                MessageBox.Show("设置成功！");
                UserInfo.LockScreenTime = Form.LockScreenTime.Value.ToString();
            }
            else
                MessageBox.Show("设置失败！");
        }

        /// <summary>
        /// Contains the same three outcomes as the login callback in DoUnLockClick: null for
        /// success, -18 for forced exit, and anything else for a message, with -14 adding the
        /// driver download dialog.
        /// </summary>
        [CarpaClient.Plug.PageActionPart(SysFileName = "SystemLockPageV1/UnLock,OnUserLogin", ModifyDateTime = "2014-10-29 11:44:15, 2015-02-05 17:08:15")]
        private void OnUserLogin(IHashObject result)
        {
            if (result == null)
            {
                Form.Close();
                TopMenuLock("false");
                if (MainAction.iMNoSockUtils != null)
                {
                    if (string.IsNullOrEmpty(UserInfo.UserID))
                    {
                        return;
                    }
                    if (MainAction.iMNoSockUtils.Timer != null)
                    {
                        MainAction.iMNoSockUtils.Timer.Start();

                        MainAction.iMNoSockUtils.Service.GetMSQMessageList(string.Empty
                            , UserInfo.UserID, "0", string.Empty, "ORDER BY CreateDate ASC"
                            , ServerContext["connectionString"].ToString()
                           , delegate(IHashObject results)
                           {
                               MainAction.imMainNoSocket.ProcessMessages(results.GetValue<System.Collections.IList>("OfflineMessage"));
                           });
                    }
                    else
                    {
                        MainAction.iMNoSockUtils = new IMNoSockUtils();
                        IMNoSockUtils.ConnectionString = string.Empty;


                        MainAction.iMNoSockUtils.Service.GetMSQMessageList(string.Empty
                            , UserInfo.UserID, "0", string.Empty, "ORDER BY CreateDate ASC"
                            , ServerContext["connectionString"].ToString()
                            , delegate(IHashObject results)
                            {
                                AlsaLix_Main_NoSocket imMainNoSocket = new AlsaLix_Main_NoSocket(results.GetValue<System.Collections.IList>("OfflineMessage"));
                                imMainNoSocket.HorizontalOffset = Application.Current.Host.Content.ActualWidth - imMainNoSocket.Width - 3;
                                imMainNoSocket.VerticalOffset = Application.Current.Host.Content.ActualHeight - imMainNoSocket.Height - 12;
                                MainAction.imMainNoSocket = imMainNoSocket;

                                ((WebServiceProxy)MainAction.iMNoSockUtils.Service).RequestId = ((WebServiceProxy)Service).RequestId;
                                MainAction.iMNoSockUtils.TimerStart(int.Parse(ServerContext["PollingTime"].ToString()));
                                MainAction.IsLogin = true;
                            });
                    }
                }
                bool customConfig = Service.GetCustomConfigUser();
                if (customConfig)
                {
                    MessageBox.Show("单据或者基本信息的自定义配置已被管理员修改，将关闭所有已打开的窗口！", () =>
                    {
                        //关闭当前打开的所有窗口
                        foreach (Form sonForm in PageManager.MDIForms)
                        {
                            if (!(sonForm.Action is A8StartAction) && !(sonForm.Action is V3StartAction))
                            {
                                sonForm.Close(true);
                            }
                        }
                    });
                }
            }
            else if (result.GetValue<int>("code") == -18)
            {
                Service.Logout(delegate()
                {
                    MessageBox.Show("由于当前超过了您对本系统的使用时间,系统会强制退出!", delegate()
                    {
                        TopMenuLock("false");
                        CurrChildClass.DetachPageBeforeUnload();  //最后一次升级录屏,在关闭登录界面时,退出系统
                        HtmlPage.Window.Eval(string.Format("window.parent.top.location.href = 'Default.gspx?paramTo=changeuser&__MAC={0}'", AppUtilsClient.ClientMAC)); //销毁当前页面,重建appsession
                    });
                });
            }
            else
                MessageBox.Show(result.GetValue<string>("message"), delegate()
                {
                    if (result.GetValue<int>("code") == -14)
                    {
                        PageAction addAction = ObjectFactory.Create<PageAction>(typeof(SecurityKeyDriverDownloadAction));
                        addAction.ExecuteModal();
                    }
                });
        }

        /// <summary>
        /// Expects MainAction.imMainNoSocket to be already set, as in the restarted-timer path.
        /// </summary>
        [CarpaClient.Plug.PageActionPart(SysFileName = "SystemLockPageV1/UnLock,OnOfflineMessagesReceived", ModifyDateTime = "2014-10-29 11:44:15")]
        private static void OnOfflineMessagesReceived(IHashObject results)
        {
            MainAction.imMainNoSocket.ProcessMessages(results.GetValue<System.Collections.IList>("OfflineMessage"));
        }

        /// <summary>
        /// Creates the offline message window at the bottom right, then links the poller to this
        /// page's request id and starts its timer with the server's PollingTime.
        /// </summary>
        [CarpaClient.Plug.PageActionPart(SysFileName = "SystemLockPageV1/UnLock,OnOfflineMessagesLoaded", ModifyDateTime = "2014-10-29 11:44:15")]
        private void OnOfflineMessagesLoaded(IHashObject results)
        {
            AlsaLix_Main_NoSocket imMainNoSocket = new AlsaLix_Main_NoSocket(results.GetValue<System.Collections.IList>("OfflineMessage"));
            imMainNoSocket.HorizontalOffset = Application.Current.Host.Content.ActualWidth - imMainNoSocket.Width - 3;
            imMainNoSocket.VerticalOffset = Application.Current.Host.Content.ActualHeight - imMainNoSocket.Height - 12;
            MainAction.imMainNoSocket = imMainNoSocket;

            ((WebServiceProxy)MainAction.iMNoSockUtils.Service).RequestId = ((WebServiceProxy)Service).RequestId;
            MainAction.iMNoSockUtils.TimerStart(int.Parse(ServerContext["PollingTime"].ToString()));
            MainAction.IsLogin = true;
        }

        /// <summary>
        /// Closes every MDI window whose action is neither of the two start actions.
        /// </summary>
        [CarpaClient.Plug.PageActionPart(SysFileName = "SystemLockPageV1/UnLock,CloseOpenForms", ModifyDateTime = "2014-12-31 13:00:30")]
        private static void CloseOpenForms()
        {
            //关闭当前打开的所有窗口
            foreach (Form sonForm in PageManager.MDIForms)
            {
                if (!(sonForm.Action is A8StartAction) && !(sonForm.Action is V3StartAction))
                {
                    sonForm.Close(true);
                }
            }
        }

        /// <summary>
        /// Unlike the -18 branch of the login reply, this handler does not call Logout before it
        /// shows the message and navigates away.
        /// </summary>
        [CarpaClient.Plug.PageActionPart(SysFileName = "SystemLockPageV1/UnLock,ShowForceExitMessage", ModifyDateTime = "2013-12-25 14:24:1, 2015-02-05 17:08:15")]
        private void ShowForceExitMessage()
        {
            MessageBox.Show("由于当前超过了您对本系统的使用时间,系统会强制退出!", delegate()
            {
                TopMenuLock("false");
                CurrChildClass.DetachPageBeforeUnload();  //最后一次升级录屏,在关闭登录界面时,退出系统
                HtmlPage.Window.Eval(string.Format("window.parent.top.location.href = 'Default.gspx?paramTo=changeuser&__MAC={0}'", AppUtilsClient.ClientMAC)); //销毁当前页面,重建appsession
            });
        }
    }
}
