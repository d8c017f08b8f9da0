using System;
using System.Collections;
using System.Windows;
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.DoubleCheck;
using CarpaClient.IM;
using CarpaClient.Plug;
using CarpaClient.Start;
using CarpaServer.Proxy;
using SelneFen.Start;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient
{
    /// <summary>
    /// Screen lock page (SystemLockPage.gaml, opened by the SystemLock menu and the tray): sets the
    /// auto-lock delay and unlocks with the password, then restarts the IM polling, or signs out
    /// when the allowed use time has run out.
    /// </summary>
    public class SystemLockPageAction : PageAction<SystemLockPageForm, SystemLockPageServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.ShowCloseButton = false;
            TopMenuLock("true");
            IHashObjectList data = new HashObjectList();
            data.Add(new string[] { "time", "timename" }, new object[] { 0, "不设置" });
            data.Add(new string[] { "time", "timename" }, new object[] { 1, "1分钟" });
            data.Add(new string[] { "time", "timename" }, new object[] { 5, "5分钟" });
            data.Add(new string[] { "time", "timename" }, new object[] { 10, "10分钟" });
            Form.LockScreenTime.DataSource = data;
            Form.LockScreenTime.Value = UserInfo.LockScreenTime;
        }

        internal void DoSetLockScreenTime(object sender, EventArgs e)
        {
            if (UserInfo.LockScreenTime == Form.LockScreenTime.Value.ToString()) return;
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
            if (Form.SaveData() == null) return;
            ((WebServiceProxy)Service).ShowWaiting(Form, "加载中....");
            Service.UserLogin(Form.SaveData().GetValue<string>("pwd", ""), delegate(IHashObject result)
            {
                if (result == null)
                {
                    Form.Close();
                    TopMenuLock("false");
                    if (MainAction.iMNoSockUtils != null)
                    {
                        if (string.IsNullOrEmpty(UserInfo.UserID)) return;
                        string connection = ServerContext["connectionString"].ToString();
                        if (MainAction.iMNoSockUtils.Timer != null)
                        {
                            MainAction.iMNoSockUtils.Timer.Start();
                            MainAction.iMNoSockUtils.Service.GetMSQMessageList(string.Empty, UserInfo.UserID, "0", string.Empty, "ORDER BY CreateDate ASC", connection, delegate(IHashObject results)
                            {
                                MainAction.imMainNoSocket.ProcessMessages(results.GetValue<IList>("OfflineMessage"));
                            });
                        }
                        else
                        {
                            MainAction.iMNoSockUtils = new IMNoSockUtils();
                            IMNoSockUtils.ConnectionString = string.Empty;
                            MainAction.iMNoSockUtils.Service.GetMSQMessageList(string.Empty, UserInfo.UserID, "0", string.Empty, "ORDER BY CreateDate ASC", connection, delegate(IHashObject results)
                            {
                                AlsaLix_Main_NoSocket im = new AlsaLix_Main_NoSocket(results.GetValue<IList>("OfflineMessage"));
                                im.HorizontalOffset = Application.Current.Host.Content.ActualWidth - im.Width - 3;
                                im.VerticalOffset = Application.Current.Host.Content.ActualHeight - im.Height - 12;
                                MainAction.imMainNoSocket = im;
                                ((WebServiceProxy)MainAction.iMNoSockUtils.Service).RequestId = ((WebServiceProxy)Service).RequestId;
                                MainAction.iMNoSockUtils.TimerStart(int.Parse(ServerContext["PollingTime"].ToString()));
                                MainAction.IsLogin = true;
                            });
                        }
                    }
                    if (Service.GetCustomConfigUser())
                    {
                        MessageBox.Show("单据或者基本信息的自定义配置已被管理员修改，将关闭所有已打开的窗口！", delegate()
                        {
                            foreach (Form child in PageManager.MDIForms)
                            {
                                if (!(child.Action is A8StartAction) && !(child.Action is V3StartAction)) child.Close(true);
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
                            CurrChildClass.DetachPageBeforeUnload();
                            HtmlPage.Window.Eval(string.Format("window.parent.top.location.href = 'Default.gspx?paramTo=changeuser&__MAC={0}'", AppUtilsClient.ClientMAC));
                        });
                    });
                }
                else
                    MessageBox.Show(result.GetValue<string>("message"), delegate()
                    {
                        if (result.GetValue<int>("code") == -14)
                            ObjectFactory.Create<PageAction>(typeof(SecurityKeyDriverDownloadAction)).ExecuteModal();
                    });
            });
            if (UserInfo.IsLocking) UserInfo.IsLocking = false;
        }

        public SystemLockPageAction(SystemLockPageForm form)
            : base(form)
        {
        }

        public SystemLockPageAction()
        {
        }

        protected override SystemLockPageForm CreateForm()
        {
            return GamlReader.LoadForm<SystemLockPageForm>("SystemLockPage.gaml");
        }
    }
}
