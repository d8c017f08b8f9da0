/*
 * Shows a messaging page: a grid of users with the current user first, and one tab per
 * conversation that holds a message area, an input box and history, send and close buttons. Every
 * control in a tab is named from the other user's etypeid plus a fixed suffix, and the handlers
 * find them again with FindControl using the same names. Sending echoes the text locally and hands
 * it to BusinessComm, and a 60-second timer started on load polls the service for new messages.
 * Each poll opens or selects the sender's tab and appends the message there. A message with an
 * attachment code or a nonzero type also gets a button that opens the linked bill.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaServer.Other.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Gaml;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.Other
{
    public class AuditListAction : PageAction<AuditListForm, AuditListServiceProxy>
    {
        /// <summary>
        /// Created by DoLoaded, stopped and replaced on every load, and stopped when the form
        /// closes.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer timer;
        public override void Initialize()
        {
            base.Initialize();
            // Builds a new list where each entry whose etypeid equals the current user's ID is
            // inserted at index 0 and every other entry is appended. For example, [A, Me, B]
            // becomes [Me, A, B].
            this.Service.GetUserList(list =>
            {
                IList newlist = new List<IHashObject>();
                foreach (IHashObject s in list)
                {
                    if (s.GetValue<string>("etypeid") == CarpaClient.UserInfo.UserID)
                    {
                        newlist.Insert(0, s);
                    }
                    else
                    {
                        newlist.Add(s);
                    }
                }
                this.Form.Grid.DataSource = newlist;
            });
            this.Form.Name.Text = CarpaClient.UserInfo.UserName; 
        }

        /// <summary>
        /// Names the page by etypeid and names its children etypeid plus "panle", "edit",
        /// "history", "send" or "close". Those suffixes must match the lookups in the handlers.
        /// Each button's Tag holds the etypeid, so one handler serves every tab. The page is added
        /// to Form.List and returned so the caller can select it.
        /// </summary>
        public TabPage CreateTab(string etypeid,string efullname)
        {
            TabPage tabPage = new TabPage();
            tabPage.Name = etypeid;
            tabPage.Caption = efullname;
            VBlock firstblock = new VBlock();
            firstblock.Width = 580;
            firstblock.Height = 250;
            VPanel panel = new VPanel();
            panel.ShowBorder = true;
            VPanel pp = new VPanel();
            pp.Width = 570;
            pp.Height = 110;
            pp.Name = etypeid + "panle";
            VSpacer spacer = new VSpacer();
            spacer.Height = 10;
            HBlock block = new HBlock();
            block.VAlign = VerticalAlignment.Stretch;
            block.HAlign = HorizontalAlignment.Stretch;
            HPanel leftpanel = new HPanel();
            leftpanel.HAlign = HorizontalAlignment.Left;
            HPanel rightpanel = new HPanel();
            rightpanel.HAlign = HorizontalAlignment.Center;
            HPanel mmpanel = new HPanel();
            mmpanel.HAlign = HorizontalAlignment.Right;
            Button show = new Button();
            show.Name = etypeid + "history";
            show.Text = "历史(H)";
            show.Shortcut = Shortcut.AltH;
            show.Tag = etypeid;
            show.Click += new EventHandler(DoHistoryClick);
            leftpanel.Items.Add(show);
            Button send = new Button();
            send.Name = etypeid+"send";
            send.Text = "发送(Ctrl+Enter)";
            send.Shortcut = Shortcut.CtrlEnter;
            send.Tag = etypeid;
            send.Click += new EventHandler(DoSendClick);
            rightpanel.Items.Add(send);
            Button close = new Button();
            close.Name = etypeid + "close";
            close.Text = "关闭(C)";
            close.Shortcut = Shortcut.AltC;
            close.Tag = etypeid;
            close.Click += new EventHandler(DoCloseClick);
            mmpanel.Items.Add(close);
            MemoEdit status = new MemoEdit();
            status.Name = etypeid + "edit";
            status.Width = 580;
            status.Height = 90;
            VSpacer spacer1 = new VSpacer();
            block.Items.Add(leftpanel);
            block.Items.Add(rightpanel);
            block.Items.Add(mmpanel);
            panel.Items.Add(pp);
            firstblock.Items.Add(panel);
            firstblock.Items.Add(spacer);
            firstblock.Items.Add(status);
            firstblock.Items.Add(spacer1);
            // Stacks the message panel, a spacer, the input box, a spacer and then the button row.
            firstblock.Items.Add(block);
            tabPage.Content = firstblock;
            this.Form.List.AddTabPage(tabPage);
            return tabPage;
        }
        //历史
        private void DoHistoryClick(object sender, EventArgs e)
        {
            // Reads the tab's etypeid from the Tag that CreateTab set on the button.
            string etypeid = (sender as Button).Tag.ToString();
            VPanel pp = this.Form.FindControl<VPanel>(etypeid + "panle");
            if (pp == null)
            {
                return;
            }
            // Clears the panel and renders it before the request, so the history replaces what the
            // tab showed instead of being added below it.
            pp.Items.Clear();
            pp.Render();
            this.Service.GetHistoryLisr(CarpaClient.UserInfo.UserID, etypeid, list =>
            {
                foreach (IHashObject s in list)
                {
                    if (s != null)
                    {
                        string etypeids = s.GetValue<string>("sendid", string.Empty);
                        // Looks up the sender's full name in the base-info cache by its sendid.
                        string efullname = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("etype", etypeids, "efullname").ToString();
                        string senddate = s.GetValue<string>("senddate", string.Empty);
                        string msg = s.GetValue<string>("msg", string.Empty);
                        string msgaddtion = s.GetValue<string>("msgaddtion", string.Empty);
                        int msgtype = s.GetValue<int>("msgtype", 0);
                        // The tab's etypeid is passed as the panel id while etypeids is the
                        // sender, so messages sent by either side appear in this tab.
                        CreatMessage(etypeids, efullname, msg, senddate, etypeid, msgaddtion, msgtype);
                    }
                }

            });

        }
        void DoSendClick(object sender, EventArgs e)
        {
            string etypeid = (sender as Button).Tag.ToString();
            MemoEdit mmedit = this.Form.FindControl<MemoEdit>(etypeid + "edit");

            // An empty input box is rejected with a message before anything is sent.
            UIUtils.CheckError(string.IsNullOrEmpty(mmedit.Text), "发送内容不能为空!");

            string status = mmedit.Text;
            // The text is saved before the box is cleared. It is sent with no attachment and type
            // 0, then echoed locally under the current user's ID and name with the local time as
            // yyyy-MM-dd HH:mm:ss. Type 0 with no attachment always produces the plain layout.
            mmedit.Text = string.Empty;
            CarpaClient.Common.BusinessComm.SendMessage(etypeid, status, string.Empty, 0);

            CreatMessage(CarpaClient.UserInfo.UserID, CarpaClient.UserInfo.UserName, status, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), etypeid,string.Empty,0);
            mmedit.Focus();
        }

        /// <summary>
        /// Appends a red "name:time" label and a read-only memo holding the text to the panel named
        /// panleid plus "panle". It returns silently when that tab is not open. The panel is
        /// rendered and scrolled to the bottom afterwards so the newest message shows.
        /// </summary>
        private void CreatMessage(string etypeid, string efullname,string data,string datatime,string panleid,string MessageAddtion,int MessageType)
        {
            VPanel ppp = this.Form.FindControl<VPanel>(panleid + "panle");
            if (ppp == null)
            {
                return;
            }
            // Both conditions must hold for the plain layout. Type 0 with an attachment code of
            // "12" still gets the open-bill button.
            if (MessageType == 0 && string.IsNullOrEmpty(MessageAddtion))
            {
                TextLabel pptimeFrom = new TextLabel();
                pptimeFrom.Text = efullname + ":" + datatime;
                pptimeFrom.TextColor = "red";
                pptimeFrom.Width = 570;
                MemoEdit ppStatus = new MemoEdit();
                ppStatus.Text = data;
                ppStatus.Width = 550;
                ppStatus.IsReadOnly = true;
                ppp.Items.Add(pptimeFrom);
                ppp.Items.Add(ppStatus);
            }
            else
            {
                TextLabel pptimeFrom = new TextLabel();
                pptimeFrom.Text = efullname + ":" + datatime;
                pptimeFrom.TextColor = "red";
                pptimeFrom.Width = 570;
                HBlock hbk = new HBlock();
                // This memo is 450 wide, narrower than the plain layout's 550, so the button fits
                // beside it.
                MemoEdit ppStatus = new MemoEdit();
                ppStatus.Text = data;
                ppStatus.Width = 450;
                ppStatus.IsReadOnly = true;
                HPanel hpp = new HPanel();
                hpp.VAlign = System.Windows.VerticalAlignment.Center;

                IHashObject param = new HashObject();
                // The code is stored as a string here, and DoOpenbillClick reads it back with
                // GetValue<int>.
                param["vchcode"] = MessageAddtion;
                param["vchtype"] = MessageType;
                Button buttClick = new Button();
                buttClick.Text = "打开单据";
                buttClick.Tag = param;
                buttClick.Click += new EventHandler(DoOpenbillClick);
                HSpacer spacer = new HSpacer();
                spacer.Width = 20;
                hbk.Items.Add(ppStatus);
                hpp.Items.Add(spacer);
                hpp.Items.Add(buttClick);
                hbk.Items.Add(hpp);

                ppp.Items.Add(pptimeFrom);
                ppp.Items.Add(hbk);
            }
            ppp.Render();
            ppp.ScrollTopBottom();
        }

        private void DoOpenbillClick(object sender, EventArgs e)
        {
            // The Tag is the hash built in CreatMessage, and the same object is passed on to
            // ShowBill.
            IHashObject bill = (sender as Button).Tag as IHashObject;
            int vchcode = bill.GetValue<int>("vchcode", 0);
            int vchtype = bill.GetValue<int>("vchtype", 0);

            // The draft code decides the result: 0 gives the permission-or-missing message, 1
            // opens the bill in Normal state, 2 opens it in Update state, and any other value
            // gives the not-found message. The form is closed as the last step of the callback.
            this.Service.GetBillDraft(vchcode,vchtype, draft =>
            {
                UIUtils.CheckError(draft == 0, "该单据的单位或仓库的权限不存在或单据不存在。");
                if (draft == 1)
                {
                    CarpaClient.BillRunner.ShowBillHelper.ShowBill(bill, BillOpenState.Normal, null);
                }
                if (draft == 2)
                {
                    CarpaClient.BillRunner.ShowBillHelper.ShowBill(bill, BillOpenState.Update, null);
                }
                UIUtils.CheckError(draft != 1 && draft != 2, "该单据不存在，可能已经过账或被删除。");
                this.Form.Close();
            });
        }
        //关闭
        private void DoCloseClick(object sender, EventArgs e)
        {
            string etypeid = (sender as Button).Tag.ToString();
            // Finds the tab by its Name, which CreateTab set to etypeid. After removal the first
            // tab is selected.
            TabPage page = this.Form.FindControl<TabPage>(etypeid);
            this.Form.List.RemoveTabPage(page);
            this.Form.List.SelectedTabIndex = 0;
        }

        /// <summary>
        /// Opens a new tab for the selected row's user, or selects the existing one, with the same
        /// find-or-create steps that DoSerchMessage uses. It does nothing when no row is selected.
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            if (this.Form.Grid.SelectedRowData == null)
            {
                return;
            }
            IHashObject r = this.Form.Grid.SelectedRowData;
            string etypeid = r.GetValue<string>("etypeid");
            string efullname = r.GetValue<string>("efullname");

            TabPage page = this.Form.FindControl<TabPage>(etypeid);
            if (page == null)
            {
                TabPage p = CreateTab(etypeid, efullname);
                this.Form.List.SelectedTab = p;
            }
            else
            {
                this.Form.List.SelectedTab = page;
            }
        }
        /// <summary>
        /// DoLoaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoLoaded(object sender, EventArgs e)
        {
            // Checks for messages at once, then every 60 seconds. The old timer is stopped first
            // so two timers never poll at the same time. The Closed handler reads the field, so it
            // stops whichever timer is current when the form closes.
            this.DoSerchMessage();
            if (timer != null) timer.Stop();
            timer = new System.Windows.Threading.DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(60);
            timer.Tick += new EventHandler(DoGetMessage);
            timer.Start();
            this.Form.Closed += delegate { timer.Stop(); };
        }
        /// <summary>
        /// Asks for a count first and fetches the messages only when the count is positive. Because
        /// each message selects its sender's tab, the tab of the last message in the list ends up
        /// selected.
        /// </summary>
        private void DoSerchMessage()
        {
            this.Service.GetMessageCount(count =>
            {
                if (count > 0)
                {
                    this.Service.GetNewMessage(list =>
                    {
                        if (list.Count == 0)
                        {
                            return;
                        }
                        foreach (IHashObject s in list)
                        {
                            string etypeid = s.GetValue<string>("sendid", string.Empty);
                            string efullname = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("etype", etypeid, "efullname").ToString();
                            string senddate = s.GetValue<string>("senddate", string.Empty);
                            string msg = s.GetValue<string>("msg", string.Empty);
                            string msgaddtion = s.GetValue<string>("msgaddtion", string.Empty);
                            int msgtype = s.GetValue<int>("msgtype", 0);
                            TabPage page = this.Form.FindControl<TabPage>(etypeid);
                            if (page == null)
                            {
                                TabPage p = CreateTab(etypeid, efullname);
                                this.Form.List.SelectedTab = p;
                            }
                            else
                            {
                                this.Form.List.SelectedTab = page;
                            }
                            // The sender's etypeid is both the sender and the panel id, so an
                            // incoming message lands in the sender's own tab.
                            CreatMessage(etypeid, efullname,msg,senddate, etypeid,msgaddtion,msgtype);
                        }

                    });
                }
            });
        }
        private void DoGetMessage(object sender, EventArgs e)
        {
            this.DoSerchMessage();
        }

        public AuditListAction(AuditListForm form)
            : base(form)
        {
        }

        public AuditListAction()
        {
        }

        protected override AuditListForm CreateForm()
        {
            return GamlReader.LoadForm<AuditListForm>("Other/AuditList.gaml");
        }
    }
}
