using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Controls;
using CarpaClient.CreateMenu;
using CarpaServer.Proxy;
using CarpaServer.Attendance.Proxy;
using CarpaServer.Help.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient
{
    /// <summary>
    /// The main page (Main.gaml, opened by App once the user is logged in): its menu bar holds the
    /// server's menu tree (ServerContext["menus"]: Text, Param = the menu class of
    /// CarpaClient.CreateMenu, ChildNodes), its page area the start page and the pages the menus
    /// open, its status bar the operator, account, period and branch, the message box and the
    /// tools (IM, notes, scratch pad, calculator, navigation). The statics are the session's state
    /// that the other pages read: the IM helpers, the default branch, the product and edition.
    /// </summary>
    public partial class MainAction : PageAction<MainForm, MainServiceProxy>
    {
        #region 会话状态
        /// <summary>The user is logged in to IM.</summary>
        public static bool IsLogin;
        /// <summary>IM is on for this user.</summary>
        public static bool iMOnOff;
        /// <summary>The IM button shows (the user may use IM).</summary>
        public static bool IsIMbtnVisible;
        /// <summary>The IM window is open.</summary>
        public static bool IsIMRun;
        /// <summary>New chat windows open by themselves rather than waiting as unread.</summary>
        public static bool IsAutoShowMessage;
        /// <summary>Messages polled are shown in the IM window.</summary>
        public static bool Autowindow;
        /// <summary>A sound is played when messages arrive.</summary>
        public static bool playmsg;
        /// <summary>The player of the message sound.</summary>
        public static MediaPlayer msgPlay;
        public static int onlineUsersCount;
        /// <summary>The operator's branch, preselected by the query pages.</summary>
        public static string DefaultStypeId = string.Empty;
        public static string DefaultStypeName = string.Empty;
        /// <summary>Today's notes.</summary>
        public static IList Notes;
        /// <summary>This client's id, which the server keys its synchronisation settings by.</summary>
        public static readonly Guid AppGuid = Guid.NewGuid();
        /// <summary>The product (A8, V3, V1, Qp), its Qp version and its edition code.</summary>
        public static string productName = string.Empty;
        public static string QpVer = string.Empty;
        public static string CruVer = string.Empty;
        #endregion

        DispatcherTimer clockTimer;
        DispatcherTimer messageTimer;

        protected override MainForm CreateForm()
        {
            return GamlReader.LoadForm<MainForm>("Main.gaml");
        }

        #region 服务器信息
        public string ModuleListString
        {
            get { return ServerContext.GetValue<string>("ModuleList", string.Empty); }
        }

        /// <summary>The database server's address.</summary>
        public string PFAddressOrNameString
        {
            get { return ServerContext.GetValue<string>("DBServerIP", string.Empty); }
        }

        public string AppServerIPString
        {
            get { return ServerContext.GetValue<string>("AppServerIP", string.Empty); }
        }

        public string UserId
        {
            get { return ServerContext.GetValue<string>("UserID", string.Empty); }
        }

        public string PFDBNameString
        {
            get { return ServerContext.GetValue<string>("CurrDBName", string.Empty); }
        }
        #endregion

        #region 页面事件
        internal void onLoading(object sender, EventArgs e)
        {
            // The menu search box lists the pages of the same tree as the menu bar.
            FilterUtils.MenuSource = ServerContext["menus"] as IHashObject;
        }

        internal void onLoaded(object sender, EventArgs e)
        {
            string message = ServerContext.GetValue<string>("OutputMessageAndClose", string.Empty);
            if (!string.IsNullOrEmpty(message))
            {
                MessageBox.Show(message, CloseWindow);
                return;
            }
            productName = ValueOf(Form.produceName);
            QpVer = ValueOf(Form.QpVer);
            CruVer = ValueOf(Form.CruVer);
            msgPlay = Form.messagePlay;
            WatchPageUnload();

            Form.opUser.Text = UserInfo.UserName;
            Service.GetUserAccount(account => Form.userAccount.Text = account);
            RefreshPeriodStatus();

            new NotePadListServiceProxy().GetNotes(DateTime.Today, notes => Notes = notes);
            string tryMessage = ValueOf(Form.tryMessage);
            if (!string.IsNullOrEmpty(tryMessage)) MessageBox.Show(tryMessage);

            IsIMbtnVisible = Limit.LIMIT_ONLINE_INFO;
            Form.btnIM.IsVisible = IsIMbtnVisible;
            if (IsIMbtnVisible) StartIM();
            SetTimer();
        }

        internal void OnClosing(object sender, CancelEventArgs e)
        {
            StopTimers();
            StopIM();
            Service.Logout(() => { });
        }

        internal void DoMDILoaded(object sender, EventArgs e)
        {
            OpenStartPage();
        }

        internal void MainAction_Loaded(object sender, RoutedEventArgs e)
        {
            IHashObject root = ServerContext["menus"] as IHashObject;
            if (root == null) return;
            Form.menebarname.Items.Clear();
            foreach (Galbenia.Windows.Controls.MenuItem item in CreateMenuItems(root))
                Form.menebarname.Items.Add(item);
        }
        #endregion

        #region 菜单
        /// <summary>
        /// The menu items of a node's children: a branch holds its children, a leaf carries its
        /// menu class in Tag.
        /// </summary>
        static IList CreateMenuItems(IHashObject node)
        {
            ArrayList items = new ArrayList();
            IList children = node.GetValue<IList>("ChildNodes");
            if (children == null) return items;
            foreach (IHashObject child in children)
            {
                Galbenia.Windows.Controls.MenuItem item = new Galbenia.Windows.Controls.MenuItem();
                item.Text = child.GetValue<string>("Text", string.Empty);
                item.Tag = child.GetValue<string>("Param", string.Empty);
                item.BeginGroup = child.GetValue<bool>("BeginGroup", false);
                foreach (Galbenia.Windows.Controls.MenuItem sub in CreateMenuItems(child))
                    item.Items.Add(sub);
                items.Add(item);
            }
            return items;
        }

        internal void DoMenuBarItemClick(object sender, MenuItemClickEventArgs e)
        {
            // A branch only opens its submenu.
            if (e.Item.Items.Count > 0) return;
            ShowMenu(e.Item, e, e.Item.Tag as string, e.Item.Text);
        }

        /// <summary>
        /// The top bar's buttons and their popup's items carry their menu class in Tag.
        /// </summary>
        internal void DoTopMenuClick(object sender, EventArgs e)
        {
            FrameworkElement element = (FrameworkElement)sender;
            ShowMenu(sender, e, element.Tag as string, element.ToolTip as string);
        }

        /// <summary>
        /// Opens the page of a menu class (CarpaClient.CreateMenu.X, or the class that
        /// MenuUtils gives for the caption), then logs the use.
        /// </summary>
        void ShowMenu(object sender, EventArgs e, string className, string caption)
        {
            if (string.IsNullOrEmpty(className)) className = MenuUtils.GetOtherMenuClassName(caption ?? string.Empty);
            if (string.IsNullOrEmpty(className)) return;
            BaseMenu menu = new MenuFactory<BaseMenu>() { ClassName = className }.ReturnMenu();
            UIUtils.CheckError(menu == null, "请绑定{0}菜单", caption ?? className);
            menu._Form = Form;
            menu._sender = sender;
            menu._evt = e;
            menu.ExecuteCreatPage();
            // The use is logged after the page opens, in the system log as a view (distinction 3,
            // 查看, as the log page names it); no function code of a menu stands in any file.
            Form.Dispatcher.BeginInvoke(new Action(() => Service.AddEventLog(caption ?? className, "3", 0, () => { })));
        }

        /// <summary>
        /// The last button of each top-right group pops up that group's menu under it.
        /// </summary>
        internal void DoshowMenu(object sender, EventArgs e)
        {
            PopupMenu menu = Form.toprightV3A8.IsVisible ? Form.testV3A8 : Form.testV1;
            Galbenia.Windows.Controls.Control button = (Galbenia.Windows.Controls.Control)sender;
            menu.PopupAt(new Point(button.Position.X, button.Position.Y + button.ActualHeight));
        }

        internal void DoOftenMenuSet(object sender, EventArgs e)
        {
            PageManager.ShowPage("~/ShortcutMenu/SetShortcutMenu.gaml", null);
        }

        /// <summary>
        /// The right-click menu of the page area: close this page, the other pages, all pages.
        /// </summary>
        internal void DoRigthMenuClick(object sender, EventArgs e)
        {
            int index = Form.PopupMenuRightClick.Items.IndexOf(sender);
            Form[] forms = PageManager.MDIForms;
            Form front = forms.Length > 0 ? forms[forms.Length - 1] : null;
            if (index == 0)
            {
                if (front != null && !IsStartPage(front)) front.Close();
            }
            else
            {
                CloseMDIForms(index == 1 ? front : null);
            }
        }

        internal void DoCloseAll(object sender, EventArgs e)
        {
            CloseMDIForms(null);
        }

        /// <summary>
        /// Closes the open pages but the start page and keep.
        /// </summary>
        static void CloseMDIForms(Form keep)
        {
            foreach (Form page in new ArrayList((ICollection)PageManager.MDIForms))
            {
                if (page != keep && !IsStartPage(page)) page.Close();
            }
        }
        #endregion

        #region 快捷键
        /// <summary>Closes the page in front.</summary>
        internal void DoCancel(object sender, EventArgs e)
        {
            if (PageManager.MDIForms.Length == 0) return;
            Form front = PageManager.MDIForms[PageManager.MDIForms.Length - 1];
            if (!IsStartPage(front)) front.Close();
        }

        internal void DoExit(object sender, EventArgs e)
        {
            MessageBox.Confirm("确定要退出系统吗？", ok =>
            {
                if (!ok) return;
                StopTimers();
                Service.Logout(result => CloseWindow());
            });
        }

        /// <summary>Reloads the page in front.</summary>
        internal void DoRefresh(object sender, EventArgs e)
        {
            if (PageManager.MDIForms.Length == 0) return;
            PageManager.MDIForms[PageManager.MDIForms.Length - 1].Refresh();
        }

        /// <summary>Locks the system.</summary>
        internal void DoCtrlB(object sender, EventArgs e)
        {
            ShowMenu(sender, e, "SystemLock", null);
        }

        /// <summary>Goes to the menu search box.</summary>
        internal void DoSearch(object sender, EventArgs e)
        {
            if (FilterUtils.acb != null) FilterUtils.acb.Focus();
        }
        #endregion

        #region 工具栏
        /// <summary>
        /// The operator clocks in now: a registration of the operator's attendance today, saved as
        /// the attendance registration page saves one (its otype "regist" and its message).
        /// </summary>
        internal void DoRegist(object sender, EventArgs e)
        {
            IHashObject data = new HashObject();
            data["otype"] = "regist";
            data["date"] = DateTime.Today;
            data["registstarttime"] = DateTime.Now.ToString("HH:mm:ss");
            data["employeeid"] = UserInfo.UserID;
            new AttendanceRegistServiceProxy().ManualRegist(data, () => MessageBox.Show("补打卡成功！"));
        }

        internal void doIM(object sender, EventArgs e)
        {
            ShowIM();
        }

        internal void doNotePad(object sender, EventArgs e)
        {
            PageManager.ShowPage("~/Help/NotePadList.gaml", null);
        }

        /// <summary>A quick note: the note page opened for a new note that refreshes the list.</summary>
        internal void doScratchPad(object sender, EventArgs e)
        {
            IHashObject pageParams = new HashObject();
            pageParams["ifScratchPad"] = "1";
            pageParams["txt"] = string.Empty;
            PageManager.ShowPage("~/Help/NotePad.gaml", pageParams);
        }

        internal void doCalc(object sender, EventArgs e)
        {
            ShowMenu(sender, e, "Calculator", null);
        }

        /// <summary>The navigation desktop (its settings open from there).</summary>
        internal void doNav(object sender, EventArgs e)
        {
            PageManager.ShowPage("~/NavigatePage.xaml");
        }

        internal void DoShowIndexPage(object sender, EventArgs e)
        {
            PageManager.ShowPage("~/PersonalWorkTable.gaml", null);
        }

        internal void doAdClick(object sender, EventArgs e)
        {
            string url = ((FrameworkElement)sender).Tag as string;
            if (!string.IsNullOrEmpty(url)) BrowserUtils.Navigate(url, "_blank", null);
        }

        internal void doCloseAd(object sender, EventArgs e)
        {
            Form.adBanner.IsVisible = false;
        }
        #endregion

        #region 状态栏与定时器
        /// <summary>
        /// Shows the operator's branch (the default branch of the query pages) and the current
        /// period (after a period change).
        /// </summary>
        public void RefreshPeriodStatus()
        {
            DefaultStypeId = UserInfo.StypeID;
            DefaultStypeName = UserInfo.SFullName;
            Form.Stype.Text = DefaultStypeName;
            new RefreshPeriodClass(Form).RefreshPeriod();
        }

        /// <summary>
        /// (Re)starts the clock and the polling of new messages, at the interval the business
        /// settings give (ServerContext["OaMessageTime"], seconds).
        /// </summary>
        public void SetTimer()
        {
            StopTimers();
            clockTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            clockTimer.Tick += delegate { Form.strTimer.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); };
            clockTimer.Start();
            int seconds = ServerContext.GetValue<int>("OaMessageTime", 180);
            if (seconds <= 0) return;
            messageTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(seconds) };
            messageTimer.Tick += delegate { Service.MessageFetchValueFromServer(CheckLoginTimer); };
            messageTimer.Start();
        }

        internal void StopTimers()
        {
            if (clockTimer != null) clockTimer.Stop();
            if (messageTimer != null) messageTimer.Stop();
        }

        /// <summary>
        /// Shows what the server's message check found (MessageCount, MessageType): the message
        /// box animates while messages wait. Null: the server checked nothing for this user.
        /// </summary>
        public static void CheckLoginTimer(IHashObject limitTime)
        {
            MainForm form = PageManager.MainForm as MainForm;
            if (limitTime == null || form == null) return;
            int count = limitTime.GetValue<int>("MessageCount", 0);
            if (count > 0)
            {
                form.btnBox.Hint = string.Format("您有{0}条新消息", count);
                if (!form.btnBox.IsPlaying) form.btnBox.Play();
            }
            else if (form.btnBox.IsPlaying)
            {
                form.btnBox.Hint = string.Empty;
                form.btnBox.Stop();
            }
        }
        #endregion

        #region 微店
        /// <summary>
        /// Opens the shop's site (QQ, Douyin, Weitao) in a new window.
        /// </summary>
        public static void doOpenWdShop()
        {
            new MainServiceProxy().getWdShopUrl(url =>
            {
                if (!string.IsNullOrEmpty(url)) BrowserUtils.Navigate(url, "_blank", null);
            });
        }
        #endregion

        #region 辅助
        /// <summary>
        /// The IM parts (MainAction.IM.cs): log the user in to IM, show the IM window, stop
        /// polling.
        /// </summary>
        partial void StartIM();
        partial void ShowIM();
        partial void StopIM();
        /// <summary>Leaving the page logs the user out (MainAction.IM.cs).</summary>
        partial void WatchPageUnload();

        static string ValueOf(HiddenField field)
        {
            return field.Value == null ? string.Empty : field.Value.ToString();
        }

        /// <summary>
        /// The start page of the product, in the page area.
        /// </summary>
        void OpenStartPage()
        {
            switch (productName)
            {
                case "V3": OpenAction("SelneFen.Start.V3StartAction"); break;
                case "V1": OpenAction("CarpaClient.Start.V1StartAction"); break;
                case "A8": OpenAction("CarpaClient.Start.A8StartAction"); break;
                default: OpenAction("CarpaClient.Start.QP2sStartAction"); break;
            }
        }

        void OpenAction(string typeName)
        {
            PageAction action = (PageAction)GetType().Assembly.CreateInstance(typeName);
            UIUtils.CheckError(action == null, "找不到页面“{0}”", typeName);
            action.ExecuteMDI();
        }

        static bool IsStartPage(Form form)
        {
            return form.Action != null && form.Action.GetType().Name.EndsWith("StartAction", StringComparison.Ordinal);
        }

        static void CloseWindow()
        {
            CurrChildClass.CloseWin();
        }
        #endregion
    }
}
