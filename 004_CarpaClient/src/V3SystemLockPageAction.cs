/*
 * Shows the lock screen that covers the application until the user enters their password again,
 * and lets them choose the automatic lock delay. Initialize hides the close button, marks the
 * parent page's menu as locked and stretches the blocking grid to the host height. DoUnLockClick
 * sends the password to the server. When it is accepted, it closes the form, clears the menu lock,
 * restarts or creates the message polling held in MainAction's static fields, and closes open
 * windows if custom configuration changed. Server codes -18 and -14 lead to a forced logout and a
 * driver-download dialog instead.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using Carpa.Net;
using Galbenia.Windows.Common;
using Carpa.Silverlight;
using CarpaClient.DoubleCheck;
using System.Collections;
using CarpaClient.Start;
using SelneFen.Start;
using Galbenia.Windows.Gaml;
using System.Windows;

namespace CarpaClient
{
    public class V3SystemLockPageAction : PageAction<V3SystemLockPageForm, V3SystemLockPageServiceProxy>
    {

        /// <summary>
        /// 系统页面初始
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // With no close button, the user's way out of this page is a successful unlock or a
            // forced logout.
            this.Form.ShowCloseButton = false;
            TopMenuLock("true");
            this.Form.Textdlr.Text = UserInfo.UserName;
            BindLockScreenTime();

            // The blocking grid takes the full application host height, so it covers the content
            // behind the lock page.
            this.Form.gridBlock.Height = Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Height;
        }

        /// <summary>
        /// 绑定锁屏时间
        /// </summary>
        private void BindLockScreenTime()
        {
            // The options are stored as minutes (0, 1, 5, 10) with their display names; 0 means no
            // automatic lock.
            IHashObjectList objList = new HashObjectList();
            //不设置
            objList.Add(new string[] { "time", "timename" }, new object[] { 0, "不设置" });
            objList.Add(new string[] { "time", "timename" }, new object[] { 1, "1分钟" });
            objList.Add(new string[] { "time", "timename" }, new object[] { 5, "5分钟" });
            objList.Add(new string[] { "time", "timename" }, new object[] { 10, "10分钟" });
            this.Form.LockScreenTime.DataSource = objList;
            // The saved value from UserInfo preselects the matching option, so the list shows the
            // user's current setting.
            this.Form.LockScreenTime.Value = UserInfo.LockScreenTime;
        }

        /// <summary>
        /// 点击修改锁屏时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoSetLockScreenTime(object sender, EventArgs e)
        {
            // The server is called only when the chosen value differs from the stored string. For
            // example, if 5 is stored and 5 is picked again, nothing is sent. UserInfo is updated
            // only after the server reports success.
            if (UserInfo.LockScreenTime != Form.LockScreenTime.Value.ToString()) Service.UpdateLockScreenTime(Form.LockScreenTime.Value, delegate(bool result)
            {
                if (result)
                {
                    Galbenia.Windows.Common.MessageBox.Show("设置成功！");
                    UserInfo.LockScreenTime = Form.LockScreenTime.Value.ToString();
                }
                else Galbenia.Windows.Common.MessageBox.Show("设置失败！");
            });
        }

        /// <summary>
        /// Sets _lockFlag both on the parent document's 'menu' element and on the parent's 'menu'
        /// frame. The argument is lower-cased so that "true" or "false" become script boolean
        /// literals. Any exception from the script bridge is swallowed, so locking and unlocking
        /// carry on even when no such menu exists.
        /// </summary>
        private void TopMenuLock(string trueOrFalse)
        {
            try
            {
                if (System.Windows.Browser.HtmlPage.Window.Eval("window.parent.document.getElementById('menu')") != null)
                {
                    System.Windows.Browser.HtmlPage.Window.Eval("window.parent.document.getElementById('menu')._lockFlag=" + trueOrFalse.ToLower());
                    System.Windows.Browser.HtmlPage.Window.Eval("window.parent.frames['menu']._lockFlag=" + trueOrFalse.ToLower());
                }
            }
            catch
            {
            }
        } 

        public void DoUnLockClick(object sender, EventArgs e)
        {
            // A null result from SaveData stops the unlock before any server call; SaveData is
            // then called again to read the "pwd" field.
            if (Form.SaveData() == null) return;
            Service.ShowWaiting(Form, "加载中....");
            Service.UserLogin(Form.SaveData().GetValue<string>("pwd", ""), delegate(IHashObject result)
            {
                // A null result is treated as an accepted password: the lock form closes, the menu
                // is released and message polling resumes.
                if (result == null)
                {
                    Form.Close();
                    TopMenuLock("false");
                    if (MainAction.iMNoSockUtils != null)
                    {
                        // Returning here leaves the whole callback, so a user with no UserID also
                        // skips the custom-configuration check below.
                        if (string.IsNullOrEmpty(UserInfo.UserID)) return;

                        // An existing timer means polling was already set up, so it only restarts
                        // the timer and passes the offline messages it fetches to the existing
                        // message window.
                        if (MainAction.iMNoSockUtils.Timer != null)
                        {
                            MainAction.iMNoSockUtils.Timer.Start();
                            MainAction.iMNoSockUtils.Service.GetMSQMessageList(string.Empty, UserInfo.UserID, "0", string.Empty, "ORDER BY CreateDate ASC", ServerContext["connectionString"].ToString(), delegate(IHashObject results)
                            {
                                IList list = results.GetValue<IList>("OfflineMessage");
                                MainAction.imMainNoSocket.ProcessMessages(list);
                            });
                        }
                        else
                        {
                            // Without a timer, a new polling helper is created and its static
                            // connection string is cleared before the first fetch.
                            MainAction.iMNoSockUtils = new CarpaClient.IM.IMNoSockUtils();
                            CarpaClient.IM.IMNoSockUtils.ConnectionString = string.Empty;
                            MainAction.iMNoSockUtils.Service.GetMSQMessageList(string.Empty, UserInfo.UserID, "0", string.Empty, "ORDER BY CreateDate ASC", ServerContext["connectionString"].ToString(), delegate(IHashObject results)
                            {
                                IList list = results.GetValue<IList>("OfflineMessage");

                                CarpaClient.IM.AlsaLix_Main_NoSocket im = new CarpaClient.IM.AlsaLix_Main_NoSocket(list);
                                // The message window is placed in the bottom-right corner. For
                                // example, with a host 1280 wide and a window 250 wide, the
                                // horizontal offset is 1280 - 250 - 3 = 1027.
                                im.HorizontalOffset = Application.Current.Host.Content.ActualWidth - im.Width - 3;
                                im.VerticalOffset = Application.Current.Host.Content.ActualHeight - im.Height - 12;
                                MainAction.imMainNoSocket = im;
                                // The new helper reuses this page service's RequestId. It then
                                // starts polling at the interval in ServerContext["PollingTime"],
                                // which int.Parse requires to be a whole number.
                                MainAction.iMNoSockUtils.Service.RequestId = Service.RequestId;
                                MainAction.iMNoSockUtils.TimerStart(int.Parse(ServerContext["PollingTime"].ToString()));
                                MainAction.IsLogin = true;
                            });
                        }

                    }
                    // When the server reports changed custom configuration, every open MDI form
                    // except the two start pages is closed after the user dismisses the notice.
                    bool isChange = Service.GetCustomConfigUser();
                    if (isChange)
                    {
                        Galbenia.Windows.Common.MessageBox.Show("单据或者基本信息的自定义配置已被管理员修改，将关闭所有已打开的窗口！", () =>
                        {
                            Form[] forms = PageManager.MDIForms;
                            foreach (Form child in forms)
                            {
                                if (child.Action is A8StartAction || child.Action is V3StartAction) continue;
                                child.Close(true);
                            }
                        });
                    }
                }
                else if (result.GetValue<int>("code") == -18)
                {
                    Service.Logout(delegate
                    {
                        Galbenia.Windows.Common.MessageBox.Show("由于当前超过了您对本系统的使用时间,系统会强制退出!", () =>
                        {
                            TopMenuLock("false");
                            CurrChildClass.DetachPageBeforeUnload();
                            System.Windows.Browser.HtmlPage.Window.Eval(string.Format("window.parent.top.location.href = 'Default.gspx?paramTo=changeuser&__MAC={0}'", AppUtilsClient.ClientMAC));
                        });
                    });

                }
                else Galbenia.Windows.Common.MessageBox.Show(result.GetValue<string>("message"),() => {
                    // For any other failure the server's message is shown. Only code -14 then
                    // opens the security key driver download dialog, once the message has been
                    // dismissed.
                    if (result.GetValue<int>("code") == -14)
                    {
                        PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.DoubleCheck.SecurityKeyDriverDownloadAction));
                        action.ExecuteModal();
                    }
                });
            });
            // This reset sits outside the login callback, so IsLocking is cleared once the request
            // has been issued, whatever the server answers.
            if (UserInfo.IsLocking) UserInfo.IsLocking = false;
        }

        /// <summary>
        /// 弱口令提醒
        /// </summary>
        /// <param name="pwd"></param>
        /// <returns></returns>
        private string PasswordAlert(string pwd)
        {
            //密码是否连续
            bool isContinuous = true;
            //密码是否为空
            bool sizeSymbols = true;
            //密码是否有2个符号
            bool twoSymbols = true;
            //密码长度是否小于6
            bool pGreater6 = true;
            // The password counts as weak when any flag is still true at the end. Every flag
            // starts true, so a password of length 0 or 1 always returns the alert text.
            string tempString = string.Empty;
            string okString = string.Empty;
            string otherString = string.Empty;
            string alertStr = "提醒，您的密码有下列情况之一：\n\n1、密码为空；\n2、密码为连续字符；\n3、密码总共只用了不超过2个符号；\n4、密码位数不到6位；\n\n为了密码安全，请修改您的密码。";
            //密码是否为空
            sizeSymbols = pwd.Length == 0;
            if (pwd.Length <= 1)
            {
                if (sizeSymbols || isContinuous || twoSymbols || pGreater6)
                {
                    return alertStr;
                }
                else
                    return string.Empty;
            }
            //检查是否有连续字符
            for (int i = 0; i < pwd.Length - 1; i++)
            {
                // Each neighbouring pair must differ by exactly one character code, up or down.
                // "1234" keeps isContinuous true, while "ab12cd" clears it at the '2' to 'c' step.
                if ((pwd[i] + 1 == pwd[i + 1]) || (pwd[i] - 1 == pwd[i + 1]))
                {
                    continue;
                }
                else
                {
                    isContinuous = false;
                    break;
                }
            }
            //检查是否字符统一
            for (int i = 0; i < pwd.Length; i++)
            {
                // okString takes the first character and otherString the first different one. Any
                // third distinct character clears twoSymbols. For example, "ababab" keeps it true,
                // while "ab1" clears it at '1'.
                tempString = pwd.Substring(i, 1);
                if (string.IsNullOrEmpty(okString)) okString = tempString;
                if (!string.IsNullOrEmpty(okString) && string.IsNullOrEmpty(otherString))
                    if (okString != tempString)
                        otherString = tempString;
                if (tempString == okString || tempString == otherString || okString == string.Empty || otherString == string.Empty)
                {
                    continue;
                }
                else
                {
                    twoSymbols = false;
                    break;
                }
            }
            //检查密码长度
            pGreater6 = pwd.Length < 6;
            // "ab12cd" has six characters, is not continuous and uses more than two symbols, so
            // every flag is false and an empty string is returned.
            if (sizeSymbols || isContinuous || twoSymbols || pGreater6)
            {
                return alertStr;
            }
            return string.Empty; ;
        }

        /// <summary>
        /// 点击完善服务方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doShowWfsf(object sender, EventArgs e)
        {
            // Opens the service-plan page in a new browser window through script evaluation; the
            // lock state is not changed.
            System.Windows.Browser.HtmlPage.Window.Eval(@"window.open('http://www.vendor.example/hd/zskf/','_blank')");
        }

        public V3SystemLockPageAction(V3SystemLockPageForm form)
            : base(form)
        {
        }

        public V3SystemLockPageAction()
        {
        }

        protected override V3SystemLockPageForm CreateForm()
        {
            return GamlReader.LoadForm<V3SystemLockPageForm>("V3SystemLockPage.gaml");
        }
    }
}
