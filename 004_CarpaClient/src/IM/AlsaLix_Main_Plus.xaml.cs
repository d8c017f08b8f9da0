/*
 * Runs a draggable instant-messaging panel that lists online and offline contacts and manages one
 * chat popup (ChatPanel_Plus) per conversation partner. The handlers taking SocketEventArgs
 * receive user lists, schedule notices, bill links and stored offline messages. Each handler
 * queues its work on the UI thread with Dispatcher.BeginInvoke, then finds an existing panel by
 * receiver ID or by IP and port, or builds one, positions it through SetChatPanelPostion and adds
 * it to chatPanelLst. When MainAction.IsAutoShowMessage is false, new panels stay hidden in
 * unreadchatPanelLst until the user double-clicks the matching contact. The online user list in
 * chatUserLst is the source for all name, ID and address lookups. The control lives inside its own
 * Popup, which the Canvas mouse handlers drag within the host bounds.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using AlsaLix;
using System.Collections.Generic;
using CarpaClient.Test.IM;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.IM
{
    public partial class AlsaLix_Main_Plus : UserControl
    {
        /// <summary>
        /// Popup that hosts this control; InitUI places the control inside it through grid, and
        /// Show, Hide and the offset properties all act on it.
        /// </summary>
        private Popup popUp;
        private Grid grid;
        /// <summary>
        /// True between a left press on the drag canvas and its release; Canvas_MouseMove ignores
        /// movement while it is false.
        /// </summary>
        bool IsDrag = false;
        /// <summary>
        /// Last pointer position seen during a drag, relative to the root; each move applies only
        /// the difference from it and then overwrites it.
        /// </summary>
        double beginX;
        double beginY;
        /// <summary>
        /// Per-message flag in the offline message handler: reset before the panels are scanned and
        /// set when at least one panel took the message, which decides whether a new panel is
        /// created.
        /// </summary>
        bool IsCreate = false;
        /// <summary>
        /// Latest online user list; it backs every name, ID and address lookup and is replaced as a
        /// whole on each update rather than merged.
        /// </summary>
        private List<ChatUserInfo> chatUserLst = new List<ChatUserInfo>();
        /// <summary>
        /// Every tracked conversation panel. New panels are appended only after positioning, so the
        /// cascade in SetChatPanelPostion measures from the previously added one. The handlers
        /// synchronize on this list instance.
        /// </summary>
        private List<ChatPanel_Plus> chatPanelLst = new List<ChatPanel_Plus>();
        /// <summary>
        /// Panels created while automatic display is off; they stay closed until a double-click on
        /// the matching contact opens them and removes them from here.
        /// </summary>
        private List<ChatPanel_Plus> unreadchatPanelLst = new List<ChatPanel_Plus>();
        /// <summary>
        /// Offline users from the latest offline-list message, replaced on each update.
        /// </summary>
        private IHashObjectList offchatUserLst = new HashObjectList();
        /// <summary>
        /// Offline messages from the latest batch, replaced when a new batch arrives.
        /// </summary>
        private IHashObjectList offlineChatMessageLst = new HashObjectList();
        public AlsaLix_Main_Plus()
        {
            InitializeComponent();

            // InitUI must run after InitializeComponent because it touches UserName and cbxState,
            // which the markup creates.
            InitUI();
        }

        private void InitUI()
        {
            popUp = new Popup();
            grid = new Grid();
            // The control adds itself to a grid inside its own popup, so showing it means opening
            // that popup rather than placing it in a parent tree.
            popUp.Child = grid;
            grid.Children.Add(this);
            popUp.AllowDrop = true;
            UserName.Text = UserInfo.UserName;
            cbxState.SelectedIndex = 0;
        }

        #region socket event operation

        /// <summary>
        /// 获得处理在线日程消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void operation_OnGetScheduleMessage(object sender, SocketEventArgs e)
        {
            // Socket events can arrive off the UI thread, so all control work is queued on the
            // dispatcher; the lock then serializes this against the other handlers that take
            // chatPanelLst.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                lock (chatPanelLst)
                {
                    Schedule schedule = e.Data as Schedule;
                    bool matched = false;

                    if (chatPanelLst.Count != 0)
                    {
                        foreach (ChatPanel_Plus cp in chatPanelLst)
                        {
                            // Null characters in the stored receiver ID are turned into spaces
                            // before the comparison with the schedule sender.
                            if (cp.ReciverID.Replace('\0', ' ') == schedule.SenderID)
                            {
                                // Header, sender with date, and subject with content are appended
                                // as separate list items ahead of the read link.
                                cp.ChatLst.Items.Add(new TextBlock() { Text = "日程", Foreground = new SolidColorBrush(Colors.Yellow) });
                                cp.ChatLst.Items.Add(new TextBlock() { Text = string.Format("{0} {1}", schedule.SenderName, schedule.CreateDate) });
                                cp.ChatLst.Items.Add(new TextBlock() { Text = string.Format("主题:{0}\n{1}", schedule.Title, schedule.Content) });

                                // The link carries the schedule in Tag so chatPaneldoOk can pass
                                // the same object on when it is clicked.
                                TextBlock tb = new TextBlock()
                                {
                                    Text = "立刻阅读",
                                    TextWrapping = System.Windows.TextWrapping.Wrap,
                                    Foreground = new SolidColorBrush(Colors.Blue),
                                    TextDecorations = System.Windows.TextDecorations.Underline,
                                    Width = 300,
                                    Cursor = Cursors.Hand,
                                    Tag = schedule
                                };
                                tb.MouseLeftButtonUp += new MouseButtonEventHandler(chatPaneldoOk);
                                
                                cp.OnClose += new CloseEventHandler(cp_OnClose);
                                cp.ChatLst.UpdateLayout();
                                // UpdateLayout just before this measures the new items so the
                                // bottom offset includes them; GetScrollHost yields null when the
                                // list has no scroll viewer, and scrolling is skipped then.
                                ScrollViewer sv = cp.ChatLst.GetScrollHost();
                                if (sv != null)
                                    sv.ScrollToBottom();
                                SetChatPanelPostion(cp);
                                cp.ChatLst.Items.Add(tb);
                                cp.IsOpen = true;
                                // Focus is queued through the panel's dispatcher so it runs after
                                // the open takes effect.
                                cp.Dispatcher.BeginInvoke(new Action(() => { cp.message.Focus(); }));
                                // The panel is opened and then closed again when automatic display
                                // is off and it still waits in the unread list, so it stays hidden
                                // until the user opens it from the contact list.
                                if (!MainAction.IsAutoShowMessage && unreadchatPanelLst.Contains(cp))
                                {
                                    cp.IsOpen = false;
                                }
                                // Only the first matching panel gets the schedule; the flag keeps
                                // the fallback below from creating a second panel.
                                matched = true;
                                break;
                            }
                        }
                    }
                    if (!matched)
                    {
                        // No panel belongs to the schedule sender, so a new one is built for it.
                        ChatPanel_Plus cp = new ChatPanel_Plus();
                        cp.SenderID = UserInfo.UserID;
                        cp.SenderName = UserInfo.UserName;
                        cp.ReciverID = schedule.SenderID;
                        cp.ReciverName = schedule.SenderName;
                        // Display name comes from the online list by ID; it is empty when the
                        // sender is not in that list.
                        cp.txtReciverName.Text = GetUserNameByID(schedule.SenderID);
                        cp.ReciverIPAndPort = schedule.SenderIPAndPort;
                        cp.ChatLst.Items.Add(new TextBlock() { Text = "日程", Foreground = new SolidColorBrush(Colors.Purple), Width = 300 });
                        cp.ChatLst.Items.Add(new TextBlock() { Text = string.Format("{0} {1}", schedule.SenderName, schedule.CreateDate), Width = 400 });
                        cp.ChatLst.Items.Add(new TextBox() { Text = string.Format("主题：{0}\n内容：{1}", schedule.Title, schedule.Content), Width = 400, IsReadOnly = true });
                        TextBlock tb = new TextBlock()
                        {
                            Text = "立刻阅读",
                            TextWrapping = System.Windows.TextWrapping.Wrap,
                            Foreground = new SolidColorBrush(Colors.Blue),
                            TextDecorations = System.Windows.TextDecorations.Underline,
                            Width = 300,
                            Cursor = Cursors.Hand,
                            Tag = schedule
                        };
                        tb.MouseLeftButtonUp += new MouseButtonEventHandler(chatPaneldoOk);

                        cp.OnClose += new CloseEventHandler(cp_OnClose);
                        SetChatPanelPostion(cp);
                        cp.ChatLst.Items.Add(tb);
                        cp.IsOpen = true;
                        // With automatic display off, the new panel is hidden and registered as
                        // unread, so a later double-click on the sender can find and open it.
                        if (!MainAction.IsAutoShowMessage)
                        {
                            cp.IsOpen = false;
                            unreadchatPanelLst.Add(cp);
                        }
                        cp.ChatLst.UpdateLayout();
                        ScrollViewer sv = cp.ChatLst.GetScrollHost();
                        if (sv != null)
                            sv.ScrollToBottom();
                        cp.message.Focus();
                        // Tracked last, after SetChatPanelPostion, so the panel was not offset
                        // from itself.
                        chatPanelLst.Add(cp);
                    }
                }
            }));
        }

        /// <summary>
        /// 获得离线未读消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void operation_OnGetOfflineUnReadChatMessage(object sender, SocketEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // The batch replaces the previous one; each entry is a hash object read by key:
                // SenderID, MessageType, FullName, CreateDate, Title, Content and BillNumberID.
                offlineChatMessageLst = e.Data as IHashObjectList;

                foreach (IHashObject offMsg in offlineChatMessageLst)
                {
                    lock (chatPanelLst)
                    {
                        // With no panels at all, every message goes straight to a new panel.
                        if (chatPanelLst.Count == 0)
                        {
                            CreateOffChatPanel(offMsg);
                        }
                        else
                        {
                            IsCreate = false;
                            //查找有没有相同发送者ID的聊天面板，并且将离线消息倒入聊天面板中
                            foreach (ChatPanel_Plus cp in chatPanelLst)
                            {
                                // The sender ID is matched against the receiver ID with null
                                // characters turned into spaces and trailing spaces cut, so a
                                // stored "1001\0\0" compares as "1001". There is no break, so
                                // every matching panel receives the message.
                                if (offMsg["SenderID"].ToString() == cp.ReciverID.Replace('\0', ' ').TrimEnd())
                                {
                                    if (offMsg["MessageType"].ToString() == MessageType.ScheduleMessage.ToString())
                                    {
                                        cp.ChatLst.Items.Add(new TextBlock() { Text = "日程", Foreground = new SolidColorBrush(Colors.Purple), Width = 400 });
                                        cp.ChatLst.Items.Add(new TextBlock() { Text = string.Format("{0} {1}", offMsg["FullName"], offMsg["CreateDate"]), Width = 400 });
                                        cp.ChatLst.Items.Add(new TextBox() { Text = string.Format("主题：{0}\n内容：{1}", offMsg["Title"], offMsg["Content"]), Width = 400, IsReadOnly = true });
                                        // An offline schedule only has its ID, taken from
                                        // BillNumberID; that is all the read link hands to
                                        // chatPaneldoOk.
                                        Schedule schedule = new Schedule();
                                        schedule.ID = offMsg["BillNumberID"].ToString();
                                        TextBlock tb = new TextBlock()
                                        {
                                            Text = "立刻阅读",
                                            TextWrapping = System.Windows.TextWrapping.Wrap,
                                            Foreground = new SolidColorBrush(Colors.Blue),
                                            TextDecorations = System.Windows.TextDecorations.Underline,
                                            Width = 300,
                                            Cursor = Cursors.Hand,
                                            Tag = schedule
                                        };
                                        tb.MouseLeftButtonUp += new MouseButtonEventHandler(chatPaneldoOk);
                                        cp.ChatLst.Items.Add(tb);
                                        cp.OnClose += new CloseEventHandler(cp_OnClose);
                                    }
                                    else
                                    {
                                        // Plain messages get a gray line with sender, time and an
                                        // offline tag, then the text in a green read-only box.
                                        TextBlock tb = new TextBlock() { TextWrapping = System.Windows.TextWrapping.Wrap };
                                        tb.Inlines.Add(new Run() { Text = string.Format("{0} {1} [离线]", offMsg["FullName"], offMsg["CreateDate"]), Foreground = new SolidColorBrush(Colors.Gray) });
                                        cp.ChatLst.Items.Add(tb);
                                        TextBox tb2 = new TextBox()
                                        {
                                            Text = offMsg["Content"].ToString(),
                                            TextWrapping = System.Windows.TextWrapping.Wrap,
                                            Foreground = new SolidColorBrush(Colors.Green),
                                            Width = 400,
                                            IsReadOnly = true
                                        };
                                        cp.ChatLst.Items.Add(tb2);
                                    }
                                    cp.ChatLst.UpdateLayout();
                                    ScrollViewer sv = cp.ChatLst.GetScrollHost();
                                    if (sv != null)
                                        sv.ScrollToBottom();
                                    // Matched panels are opened and focused regardless of
                                    // MainAction.IsAutoShowMessage.
                                    cp.IsOpen = true;
                                    cp.message.Focus();
                                    IsCreate = true;
                                }
                            }
                            // No panel took this message, so one is built for its sender; later
                            // messages from the same sender in this batch then match that new
                            // panel, since CreateOffChatPanel tracks it under the normalized ID.
                            if (!IsCreate)
                            {
                                CreateOffChatPanel(offMsg);
                            }
                        }
                    }
                }
            }));
        }

        /// <summary>
        /// 获得离线用户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void operation_OnGetOfflineUserLst(object sender, SocketEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                offchatUserLst = e.Data as HashObjectList;
                lock (offchatUserLst)
                {
                    // The offline group is rebuilt from scratch on every update.
                    this.offlineUsers.Items.Clear();

                    foreach (IHashObject chatUser in offchatUserLst)
                    {
                        // Tag holds the Typeid string rather than a ChatUserInfo;
                        // tb_MouseDoubleLeftButtonDown uses that difference to take its offline
                        // path.
                        TextBlock tb = new TextBlock() { Text = chatUser.GetValue<string>("FullName"), Tag = chatUser.GetValue<string>("Typeid"), TextTrimming = System.Windows.TextTrimming.WordEllipsis };
                        DoubleClick mytb = new DoubleClick(tb);
                        // The wrapper's double-click event opens a conversation; its single-click
                        // event goes to tb_MouseLeftButtonDown, which has an empty body.
                        mytb.mouseLeftDoubleDown += new MouseLeftDoubleDownEventHandler(tb_MouseDoubleLeftButtonDown);
                        mytb.mouseLeftOnceDown += new MouseLeftOnceDownEventHandler(tb_MouseLeftButtonDown);

                        this.offlineUsers.Items.Add(tb);
                    }
                    // The offline group is collapsed after each rebuild.
                    this.offlineUsers.IsExpanded = false;
                }
            }));
        }

        /// <summary>
        /// 获得工具栏链接IM的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void operation_OnGetBillMessaage(object sender, SocketEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                BillMessage billMessage = e.Data as BillMessage;
                lock (chatPanelLst)
                {
                    // Receiver address is SenderIP and Port joined by a colon, the same form
                    // stored in ChatUserInfo.IPAndPort for the lookup below.
                    string reciverIPAndPort = string.Format("{0}:{1}", billMessage.SenderIP, billMessage.Port);
                    foreach (ChatPanel_Plus cp in chatPanelLst)
                    {
                        // Matching uses the raw ID without null handling. A match reopens the
                        // panel, or keeps it hidden if it is unread and automatic display is off,
                        // and return ends the whole queued action so no new panel is built.
                        if (cp.ReciverID == billMessage.SenderID)
                        {
                            cp.IsOpen = true;
                            if (!MainAction.IsAutoShowMessage && unreadchatPanelLst.Contains(cp))
                                cp.IsOpen = false;
                            return;
                        }
                    }
                    ChatPanel_Plus newChatPanel = new ChatPanel_Plus();
                    newChatPanel.ReciverIPAndPort = reciverIPAndPort;
                    // Name comes from the online list by address; it is empty when that address is
                    // not listed.
                    newChatPanel.ReciverName = GetUserNameByIPAndPort(reciverIPAndPort);
                    newChatPanel.SenderName = UserInfo.UserName;
                    newChatPanel.SenderID = UserInfo.UserID;
                    newChatPanel.ReciverID = billMessage.SenderID;
                    newChatPanel.OnClose += new CloseEventHandler(cp_OnClose);
                    SetChatPanelPostion(newChatPanel);
                    newChatPanel.IsOpen = true;
                    if (!MainAction.IsAutoShowMessage)
                    {
                        newChatPanel.IsOpen = false;
                        unreadchatPanelLst.Add(newChatPanel);
                    }
                    chatPanelLst.Add(newChatPanel);
                }
            }));
        }

        /// <summary>
        /// 获得在线用户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void operation_OnGetOnlineUserLst(object sender, SocketEventArgs e)
        {
            // The list is stored and sorted by ID on the calling thread; only the control updates
            // are queued to the dispatcher.
            chatUserLst = e.Data as List<ChatUserInfo>;
            List<ChatUserInfo> chatUserLstSorted = (from u in
                                                        (from chat in chatUserLst select chat)
                                                    orderby u.ID
                                                    select u).ToList<ChatUserInfo>();
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // The rebuild holds locks on the online group and on chatPanelLst, so it cannot
                // interleave with the other handlers that take chatPanelLst.
                lock (this.onlineUsers)
                {
                    lock (chatPanelLst)
                    {
                        this.onlineUsers.Items.Clear();

                        foreach (ChatUserInfo chatUser in chatUserLstSorted)
                        {
                            string text = "";
                            // Null characters in names are turned into spaces and the result
                            // trimmed before the status suffix is added; any state other than
                            // Online or Busy gets the third suffix.
                            switch (chatUser.State)
                            {
                                case UserStatus.Online:
                                    text = chatUser.Name.Replace('\0', ' ').Trim() + "(在线)";
                                    break;
                                case UserStatus.Busy:
                                    text = chatUser.Name.Replace('\0', ' ').Trim() + "(忙碌)";
                                    break;
                                default:
                                    text = chatUser.Name.Replace('\0', ' ').Trim() + "(离开)";
                                    break;
                            }

                            // Tag holds the ChatUserInfo itself, which marks the entry as online
                            // for the double-click handler.
                            TextBlock tb = new TextBlock() { Text = text, Tag = chatUser, TextTrimming = System.Windows.TextTrimming.WordEllipsis };
                            DoubleClick mytb = new DoubleClick(tb);
                            mytb.mouseLeftDoubleDown += new MouseLeftDoubleDownEventHandler(tb_MouseDoubleLeftButtonDown);
                            mytb.mouseLeftOnceDown += new MouseLeftOnceDownEventHandler(tb_MouseLeftButtonDown);

                            this.onlineUsers.Items.Add(tb);
                            // Set inside the loop, so an empty list leaves the group's expansion
                            // as it was.
                            this.onlineUsers.IsExpanded = true;
                        }
                    }
                }
            }));
        }
        #endregion

        /// <summary>
        /// 双击列表/UnReadChatPanelLst/
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tb_MouseDoubleLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TextBlock tb = sender as TextBlock;

            // Online entries carry a ChatUserInfo in Tag and offline entries a Typeid string; the
            // branch picks the key to match on: IP and port for online users, ID for offline ones.
            if (tb.Tag is ChatUserInfo)
            {
                lock (chatPanelLst)
                {
                    ChatUserInfo u = (sender as TextBlock).Tag as ChatUserInfo;
                    foreach (ChatPanel_Plus cp in chatPanelLst)
                    {
                        // A found panel is opened, focused through a queued call and removed from
                        // the unread list; return leaves both the lock and the handler.
                        if (cp.ReciverIPAndPort == u.IPAndPort)
                        {
                            cp.IsOpen = true;
                            cp.Dispatcher.BeginInvoke(new Action(() => { cp.message.Focus(); }));
                            unreadchatPanelLst.Remove(cp);
                            return;
                        }
                    }
                    // A second search covers the unread list with the same address match.
                    lock (unreadchatPanelLst)
                    {
                        foreach (ChatPanel_Plus cp in unreadchatPanelLst)
                        {
                            if (cp.ReciverIPAndPort == u.IPAndPort)
                            {
                                cp.IsOpen = true;
                                cp.Dispatcher.BeginInvoke(new Action(() => { cp.message.Focus(); }));
                                unreadchatPanelLst.Remove(cp);
                                return;
                            }
                        }
                    }
                    // No panel exists for this address, so a visible one is built, positioned and
                    // tracked, with focus queued until it is open.
                    ChatPanel_Plus newChatPanel = new ChatPanel_Plus();
                    newChatPanel.ReciverName = u.Name;
                    newChatPanel.ReciverIPAndPort = u.IPAndPort;
                    newChatPanel.ReciverID = u.ID;
                    newChatPanel.SenderName = UserInfo.UserName;
                    newChatPanel.SenderID = UserInfo.UserID;
                    newChatPanel.OnClose += new CloseEventHandler(cp_OnClose);
                    SetChatPanelPostion(newChatPanel);
                    newChatPanel.IsOpen = true;
                    chatPanelLst.Add(newChatPanel);
                    this.Dispatcher.BeginInvoke(new Action(() => { newChatPanel.message.Focus(); }));
                }
            }
            else
            {
                //找对离线用户对应的聊天对话
                lock (chatPanelLst)
                {
                    foreach (ChatPanel_Plus cp in chatPanelLst)
                    {
                        // Offline entries match on ID with null characters turned into spaces and
                        // trailing spaces cut.
                        if (tb.Tag.ToString() == cp.ReciverID.Replace('\0', ' ').TrimEnd())
                        {
                            cp.IsOpen = true;
                            unreadchatPanelLst.Remove(cp);
                            return;
                        }
                    }
                }
                //创建一个离线对话
                ChatPanel_Plus offchatPanel = new ChatPanel_Plus();
                offchatPanel.ReciverName = tb.Text;
                offchatPanel.txtReciverState.Text = "离线";
                offchatPanel.SenderID = UserInfo.UserID;
                offchatPanel.SenderName = UserInfo.UserName;
                // The offline panel is keyed by the Typeid string and wired to
                // cp_OnSendOffChatMessage for text typed into it.
                offchatPanel.ReciverID = tb.Tag.ToString();
                offchatPanel.OnSendChatMessage += new SendEventHandler(cp_OnSendOffChatMessage);
                offchatPanel.OnClose += new CloseEventHandler(cp_OnClose);
                SetChatPanelPostion(offchatPanel);
                offchatPanel.IsOpen = true;
                chatPanelLst.Add(offchatPanel);
            }
        }

        /// <summary>
        /// 单击列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tb_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {


        }
        /// <summary>
        /// “离线用户”聊天对话中发送离线短消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cp_OnSendOffChatMessage(object sender, RoutedEventArgs e)
        {
            // The sending button carries its panel in Tag, which is how the handler reaches the
            // typed text and both IDs.
            ChatPanel_Plus cp = ((sender as Button).Tag as ChatPanel_Plus);
            // The offline message is assembled from the panel's message text, the ChatMessage type
            // and the receiver and sender IDs.
            OfflineChatMessage offChatMessage = new OfflineChatMessage();
            offChatMessage.Content = cp.message.Text;
            offChatMessage.MessageType = MessageType.ChatMessage.ToString();
            offChatMessage.ReceiverID = cp.ReciverID;
            offChatMessage.SenderID = cp.SenderID;
        }

        /// <summary>
        /// 设置ChatPanel的坐标位置
        /// </summary>
        private void SetChatPanelPostion(ChatPanel_Plus cp)
        {
            lock (chatPanelLst)
            {
                // Cascade: while the last tracked panel's recorded start point, less 10, lies
                // inside the host's actual size, the new panel opens 15 pixels right and down of
                // it; a last panel at (200, 150) gives (215, 165), which is recorded as the new
                // start point. Callers already hold the lock on chatPanelLst, and C# locks are
                // re-entrant on the same thread.
                if (chatPanelLst.Count != 0 && chatPanelLst[chatPanelLst.Count - 1].InitX - 10 < Application.Current.Host.Content.ActualWidth && chatPanelLst[chatPanelLst.Count - 1].InitY - 10 < Application.Current.Host.Content.ActualHeight)
                {
                    cp.HorizontalOffset = chatPanelLst[chatPanelLst.Count - 1].InitX + 15;
                    cp.VerticalOffset = chatPanelLst[chatPanelLst.Count - 1].InitY + 15;
                    cp.InitX = cp.HorizontalOffset;
                    cp.InitY = cp.VerticalOffset;
                }
                else
                {
                    // With no panels, or once the cascade has left the host, the panel goes 300
                    // left and 250 up from the host center: a 1000 by 800 host gives (200, 150).
                    // This branch sets the offsets only; InitX and InitY keep their values.
                    cp.HorizontalOffset = (Application.Current.Host.Content.ActualWidth) / 2.0 - 300;
                    cp.VerticalOffset = (Application.Current.Host.Content.ActualHeight) / 2.0 - 250;
                }
            }
        }

        /// <summary>
        /// 根据离线消息创建聊天面板
        /// </summary>
        /// <param name="offMsg">离线消息</param>
        private void CreateOffChatPanel(IHashObject offMsg)
        {
            ChatPanel_Plus offchatPanel = new ChatPanel_Plus();
            // The message sender becomes the panel's receiver, keyed by its normalized ID so later
            // messages and closes match it.
            offchatPanel.ReciverID = offMsg["SenderID"].ToString().Replace('\0', ' ').TrimEnd();
            offchatPanel.txtReciverName.Text = offMsg["FullName"].ToString();
            // The offline send handler is attached first and detached below if the sender turns
            // out to be online.
            offchatPanel.OnSendChatMessage += new SendEventHandler(cp_OnSendOffChatMessage);
            String offchatRecieveIPAndPort = "离线";
            DebugUtils.TraceDump(string.Format("离线消息发送者ID {0}", offMsg["SenderID"].ToString().Replace('\0', ' ').TrimEnd()));
            // On a match in the online list the panel gets that user's address and the offline
            // send handler is removed; a new delegate for the same method and target removes the
            // earlier one. Without a match the address keeps the marker text set above.
            foreach (ChatUserInfo chatUsers in chatUserLst)
            {
                string chatUserID = chatUsers.ID;
                DebugUtils.TraceDump(chatUserID);
                if (chatUserID.Replace('\0', ' ').TrimEnd() != offMsg["SenderID"].ToString().Replace('\0', ' ').TrimEnd())
                    continue;
                offchatRecieveIPAndPort = chatUsers.IPAndPort;
                offchatPanel.OnSendChatMessage -= new SendEventHandler(cp_OnSendOffChatMessage);
                break;
            }
            offchatPanel.ReciverIPAndPort = offchatRecieveIPAndPort;
            offchatPanel.SenderID = UserInfo.UserID;
            offchatPanel.SenderName = UserInfo.UserName;

            SetChatPanelPostion(offchatPanel);
            offchatPanel.IsOpen = true;
            // With automatic display off, the panel stays hidden and waits in the unread list.
            if (!MainAction.IsAutoShowMessage)
            {
                offchatPanel.IsOpen = false;
                unreadchatPanelLst.Add(offchatPanel);
            }
            offchatPanel.OnClose += new CloseEventHandler(cp_OnClose);

            // Tracked after positioning, so the cascade measured from the previous panel.
            chatPanelLst.Add(offchatPanel);
            // Schedule entries get a header, sender with date, subject with content and a read
            // link; all other types get the gray offline line and the message text.
            if (offMsg["MessageType"].ToString() == MessageType.ScheduleMessage.ToString())
            {
                offchatPanel.ChatLst.Items.Add(new TextBlock() { Text = "日程", Foreground = new SolidColorBrush(Colors.Yellow), Width = 400 });
                offchatPanel.ChatLst.Items.Add(new TextBlock() { Text = string.Format("{0} {1}", offMsg["FullName"], offMsg["CreateDate"]), Width = 400 });
                offchatPanel.ChatLst.Items.Add(new TextBox() { Text = string.Format("主题：{0}\n内容：{1}", offMsg["Title"], offMsg["Content"]), Width = 400, IsReadOnly = true });
                Schedule schedule = new Schedule();
                schedule.ID = offMsg["BillNumberID"].ToString();
                TextBlock tb = new TextBlock()
                {
                    Text = "立刻阅读",
                    TextWrapping = System.Windows.TextWrapping.Wrap,
                    Foreground = new SolidColorBrush(Colors.Blue),
                    TextDecorations = System.Windows.TextDecorations.Underline,
                    Width = 300,
                    Cursor = Cursors.Hand,
                    Tag = schedule
                };
                tb.MouseLeftButtonUp += new MouseButtonEventHandler(chatPaneldoOk);
                offchatPanel.ChatLst.Items.Add(tb);
                offchatPanel.OnClose += new CloseEventHandler(cp_OnClose);
            }
            else
            {
                TextBlock tb = new TextBlock() { TextWrapping = System.Windows.TextWrapping.Wrap };
                tb.Inlines.Add(new Run() { Text = string.Format("{0} {1} [离线]", offMsg["FullName"], offMsg["CreateDate"]), Foreground = new SolidColorBrush(Colors.Gray) });
                offchatPanel.ChatLst.Items.Add(tb);
                TextBox tb2 = new TextBox() { 
                Text = offMsg["Content"].ToString(), 
                TextWrapping = System.Windows.TextWrapping.Wrap,  
                Foreground = new SolidColorBrush(Colors.Green), 
                Width = 300, 
                IsReadOnly = true };
                offchatPanel.ChatLst.Items.Add(tb2);
            }
            // Layout is updated first so scrolling to the bottom includes the content just added.
            offchatPanel.ChatLst.UpdateLayout();
            ScrollViewer sv = offchatPanel.ChatLst.GetScrollHost();
            if (sv != null)
                sv.ScrollToBottom();
            offchatPanel.message.Focus();
        }


        /// <summary>
        /// 日程通知处理单击立刻阅读
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void chatPaneldoOk(object sender, MouseButtonEventArgs e)
        {
            // Tag holds either the full Schedule from a live notice or one with only ID set from
            // an offline message; both go to IMUtils.ChatPanelDoOk as a schedule message.
            Schedule tbtn = (sender as TextBlock).Tag as Schedule;
            IMUtils.ChatPanelDoOk(MessageType.ScheduleMessage, tbtn);
        }

        /// <summary>
        ///根据ip和端口获取用户ID
        /// </summary>
        /// <param name="ipandport">IP和端口</param>
        ///<returns>用户ID</returns>
        private string GetUserIDByIPAndPort(string ipandport)
        {
            // Linear scan of the online list where the first hit wins, comparing the raw address;
            // an empty string means no entry matched.
            foreach (ChatUserInfo chatUser in chatUserLst)
            {
                if (ipandport == chatUser.IPAndPort)
                    return chatUser.ID;
            }

            return string.Empty;
        }

        /// <summary>
        ///根据ID获取姓名
        /// </summary>
        /// <param name="id">用户ID</param>
        ///<returns>姓名</returns>
        private string GetUserNameByID(string id)
        {
            foreach (ChatUserInfo chatUser in chatUserLst)
            {
                // Stored IDs have null characters turned into spaces and are trimmed at both ends
                // before comparison; id is used as given.
                if (id == chatUser.ID.Replace('\0', ' ').Trim())
                    return chatUser.Name;
            }
            return string.Empty;
        }

        /// <summary>
        ///根据IP和端口获取姓名
        /// </summary>
        /// <param name="ipandport">IP和端口</param>
        ///<returns>姓名</returns>
        private string GetUserNameByIPAndPort(string ipandport)
        {
            foreach (ChatUserInfo chatUser in chatUserLst)
            {
                // Stored addresses are normalized the same way before comparison with ipandport.
                if (ipandport == chatUser.IPAndPort.Replace('\0', ' ').Trim())
                    return chatUser.Name;
            }

            return string.Empty;
        }

        /// <summary>
        /// ChatPanel关闭事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cp_OnClose(object sender, RoutedEventArgs e)
        {
            // The closing panel is hidden and the first tracked panel with the same normalized
            // receiver ID is dropped; returning right after Remove keeps the foreach from stepping
            // on over a changed list, which would throw.
            ChatPanel_Plus cp = sender as ChatPanel_Plus;
            cp.IsOpen = false;
            lock (chatPanelLst)
            {
                foreach (ChatPanel_Plus chat in chatPanelLst)
                {
                    if (chat.ReciverID.Replace('\0', ' ').TrimEnd() == cp.ReciverID.Replace('\0', ' ').TrimEnd())
                    {
                        chatPanelLst.Remove(chat);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The control's position is its popup's horizontal offset.
        /// </summary>
        public double HorizontalOffset
        {
            get
            {
                return popUp.HorizontalOffset;
            }
            set
            {
                popUp.HorizontalOffset = value;
            }
        }

        /// <summary>
        /// The control's position is its popup's vertical offset.
        /// </summary>
        public double VerticalOffset
        {
            get
            {
                return popUp.VerticalOffset;
            }
            set
            {
                popUp.VerticalOffset = value;
            }
        }

        /// <summary>
        /// Exposes the live unread list; the setter swaps the instance that the handlers add to and
        /// search.
        /// </summary>
        public List<ChatPanel_Plus> UnReadChatPanelLst
        {
            get
            {
                return unreadchatPanelLst;
            }
            set
            {
                unreadchatPanelLst = value;
            }
        }

        /// <summary>
        /// Exposes the live panel list, the same instance the handlers lock on.
        /// </summary>
        public List<ChatPanel_Plus> ChatPanelLst
        {
            get
            {
                return chatPanelLst;
            }
        }

        /// <summary>
        /// Opening the hosting popup is what makes the control visible.
        /// </summary>
        public void Show()
        {
            popUp.IsOpen = true;
        }

        public void Hide()
        {
            popUp.IsOpen = false;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void Canvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The pointer position relative to the root is recorded as the drag origin, and the
            // canvas captures the mouse so moves and the release reach it even outside its bounds.
            beginX = e.GetPosition(null).X;
            beginY = e.GetPosition(null).Y;
            IsDrag = true;
            (sender as Canvas).CaptureMouse();
            // A fixed size gives Canvas_MouseMove concrete Width and Height values for its edge
            // clamping.
            this.Width = 243;
            this.Height = 522;
        }


        private void Canvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Ending the drag also releases the capture taken on press.
            IsDrag = false;
            (sender as Canvas).ReleaseMouseCapture();
        }

        private void Canvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (!IsDrag)
                return;
            // Each move shifts the popup by the pointer delta since the last event: a popup at 100
            // with origin 10 and the pointer now at 30 moves to 120.
            double screenX = e.GetPosition(null).X;
            double screenY = e.GetPosition(null).Y;
            double px = (double)popUp.GetValue(Popup.HorizontalOffsetProperty);
            double py = (double)popUp.GetValue(Popup.VerticalOffsetProperty);
            // The edge checks below test the popup's current position, not the new one, and pin
            // whichever axis has crossed: top to 0, bottom to host height minus control height,
            // left to 0, right to host width minus control width.
            double offsetX = px + screenX - beginX;
            double offsetY = py + screenY - beginY;

            //当聊天窗口Y轴拖拽到窗体上方时,并且鼠标还在拖拽，则整个窗口Y轴固定
            if (py < 0)
            {
                offsetX = px + screenX - beginX;
                offsetY = 0;
            }
            //当聊天窗口Y轴拖拽到窗体下方时,并且鼠标还在拖拽，则整个窗口Y轴固定
            if (py > Application.Current.Host.Content.ActualHeight - this.Height)
            {
                offsetX = px + screenX - beginX;
                offsetY = Application.Current.Host.Content.ActualHeight - this.Height;
            }
            //当聊天窗口X轴拖拽到窗体左边时,并且鼠标还在拖拽，则整个窗口X轴固定
            if (px < 0)
            {
                offsetX = 0;
                offsetY = py + screenY - beginY;
            }
            //当聊天窗口X轴拖拽到窗体右侧时,并且鼠标还在拖拽，则整个窗口X轴固定
            if (px > Application.Current.Host.Content.ActualWidth - this.Width)
            {
                offsetX = Application.Current.Host.Content.ActualWidth - this.Width;
                offsetY = py + screenY - beginY;
            }

            popUp.SetValue(Popup.HorizontalOffsetProperty, offsetX);
            popUp.SetValue(Popup.VerticalOffsetProperty, offsetY);
            // The origin moves to the current pointer so the next event applies only new movement.
            beginX = screenX;
            beginY = screenY;
        }

        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Pressing the image closes the whole panel popup.
            popUp.IsOpen = false;
        }

        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing over the image also ends any drag in progress.
            IsDrag = false;
        }

        private void SendMulMessage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void cbxState_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (cbxState.SelectedIndex)
            {
                case 0: //在线
                    break;
                case 1: //忙碌
                    break;
            }
        }
    }
}
