/*
 * Runs a popup instant-messaging panel that is fed by a polling event instead of a socket
 * connection. Each poll can bring new messages, the online and offline user lists, a login time
 * limit and an online count. Each message is turned into a formatted paragraph according to its
 * "messagetype" and routed into a per-sender ChatPanel_Plus, which is created and positioned on
 * first use and reused afterwards. chatPanelLst holds the chat panels keyed by ReciverID, and
 * unreadchatPanelLst holds panels created while automatic display is off. The control sits inside
 * its own Popup, so showing, closing, offsets and dragging all act on that popup, while OnlineUser
 * caches the last online list for IP, state and address lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using System.Collections;
using Carpa.Net;
using AlsaLix;
using System.IO;
using CarpaClient.Plug;
using Primitives = System.Windows.Controls.Primitives;
using Label = Galbenia.Windows.Controls.Label;
using Run = System.Windows.Documents.Run;

namespace CarpaClient.IM
{
    public partial class AlsaLix_Main_NoSocket : UserControl
    {
        #region Fields
        /// <summary>
        /// Host popup created in InitUI with this control as its child; Show, the close image and
        /// the drag handlers open, close and move it.
        /// </summary>
        Primitives.Popup popUp;
        /// <summary>
        /// Set by a mouse-down on the canvas and cleared by a mouse-up on the canvas or the close
        /// image; Canvas_MouseMove only moves the popup while it is true.
        /// </summary>
        bool IsDrag = false;
        /// <summary>
        /// Static, so one lock object is shared by every instance; it makes BindOffLineUser calls
        /// from polling run one at a time.
        /// </summary>
        private static readonly object _OffUserLock = new object();
        /// <summary>
        /// The creation paths in ShowMessageList and ShowChatPanel first look for an existing panel
        /// with the same ReciverID, so each ReciverID normally has at most one entry here.
        /// </summary>
        private List<ChatPanel_Plus> chatPanelLst = new List<ChatPanel_Plus>();
        /// <summary>
        /// Panels created by ShowMessageList while MainAction.IsAutoShowMessage is false are added
        /// here as well as to chatPanelLst; they stay closed on later messages until ShowChatPanel
        /// opens them and removes them from this list.
        /// </summary>
        private List<ChatPanel_Plus> unreadchatPanelLst = new List<ChatPanel_Plus>();
        /// <summary>
        /// Pointer position, in root coordinates, at the last drag step; each move applies the
        /// delta from it to the popup offsets and then overwrites it.
        /// </summary>
        double beginX, beginY;
        /// <summary>
        /// The list handed to the constructor, kept after it has been processed.
        /// </summary>
        IList offlineMessage;
        /// <summary>
        /// Last non-null online user list from polling; it stays null until a poll carries one, and
        /// the IP, state and address lookups receive it as it stands.
        /// </summary>
        IList OnlineUser;
        #endregion
        #region Properties
        /// <summary>
        /// 未读消息的聊天窗口集合
        /// </summary>
        public List<ChatPanel_Plus> UnReadChatPanelLst
        {
            // Callers can replace the whole list; ShowMessageList and ShowChatPanel always work on
            // whatever list the field holds at that moment.
            get { return unreadchatPanelLst; }
            set { unreadchatPanelLst = value; }
        }

        /// <summary>
        /// Exposes the live list rather than a snapshot, so callers see every later add and remove.
        /// </summary>
        public List<ChatPanel_Plus> ChatPanelLst
        {
            get { return chatPanelLst; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// Takes the messages to show at startup; the panels they open are created immediately
        /// during construction.
        /// </summary>
        public AlsaLix_Main_NoSocket(IList offlineMessage)
        {
            // Must run before InitUI, because InitUI writes to the named elements UserName and
            // cbxState defined in the markup.
            InitializeComponent();
            InitUI();
            this.offlineMessage = offlineMessage;
            // Startup messages take the same path as polled ones, so each opens or updates its
            // sender's chat panel and is deleted through the utilities.
            ProcessMessages(offlineMessage);
        }

        #endregion

        #region Methods

        #region 方法
        /// <summary>
        /// 初始化UI
        /// </summary>
        void InitUI()
        {
            // Wrapping the control in a popup means it is only visible while popUp.IsOpen is true,
            // which Show sets.
            popUp = new Primitives.Popup();

            popUp.Child = this;
            popUp.AllowDrop = true;

            UserName.Text = UserInfo.UserName;

            cbxState.SelectedIndex = 0;
            // From here on, every polling event updates this instance's user lists and chat
            // panels.
            MainAction.iMNoSockUtils.OnPolling += new PollingEventHandler(iMNoSockUtils_OnPolling);
        }

        /// <summary>
        /// Messages are handled only while MainAction.Autowindow is true, but the user lists, the
        /// login timer and the cached online list are refreshed on every poll.
        /// </summary>
        void iMNoSockUtils_OnPolling(object sender, PollingEventArgs e)
        {
            //MainAction.Autowindow为整个IM界面的打开/关闭 的标识
            if (MainAction.Autowindow == true)
            {
                // This runs before OnlineUser is replaced below, so a panel opened for a new
                // message takes its sender IP and state from the previous poll's list.
                ProcessMessages(e.Messages);
                if (e.Messages != null)
                    if (e.Messages.Count != 0)
                    {
                        // The sound plays only for a non-empty batch and only when
                        // MainAction.playmsg is on.
                        if (MainAction.playmsg == true)
                            MainAction.iMNoSockUtils.PalyMsg();
                    }
            }

            // Rebuilds the online list and resets the state text of every open chat panel from the
            // new list.
            BindOnLineUser(e.OnlineUses);
            // The offline rebuild runs under the shared static lock.
            lock (_OffUserLock)
            {
                BindOffLineUser(e.OfflineUsers);
            }
            // Passes the poll's limit time to MainAction on every poll, whether or not messages
            // arrived.
            MainAction.CheckLoginTimer(e.LimitTime);
            // The cache and MainAction.onlineUsersCount change only when the poll carries an
            // online list, so a poll without one keeps the previous values.
            if (e.OnlineUses != null)
            {
                OnlineUser = e.OnlineUses;
                MainAction.onlineUsersCount = e.OnlineUsersCount;
            }
        }

        /// <summary>
        /// 刷新左面板聊天窗口状态
        /// </summary>
        /// <param name="_onlineUser"></param>
        void UpdateChatPanelState(IList _onlineUser)
        {
            // A null list leaves every panel's state text as it was.
            if (_onlineUser == null)
                return;
            for (int i = chatPanelLst.Count - 1; i >= 0; i--)
            {
                // Online test on the trimmed ReciverID; when online, the matching entry's State is
                // shown, and "(在线)" is kept when no entry has that UserID or the State field is
                // missing. Example: ReciverID " 42 " is trimmed to "42", and an entry with UserID
                // "42" supplies its State text.
                if (MainAction.iMNoSockUtils.VaildUser(chatPanelLst[i].ReciverID.Trim(),_onlineUser))//在线
                {
                    string state = "(在线)";
                    foreach (IHashObject user in _onlineUser)
                    {
                        if (user.GetValue<string>("UserID", string.Empty) == chatPanelLst[i].ReciverID.Trim())
                        {
                            state = user.GetValue<string>("State", "(在线)");
                            break;
                        }
                    }
                    chatPanelLst[i].txtReciverState.Text = state;
                }
                else//离线
                {
                    // Every panel whose receiver fails the online test gets the offline text,
                    // including panels opened from the offline list.
                    chatPanelLst[i].txtReciverState.Text = "(离线)";
                }
            }
        }
        /// <summary>
        /// 是否需要绑定
        /// </summary>
        /// <param name="onlineusers"></param>
        /// <returns></returns>
        bool IsBind(IList onlineusers)
        {
            // Returns true when the online list box is empty, or when some user in the argument
            // has no item whose Tag string equals that user's UserID. Example: item tags "1" and
            // "2" with users 1 and 3: user 1 matches at i=0 and breaks, while user 3 reaches the
            // last index unmatched, so the method returns true. An empty argument with a non-empty
            // box returns false.
            if (onlineUsers.Items.Count == 0)
                return true;


            foreach (IHashObject obj in onlineusers)
            {
                for (int i = 0; i < onlineUsers.Items.Count; i++)
                {
                    if (((TextBlock)onlineUsers.Items[i]).Tag.ToString() == obj.GetValue<string>("UserID", string.Empty))
                    {
                        break;
                    }
                    if (i == onlineUsers.Items.Count - 1)
                        return true;
                }
            }
            return false;
        }
        public void ProcessMessages(IList messages)
        {
            // A null batch does nothing, not even the server-side delete.
            if (messages == null)
                return;
            foreach (IHashObject obj in messages)
            {
                // GetValue<int> is read without a default. Types outside 0 to 4 produce no
                // paragraph but still reach the delete call below.
                switch (obj.GetValue<int>("messagetype"))
                {
                    case 0://聊天消息
                        ShowChatMessage(obj);
                        break;
                    case 1://单据消息
                        ShowBillMessage(obj);
                        break;
                    case 3://OA消息
                        ShowOAMessage(obj);
                        break;
                    case 2://日程消息
                        ShowScheduleMessage(obj);
                        break;
                    case 4://待审核单据消息
                        ShowAuditingMessage(obj);
                        break;
                }
                // Each message is deleted on the client after it has been displayed, whatever its
                // type.
                MainAction.iMNoSockUtils.DelteClientUserMessage(obj);
            }
            // The whole batch goes to the service in one call; the completion callback is empty,
            // so nothing runs when it finishes.
            MainAction.iMNoSockUtils.Service.DeleteSameUserMessage(messages,
                () =>
                {
                });
        }

        /// <summary>
        /// 显示聊天消息
        /// </summary>
        /// <param name="message"></param>
        void ShowChatMessage(IHashObject message)
        {
            // Builds two runs: a blue header with sender name and creation date ending in a line
            // break, then the content indented by two spaces in black. Chat messages get no action
            // link.
            Paragraph paragraph = new Paragraph();
            Span span = new Span();
            span.Inlines.Add(new Run()
            {
                Text = string.Format("{0}   {1}\r\n", message.GetValue<string>("sendername", string.Empty), message.GetValue<string>("createdate", string.Empty)),
                Foreground = new SolidColorBrush(Colors.Blue),
                FontSize = 12
            });
            span.Inlines.Add(new Run()
            {
                Text = string.Format("  {0}", message.GetValue<string>("content", string.Empty)),
                Foreground = new SolidColorBrush(Colors.Black),
                FontSize = 12
            });

            paragraph.Inlines.Add(span);

            ShowMessageList(message, paragraph);
        }
        /// <summary>
        /// Same layout as a chat message, except that a fixed label takes the place of the sender
        /// name in the header.
        /// </summary>
        void ShowBillMessage(IHashObject message)
        {
            Paragraph paragraph = new Paragraph();
            Span span = new Span();
            span.Inlines.Add(new Run()
            {
                Text = string.Format("{0}   {1}\r\n", "单据信息", message.GetValue<string>("createdate", string.Empty)),
                Foreground = new SolidColorBrush(Colors.Blue),
                FontSize = 12
            });
            span.Inlines.Add(new Run()
            {
                Text = string.Format("  {0}", message.GetValue<string>("content", string.Empty)),
                Foreground = new SolidColorBrush(Colors.Black),
                FontSize = 12
            });

            paragraph.Inlines.Add(span);

            ShowMessageList(message, paragraph);
        }


        /// <summary>
        /// 显示有待审核单据消息提示
        /// </summary>
        /// <param name="message"></param>
        void ShowAuditingMessage(IHashObject message)
        {
            // The header is followed by a fixed line, then title and content, then a green "立刻阅读"
            // link; a "查看单据" link is added when the message carries a bill number.
            Paragraph paragraph = new Paragraph();
            Span span = new Span();
            span.Inlines.Add(new Run()
            {
                Text = string.Format("{0}   {1}\r\n", message.GetValue<string>("sendername", string.Empty), message.GetValue<string>("createdate", string.Empty)),
                Foreground = new SolidColorBrush(Colors.Blue),
                FontSize = 12
            });
            span.Inlines.Add(new Run()
            {
                Text = "  待审核单据\r",
                Foreground = new SolidColorBrush(Colors.Black),
                FontSize = 12
            });

            span.Inlines.Add(new Run()
            {
                Text = string.Format("  主题：{0}\n  内容：{1}\r  ", message.GetValue<string>("title", string.Empty), message.GetValue<string>("content", string.Empty)),
                Foreground = new SolidColorBrush(Colors.Black),
                FontSize = 12
            });

            Label labelDoOk = new Label();
            labelDoOk.Text = "立刻阅读";
            labelDoOk.TextColor = "#FF008000";
            // The whole message is stored in Tag, because chatPanelAuditingMessage needs both
            // typeid and senderid from it.
            labelDoOk.Tag = message;
            labelDoOk.UnderlineFont = true;
            labelDoOk.Click += new EventHandler(chatPanelAuditingMessage);

            paragraph.Inlines.Add(span);
            InlineUIContainer drinkLabelContainer = new InlineUIContainer();
            drinkLabelContainer.Child = labelDoOk;
            paragraph.Inlines.Add(drinkLabelContainer);

            //查看单据
            int billnumberid = message.GetValue<int>("billnumberid",0);
            // A missing billnumberid defaults to 0, so no second link is added.
            if (billnumberid > 0) 
            {
                Label labelDoSee = new Label();
                labelDoSee.Text = "查看单据";
                labelDoSee.TextColor = "#FF008000";
                labelDoSee.Tag = message;
                labelDoSee.UnderlineFont = true;
                labelDoSee.Click += new EventHandler(
                    (sender, ee) =>
                    {
                        // Opens the bill view with the whole message, then closes the chat panel
                        // of the message's sender.
                        IHashObject dataInfo = ((Label)sender).Tag as HashObject;
                        IMUtils.ChatPanelDoOk(MessageType.AuditingBill, dataInfo);

                        //关闭聊天窗口
                        ChatPanel_Plus chatPanel = FindChatPanel(dataInfo.GetValue<string>("senderid"));
                        // The window is looked up by senderid and closed when it still exists.
                        if (chatPanel != null)
                            chatPanel.CloseCurrent();
                    });
                InlineUIContainer drinkLabelContainerBILL = new InlineUIContainer();
                drinkLabelContainerBILL.Child = labelDoSee;

                // A plain space keeps the two links apart.
                paragraph.Inlines.Add(" ");

                paragraph.Inlines.Add(drinkLabelContainerBILL);
            }

            // The paragraph goes to the sender's panel, creating the panel if it does not exist
            // yet.
            ShowMessageList(message, paragraph);

            // Show and the start of a drag set the size back to 262 by 580.
            this.Width = 243d;//扩大窗口宽度
            this.Height = 522d;
        }

        /// <summary>
        /// 显示OA消息
        /// </summary>
        /// <param name="message"></param>
        void ShowOAMessage(IHashObject message)
        {
            // Layout is a header and the content, then a magenta "点击查看" link that opens the OA
            // item.
            Paragraph paragraph = new Paragraph();
            Span span = new Span();
            span.Inlines.Add(new Run()
            {
                Text = string.Format("{0}   {1}\r\n", message.GetValue<string>("sendername", string.Empty), message.GetValue<string>("createdate", string.Empty)),
                Foreground = new SolidColorBrush(Colors.Blue),
                FontSize = 12
            });
            span.Inlines.Add(new Run()
            {
                Text = string.Format("  {0}\r  ", message.GetValue<string>("content", string.Empty)),
                Foreground = new SolidColorBrush(Colors.Black),
                FontSize = 12
            });

            Label labelDoOk = new Label();
            labelDoOk.Text = "点击查看";
            labelDoOk.TextColor = "#FFFF00FF";
            // Only the typeid string is stored; chatPanledoOkForOA calls ToString on it.
            labelDoOk.Tag = message.GetValue<string>("typeid", string.Empty); ;
            labelDoOk.UnderlineFont = true;
            labelDoOk.Click += new EventHandler(chatPanledoOkForOA);

            paragraph.Inlines.Add(span);
            InlineUIContainer drinkLabelContainer = new InlineUIContainer();
            drinkLabelContainer.Child = labelDoOk;
            paragraph.Inlines.Add(drinkLabelContainer);

            ShowMessageList(message, paragraph);

            this.Width = 243d;//扩大窗口宽度
            this.Height = 522d;
        }
        /// <summary>
        /// 显示日程消息
        /// </summary>
        /// <param name="message"></param>
        void ShowScheduleMessage(IHashObject message)
        {
            Paragraph paragraph = new Paragraph();
            Span span = new Span();
            span.Inlines.Add(new Run()
            {
                Text = string.Format("{0}   {1}\r\n", message.GetValue<string>("sendername", string.Empty), message.GetValue<string>("createdate", string.Empty)),
                Foreground = new SolidColorBrush(Colors.Blue),
                FontSize = 12
            });
            span.Inlines.Add(new Run()
            {
                Text = "  日程\r",
                Foreground = new SolidColorBrush(Colors.Black),
                FontSize = 12
            });

            // Content is cut with AppUtils.Left to 30, and "..." is appended when the full content
            // is 30 characters or longer. Example: 45 characters get the ellipsis, 29 do not, and
            // exactly 30 still do.
            string three_point = message.GetValue<string>("content", string.Empty).Length >= 30 ? "..." : string.Empty;
            span.Inlines.Add(new Run()
            {
                Text = string.Format("  主题：{0}\n  内容：{1}\r  ", message.GetValue<string>("title", string.Empty), AppUtils.Left(message.GetValue<string>("content", string.Empty), 30) + three_point),
                Foreground = new SolidColorBrush(Colors.Black),
                FontSize = 12
            });

            Label labelDoOk = new Label();
            labelDoOk.Text = "立刻阅读";
            labelDoOk.TextColor = "#FF008000";
            // Only the typeid string is stored; chatPaneldoOk checks the schedule permission
            // before opening it.
            labelDoOk.Tag = message.GetValue<string>("typeid", string.Empty);
            labelDoOk.UnderlineFont = true;
            labelDoOk.Click += new EventHandler(chatPaneldoOk);

            paragraph.Inlines.Add(span);
            InlineUIContainer drinkLabelContainer = new InlineUIContainer();
            drinkLabelContainer.Child = labelDoOk;
            paragraph.Inlines.Add(drinkLabelContainer);

            ShowMessageList(message, paragraph);

            this.Width = 243d;//扩大窗口宽度
            this.Height = 522d;
        }

        /// <summary>
        /// 显示消息列表
        /// </summary>
        /// <param name="message"></param>
        /// <param name="paragraph"></param>
        void ShowMessageList(IHashObject message, Paragraph paragraph)
        {
            // A missing senderid becomes an empty string, and that empty ID is used both for the
            // lookup and as ReciverID of a new panel.
            ChatPanel_Plus cpp = FindChatPanel(message.GetValue<string>("senderid", string.Empty));

            if (cpp == null)
            {
                // For a new panel the message's sender becomes the receiver and the logged-in user
                // the sender, and the send and close handlers are attached.
                ChatPanel_Plus newcpp = new ChatPanel_Plus();
                newcpp.OnSendChatMessage += new SendEventHandler(cp_OnSendChatMessage);
                newcpp.OnClose += new CloseEventHandler(cp_OnClose);

                newcpp.ReciverID = message.GetValue<string>("senderid", string.Empty);
                newcpp.SenderID = UserInfo.UserID;
                newcpp.SenderName = UserInfo.UserName;

                // The IP comes from the cached online list; Tag is left unset when the lookup
                // returns null or an empty string.
                string ipaddress = MainAction.iMNoSockUtils.GetUserIP(message.GetValue<string>("senderid", string.Empty), OnlineUser);
                /*在线的用户列表查找不到发送者，如发送者不在线,发消息的时候,就会报红色。原因是没有IP*/
                newcpp.txtReciverIP.Text = ipaddress;
                if (!string.IsNullOrEmpty(ipaddress))
                    newcpp.txtReciverIP.Tag = ipaddress;

                newcpp.txtReciverName.Text = message.GetValue<string>("sendername", string.Empty);
                // Online senders get the state reported by GetUserSate; everyone else gets the
                // offline text.
                if (MainAction.iMNoSockUtils.VaildUser(message.GetValue<string>("senderid", string.Empty), OnlineUser))//在线
                    newcpp.txtReciverState.Text = MainAction.iMNoSockUtils.GetUserSate(message.GetValue<string>("senderid", string.Empty), OnlineUser);
                else//离线
                    newcpp.txtReciverState.Text = "(离线)";
                // The position is computed before the panel joins chatPanelLst, so the cascade
                // steps off the previously added panel.
                SetChatPanelPostion(newcpp);
                newcpp.IsOpen = true;

                newcpp.RtbMessageList.Blocks.Add(paragraph);
                // Scrolls only after the paragraph has been added, so the newest line is the one
                // visible.
                RestChatPanelScrollBarBottom(newcpp);
                // Focus is deferred through the dispatcher so it runs after the panel is shown;
                // the close button gets focus first and the message box ends up with it.
                this.Dispatcher.BeginInvoke(() => {
                    newcpp.btnClose.Focus();
                    newcpp.message.Focus();
                });
                // Added in both modes; with automatic display off the panel is closed again and
                // also queued as unread.
                chatPanelLst.Add(newcpp);

                if (!MainAction.IsAutoShowMessage)
                {
                    newcpp.IsOpen = false;
                    unreadchatPanelLst.Add(newcpp);
                }
            }
            else
            {
                // An existing panel is reopened and its IP and state are refreshed from the
                // current cache before the paragraph is appended.
                cpp.IsOpen = true;

                string ipaddress = MainAction.iMNoSockUtils.GetUserIP(message.GetValue<string>("senderid", string.Empty), OnlineUser);
                /*在线的用户列表查找不到发送者，如发送者不在线,发消息的时候,就会报红色。原因是没有IP*/
                cpp.txtReciverIP.Text = ipaddress;
                if (!string.IsNullOrEmpty(ipaddress))
                    cpp.txtReciverIP.Tag = ipaddress;

                if (MainAction.iMNoSockUtils.VaildUser(message.GetValue<string>("senderid", string.Empty), OnlineUser))//在线
                    cpp.txtReciverState.Text = MainAction.iMNoSockUtils.GetUserSate(message.GetValue<string>("senderid", string.Empty), OnlineUser);
                else//离线
                    cpp.txtReciverState.Text = "(离线)";
                cpp.RtbMessageList.Blocks.Add(paragraph);
                RestChatPanelScrollBarBottom(cpp);

                this.Dispatcher.BeginInvoke(() => {
                    cpp.btnClose.Focus();
                    cpp.message.Focus();
                });
                if (!MainAction.IsAutoShowMessage)
                {
                    // A panel still queued as unread ends up closed again, so new messages pile up
                    // in it until the user opens it from the list.
                    if (unreadchatPanelLst.Contains(cpp))
                        cpp.IsOpen = false;
                }

            }
        }

        /// <summary>
        /// 重置聊天窗口显示内容的滚动条位置在底部
        /// </summary>
        /// <param name="chatPanel"></param>
        public void RestChatPanelScrollBarBottom(ChatPanel_Plus chatPanel)
        {
            // Selecting everything and then collapsing the selection to its end puts the caret
            // after the last block, so the box scrolls to the bottom; UpdateLayout applies that
            // right away.
            chatPanel.RtbMessageList.SelectAll();
            chatPanel.RtbMessageList.Selection.Select(chatPanel.RtbMessageList.Selection.End, chatPanel.RtbMessageList.Selection.End);
            chatPanel.UpdateLayout();
        }
        /// <summary>
        /// 立刻阅读(日程)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void chatPaneldoOk(object sender, EventArgs e)
        {
            // Without the schedule permission only a message box is shown and nothing is opened.
            if (!Limit.LIMIT_CRM_DATE_MANAGE)
            {
                Galbenia.Windows.Common.MessageBox.Show("您没有日程查看权限");
                return;
            }
            string typeid = ((sender as Label).Tag).ToString(); ;
            IMUtils.ChatPanelDoOk(MessageType.ScheduleMessage, typeid);
        }

        /// <summary>
        /// 立刻阅读(有待审单据消息提示)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void chatPanelAuditingMessage(object sender, EventArgs e)
        {
            // Tag must hold the HashObject set by ShowAuditingMessage; the item is opened by
            // typeid, then the sender's chat panel is closed.
            IHashObject dataInfo = ((sender as Label).Tag) as HashObject;
            IMUtils.ChatPanelDoOk(MessageType.AuditingMessage, dataInfo.GetValue<string>("typeid", string.Empty));
            //关闭聊天窗口
            ChatPanel_Plus chatPanel = FindChatPanel(dataInfo.GetValue<string>("senderid"));
            if (chatPanel != null)
                chatPanel.CloseCurrent();
        }

        /// <summary>
        ///  立刻阅读(OA消息)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void chatPanledoOkForOA(object sender, EventArgs e)
        {
            // Tag holds the typeid string set in ShowOAMessage.
            string typeid = ((sender as Label).Tag).ToString();
            IMUtils.ChatPanelDoOk(MessageType.OAMessage, typeid);
        }

        /// <summary>
        /// Scans from the newest panel to the oldest under a lock on the list object and returns
        /// the first panel whose ReciverID equals the argument exactly, with no trimming; it
        /// returns null when none matches. The finally block releases the lock on both the return
        /// path and the fall-through.
        /// </summary>
        public ChatPanel_Plus FindChatPanel(string userid)
        {
            bool lockTaken = false;
            try
            {
                // The assignment writes the field back into itself, so the current list object is
                // the lock; lockTaken tells the finally block whether Exit must run.
                Monitor.Enter(chatPanelLst = chatPanelLst, ref lockTaken);
                for (int i = chatPanelLst.Count - 1; i >= 0; i--)
                {
                    ChatPanel_Plus cpp = chatPanelLst[i];
                    if (cpp.ReciverID == userid)
                        return cpp;
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(chatPanelLst);
            }
            return null;
        }
        /// <summary>
        /// 设置 ChatPanel 位置
        /// </summary>
        /// <param name="cpp"></param>
        private void SetChatPanelPostion(ChatPanel_Plus cpp)
        {
            // The first panel is centred: offsets are half the host content size minus 300 and
            // 250. Example: 1280 by 800 gives 340 and 150. Later panels cascade 15 pixels right
            // and down from the last panel's InitX and InitY while those, minus 10, are still
            // inside the host; otherwise they are centred.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(chatPanelLst = chatPanelLst, ref lockTaken);
                if (chatPanelLst.Count == 0)
                {
                    cpp.HorizontalOffset = Application.Current.Host.Content.ActualWidth / 2 - 300;
                    cpp.VerticalOffset = Application.Current.Host.Content.ActualHeight / 2 - 250;
                }
                else
                {
                    if (chatPanelLst[chatPanelLst.Count - 1].InitX - 10 < Application.Current.Host.Content.ActualWidth && chatPanelLst[chatPanelLst.Count - 1].InitY - 10 < Application.Current.Host.Content.ActualHeight)
                    {
                        // Only the cascade branch writes InitX and InitY. A centred panel keeps
                        // whatever those already hold, and the next cascade step starts from them.
                        // Example: last InitX 500 and InitY 300 give 515 and 315.
                        cpp.HorizontalOffset = chatPanelLst[chatPanelLst.Count - 1].InitX + 15;
                        cpp.VerticalOffset = chatPanelLst[chatPanelLst.Count - 1].InitY + 15;
                        cpp.InitX = cpp.HorizontalOffset;
                        cpp.InitY = cpp.VerticalOffset;
                    }
                    else
                    {
                        cpp.HorizontalOffset = Application.Current.Host.Content.ActualWidth / 2 - 300;
                        cpp.VerticalOffset = Application.Current.Host.Content.ActualHeight / 2 - 250;
                    }
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(chatPanelLst);
            }
        }
        #endregion

        #region 属性

        /// <summary>
        /// popup X轴偏移量
        /// </summary>
        public double HorizontalOffset
        {
            // Reads and writes go straight through to the popup, so they move the whole control.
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
        /// popup Y轴偏移量
        /// </summary>
        public double VerticalOffset
        {
            // Same pass-through as HorizontalOffset, for the vertical axis.
            get
            {
                return popUp.VerticalOffset;
            }
            set
            {
                popUp.VerticalOffset = value;
            }
        }

        #endregion

        #region Bind
        /// <summary>
        /// 绑定在线操作员
        /// </summary>
        /// <param name="OnlineUser"></param>
        void BindOnLineUser(IList OnlineUser)//用户上下线，不是消息到来
        {

            // A null list leaves the current items and header unchanged.
            if (OnlineUser == null)
                return;

            // The list box is rebuilt from scratch on every poll that brings a list.
            onlineUsers.Items.Clear();

            {
                // The header shows the count of entries in the list received.
                onlineUsers.Header = string.Format("在线操作员 [{0}]", OnlineUser.Count);

                for (int i = 0; i < OnlineUser.Count; i++)
                {
                    HashObject ob = new HashObject();
                    // Each entry is read as a HashObject; the item text is UserName and State
                    // separated by two spaces, and the entry itself goes in Tag for ShowChatPanel.
                    ob = OnlineUser[i] as HashObject;
                    TextBlock tb = new TextBlock()
                    {
                        Text = string.Format("{0}  {1}", ob["UserName"], ob["State"]),
                        Tag = ob,
                        TextTrimming = TextTrimming.WordEllipsis,//文本超出后自动切换为...
                        Width = 150
                    };
                    // The tooltip shows login time, online time, and address with the IP in
                    // parentheses; missing fields appear empty.
                    ToolTipService.SetToolTip(tb, "登录时间：" + ob.GetValue<string>("loginTime", string.Empty) + "\n在线时间：" + ob.GetValue<string>("onlineTime", string.Empty)
                        + "\n登录地点：" + ob.GetValue<string>("Address", string.Empty) + "(" + ob.GetValue<string>("IP", string.Empty) + ")");
                    // The DoubleClick helper sends double clicks to the chat opener and single
                    // clicks to a handler that does nothing.
                    DoubleClick d = new DoubleClick(tb);
                    d.mouseLeftDoubleDown += new MouseLeftDoubleDownEventHandler(tb_MouseDoubleLeftButtonDown);
                    d.mouseLeftOnceDown += new MouseLeftOnceDownEventHandler(tb_MouseLeftButtonDown);
                    onlineUsers.Items.Add(tb);

                    // An open panel for this user gets the entry's State, or "(在线)" when State is
                    // missing.
                    ChatPanel_Plus cpp = FindChatPanel(ob.GetValue<string>("UserID", string.Empty));
                    if (cpp != null)
                        cpp.txtReciverState.Text = ob.GetValue<string>("State", "(在线)");
                }

                // Runs after the loop and sets the state of every open panel again, so panels
                // whose receiver is no longer listed switch to the offline text.
                UpdateChatPanelState(OnlineUser);

                onlineUsers.IsExpanded = true;
            }
        }

        /// <summary>
        /// 绑定离线操作员
        /// </summary>
        /// <param name="OfflineUser"></param>
        void BindOffLineUser(IList OfflineUser)//用户上下线，不是消息到来
        {
            // A null list leaves the offline items and header unchanged.
            if (OfflineUser == null)
                return;

            offlineUsers.Items.Clear();

            //删除list当中一个超过一次的UserID
            List<object> listduplicates = new List<object>();

            // For each index, counts entries from that index onward that are the same reference as
            // it, and queues one removal whenever the count is 2 or more. Example: [A, B, A, A]
            // queues A at i=0 and i=2, and the two removals leave [B, A], one copy of A. Removal
            // happens on the list passed in.
            for (int i = 0; i < OfflineUser.Count; i++)
            {
                object o = OfflineUser[i];
                int duplicates = 0;

                for (int k = i; k < OfflineUser.Count; k++)
                {
                    if (OfflineUser[k] == o)
                        duplicates++;
                }
                if (duplicates >= 2)
                    listduplicates.Add(OfflineUser[i]);
            }
            foreach (object d in listduplicates)
            {
                OfflineUser.Remove(d);//把集合中重复的UserID一个一个移除掉
            }

            if (OfflineUser.Count != 0)
            {
                // After the reference pass, entries are further reduced by IMUtils.DistinctBy
                // keyed on UserID.
                foreach (IHashObject obj in IMUtils.DistinctBy(OfflineUser, item => item.GetValue<string>("UserID", string.Empty)))
                {
                    // Offline items show only UserName; they carry the entry in Tag and get the
                    // same click wiring as online items.
                    TextBlock tbmsg = new TextBlock()
                    {
                        Text = Convert.ToString(obj["UserName"]),
                        Tag = obj,
                        TextTrimming = TextTrimming.WordEllipsis,//文本超出后自动切换为...
                        Width = 150
                    };
                    DoubleClick d = new DoubleClick(tbmsg);
                    d.mouseLeftDoubleDown += new MouseLeftDoubleDownEventHandler(tb_MouseDoubleLeftButtonDown);
                    d.mouseLeftOnceDown += new MouseLeftOnceDownEventHandler(tb_MouseLeftButtonDown);
                    offlineUsers.Items.Add(tbmsg);
                }
            }

            // The header counts the items actually added, after duplicates are dropped, and shows
            // 0 for an empty list.
            offlineUsers.Header = string.Format("离线操作员 [{0}]", offlineUsers.Items.Count);
            offlineUsers.UpdateLayout();
        }
        #endregion

        #endregion

        #region 事件
        #region popup窗体
        /// <summary>
        /// 显示聊天列表
        /// </summary>
        public void Show()
        {
            // Opens the host popup and sets the size used while the list is shown.
            popUp.IsOpen = true;
            this.Width = 262d;//缩小窗口宽度
            this.Height = 580d;
        }
        #endregion

        #region 聊天Panel

        void Canvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Records the start point in root coordinates and captures the mouse, so moves outside
            // the canvas still reach the drag handler.
            beginX = e.GetPosition(null).X;
            beginY = e.GetPosition(null).Y;
            IsDrag = true;

            (sender as Canvas).CaptureMouse();
            this.Width = 262d;//缩小窗口宽度
            this.Height = 580d;
        }

        void Canvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Ends the drag and releases the capture taken on mouse-down.
            IsDrag = false;
            (sender as Canvas).ReleaseMouseCapture();
        }

        void Canvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsDrag)
            {
                // y1 carries the new horizontal offset and x1 the new vertical one, each being the
                // current offset plus the pointer delta. Example: horizontal offset 100, beginX
                // 400 and pointer at 420 give 120.
                double x = e.GetPosition(null).X;
                double y = e.GetPosition(null).Y;

                //通过拖拽移动聊天窗口，不允许拖出Silverlight容器
                double virtualX = (double)popUp.GetValue(Primitives.Popup.HorizontalOffsetProperty);
                double virtualY = (double)popUp.GetValue(Primitives.Popup.VerticalOffsetProperty);
                double y1 = virtualX + x - beginX;
                double x1 = virtualY + y - beginY;

                // The limits test the popup's current offset, not the new one; the top and bottom
                // checks pin the vertical offset to 0 or to host height minus control height.
                if ((double)popUp.GetValue(Primitives.Popup.VerticalOffsetProperty) < 0)//Silverlight容器顶部拖动限制
                {
                    y1 = virtualX + x - beginX;
                    x1 = 0;
                }

                if ((double)popUp.GetValue(Primitives.Popup.VerticalOffsetProperty) > Application.Current.Host.Content.ActualHeight - this.Height)//Silverlight容器底部拖动限制
                {
                    y1 = virtualX + x - beginX;
                    x1 = Application.Current.Host.Content.ActualHeight - this.Height;
                }

                // The horizontal checks run last and recompute x1 from the pointer, so when a left
                // or right limit applies, the vertical offset follows the pointer for that move
                // without the top or bottom pin.
                if ((double)popUp.GetValue(Primitives.Popup.HorizontalOffsetProperty) < 0)//Silverlight容器左边拖动限制
                {
                    y1 = 0;
                    x1 = virtualY + y - beginY;
                }

                if ((double)popUp.GetValue(Primitives.Popup.HorizontalOffsetProperty) > Application.Current.Host.Content.ActualWidth - this.Width)//Silverlight容器右边拖动限制
                {
                    y1 = Application.Current.Host.Content.ActualWidth - this.Width;
                    x1 = virtualY + y - beginY;
                }
                // Both offsets are written as dependency properties of the popup.
                popUp.SetValue(Primitives.Popup.HorizontalOffsetProperty, y1);
                popUp.SetValue(Primitives.Popup.VerticalOffsetProperty, x1);

                //此处不是直接赋予 horizontaloffset 和 verticaloffset ，而是先存了当前的水平位置和垂直位置,保存到属性得到下一次能正确移动
                beginX = x;
                beginY = y;
            }
        }

        /// <summary>
        /// 关闭Popup
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Hides the panel and clears MainAction.IsIMRun; the control and its chat panels
            // remain in place.
            popUp.IsOpen = false;
            MainAction.IsIMRun = false;
        }

        void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clears the drag flag so a release over the close image stops a drag.
            IsDrag = false;
        }
        #endregion

        #region 聊天窗口

        /// <summary>
        /// 群发消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SendMulMessage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A static flag allows one group-send window at a time; it is opened without blocking
            // this panel.
            if (MultChatPanelAction.IsOpen)
                return;

            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(MultChatPanelAction));
            pageAction.ExecuteModaless();
            MultChatPanelAction.IsOpen = true;
        }

        /// <summary>
        /// 聊天
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tb_MouseDoubleLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Double clicks on online and offline items both lead here.
            TextBlock tbn = sender as TextBlock;

            ShowChatPanel(tbn);
        }
        private void ShowChatPanel(TextBlock sender)
        {
            #region 获取发送者用户信息

            // Tag must be a HashObject; UserID, IP and Address are read from it, with empty
            // defaults.
            IHashObject dataInfo = (sender.Tag as HashObject);
            string ReciverID = dataInfo.GetValue<string>("UserID", string.Empty);
            string ReciverIP = dataInfo.GetValue<string>("IP", string.Empty);
            string ReciverCity = dataInfo.GetValue<string>("Address", string.Empty);
            string txtReciverName = string.Empty;
            // The name is the text before the first "(", or the whole trimmed text when the text
            // starts with "(". Example: an online item "Ann  x" has no "(", so the whole text
            // including the two spaces is kept.
            if (!string.IsNullOrEmpty(sender.Text.Split('(')[0]))
            {
                txtReciverName = sender.Text.Split('(')[0];
            }
            else
            {
                txtReciverName = sender.Text.Trim();
            }
            #endregion


            #region 判断用户聊天窗口是否已打开

            // When a panel for this receiver is already listed, it is reopened and focused,
            // dropped from the unread list, and the method returns; finally releases the lock.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(chatPanelLst = chatPanelLst, ref lockTaken);
                foreach (ChatPanel_Plus c in chatPanelLst)
                {
                    if (c.ReciverID == ReciverID)
                    {
                        c.IsOpen = true;
                        this.Dispatcher.BeginInvoke(() => {
                            c.btnClose.Focus();
                            c.message.Focus();
                        });
                        unreadchatPanelLst.Remove(c);
                        return;
                    }
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(chatPanelLst);
            }

            // Reached only when chatPanelLst has no panel for the receiver; removing inside the
            // loop is followed directly by return, so the enumeration does not continue.
            lockTaken = false;
            try
            {
                Monitor.Enter(unreadchatPanelLst = unreadchatPanelLst, ref lockTaken);
                foreach (ChatPanel_Plus c in unreadchatPanelLst)
                {
                    if (c.ReciverID == ReciverID)
                    {
                        c.IsOpen = true;
                        this.Dispatcher.BeginInvoke(() => {
                            c.btnClose.Focus();
                            c.message.Focus();
                        });

                        unreadchatPanelLst.Remove(c);
                        return;
                    }
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(unreadchatPanelLst);
            }
            #endregion

            // A new panel starts with an empty IP-and-port value and the logged-in user as sender.
            ChatPanel_Plus cp = new ChatPanel_Plus();
            cp.ReciverName = txtReciverName;
            cp.ReciverIPAndPort = string.Empty;
            cp.ReciverID = ReciverID;
            cp.SenderName = UserInfo.UserName;
            cp.SenderID = UserInfo.UserID;

            // Both city and IP empty gives empty text; only an IP gives the IP in parentheses with
            // nothing before it.
            if (string.IsNullOrEmpty(ReciverCity) && string.IsNullOrEmpty(ReciverIP))
                cp.txtReciverIP.Text = string.Empty;
            else
                cp.txtReciverIP.Text = ReciverCity + "(" + ReciverIP + ")";

            // Tag gets the IP only when one exists.
            if (!string.IsNullOrEmpty(ReciverIP)) //防止在线用户信息中的IP为空
                cp.txtReciverIP.Tag = ReciverIP;

            //在线用户修改用户状态,chatpanel中的状态没有修改过来,和在线人数状态替换
            if(MainAction.iMNoSockUtils.VaildUser(ReciverID,OnlineUser))
            {
                // State comes from the clicked entry, falling back to "(在线)"; panels opened from
                // the search box have no State key, so an online receiver always shows the
                // fallback.
                cp.txtReciverState.Text = dataInfo.GetValue<string>("State", "(在线)");
            }
            else
            cp.txtReciverState.Text = "(离线)";
            // Unlike ShowMessageList, this path never queues the panel as unread.
            cp.OnSendChatMessage += new SendEventHandler(cp_OnSendChatMessage);
            cp.OnClose += new CloseEventHandler(cp_OnClose);
            SetChatPanelPostion(cp);
            cp.IsOpen = true;
            chatPanelLst.Add(cp);

            // Deferred so focus lands after the panel is shown, ending in the message box.
            this.Dispatcher.BeginInvoke(() => {
                cp.btnClose.Focus();
                cp.message.Focus();
            });
        }

        void tb_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        void cp_OnSendChatMessage(object sender, RoutedEventArgs e)
        {
            // Any "[", "]", "'" or "%" in the text blocks sending, and the alert lists
            // ClientSettings.EditFilterChars. Otherwise the text is sent as a chat message stamped
            // with the local time, with the panel itself as the last argument.
            ChatPanel_Plus cp = sender as ChatPanel_Plus;

            if (cp.message.Text.Contains('[') || cp.message.Text.Contains(']') || cp.message.Text.Contains('\'') || cp.message.Text.Contains('%'))
            {
                UIUtils.CheckAlert(true, string.Format("包含非法字符{0} ,消息将不能发送！", ClientSettings.EditFilterChars));
                return;
            }

            MainAction.iMNoSockUtils.SendMessage(string.Empty, cp.message.Text, string.Empty, string.Empty, null, cp.SenderID, cp.SenderName, cp.ReciverID, cp.ReciverName, MessageTypeNoSocket.ChatMessage, DateTime.Now, string.Empty, string.Empty, cp as ChatPanel_Plus);
        }

        void cp_OnClose(object sender, RoutedEventArgs e)
        {
            // Hides the panel and removes the first panel with the same ReciverID from
            // chatPanelLst; the break right after Remove keeps the foreach from continuing over a
            // changed list. The unread list is not touched.
            ChatPanel_Plus cp = sender as ChatPanel_Plus;
            cp.IsOpen = false;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(chatPanelLst = chatPanelLst, ref lockTaken);
                foreach (ChatPanel_Plus cpp in chatPanelLst)
                {
                    if (cpp.ReciverID == cp.ReciverID)
                    {
                        chatPanelLst.Remove(cpp);
                        break;
                    }
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(chatPanelLst);
            }
        }
        #endregion

        #region Border 事件
        /// <summary>
        /// Hover highlight; leaving clears the background to null.
        /// </summary>
        void Border_MouseEnter(object sender, MouseEventArgs e)
        {
            (sender as Border).Background = new SolidColorBrush(Colors.Orange);
        }

        void Border_MouseLeave(object sender, MouseEventArgs e)
        {
            (sender as Border).Background = null;
        }
        #endregion

        #region 鼠标经过事件
        /// <summary>
        /// 鼠标经过图标切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void GridXh_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hovering swaps the grid background between two packaged images, one on enter and one
            // on leave.
            ImageBrush backgroud = new ImageBrush { ImageSource = new BitmapImage(new Uri("/CarpaClient;component/images/IM/xiaohua_1.png", UriKind.RelativeOrAbsolute)) };
            (sender as Grid).Background = backgroud;
        }
        /// <summary>
        /// 鼠标离开图标切换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void GridXh_MouseLeave(object sender, MouseEventArgs e)
        {
            ImageBrush backgroud = new ImageBrush { ImageSource = new BitmapImage(new Uri("/CarpaClient;component/images/IM/xiaohua_2.png", UriKind.RelativeOrAbsolute)) };
            (sender as Grid).Background = backgroud;
        }
        #endregion

        /// <summary>
        /// 查找人员（模糊查找）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AutoCompleteBox_Populating(object sender, PopulatingEventArgs e)
        {
            // Search text handling is delegated entirely to the utilities.
            MainAction.iMNoSockUtils.SearchUsers(sender, e);
        }

        void searchUserBox_DropDownClosed(object sender, RoutedPropertyChangedEventArgs<bool> e)
        {
            // A null selection does nothing. Otherwise a HashObject with UserID, IP and Address is
            // built from the cached online list and wrapped in a TextBlock, so opening the chat
            // takes the same path as a double click.
            AlsaLix.ChatUserInfo userInfo = (sender as AutoCompleteBox).SelectedItem as AlsaLix.ChatUserInfo;
            string ReciverID = string.Empty;
            string txtReciverName = string.Empty;
            if (userInfo == null)
                return;
            {
                ReciverID = userInfo.EtypeID;

                HashObject dic = new HashObject();

                dic["UserID"] = ReciverID;
                dic["IP"] = MainAction.iMNoSockUtils.GetUserIP(ReciverID, OnlineUser);
                //聊天窗口中收信人地址
                dic["Address"] = MainAction.iMNoSockUtils.GetUserAddress(ReciverID, OnlineUser);
                txtReciverName = userInfo.UserName;

                TextBlock senderBlock = new TextBlock();
                senderBlock.Tag = dic;
                senderBlock.Text = txtReciverName;
                ShowChatPanel(senderBlock);
            }
        }

        private void MsgRecords_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
       {
           // The message records page opens in the MDI area.
           PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(IMRecordsAction));
           pageAction.ExecuteMDI();
       }

        private void Setting_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The settings page opens modally.
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(IMSettingAction));
            pageAction.ExecuteModal();
        }

        /// <summary>
        /// 查找用户功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void searchUser(object sender, MouseButtonEventArgs e)
        {
            // Queries the service with the trimmed box text. The callback truncates code to 10 and
            // name to 15 with AppUtils.Left, maps UserID to EtypeID, then sets ItemsSource before
            // PopulateComplete so the drop-down shows the new list.
            IList<AlsaLix.ChatUserInfo> list = new List<AlsaLix.ChatUserInfo>();
            MainAction.iMNoSockUtils.Service.SearchUsers(searchUserBox.Text.Trim(), (result) =>
            {
                foreach (HashObject obj in result)
                {
                    AlsaLix.ChatUserInfo chatUserInfo = new AlsaLix.ChatUserInfo();
                    chatUserInfo.UserCode = AppUtils.Left(obj.GetValue<string>("UserCode", string.Empty), 10);
                    chatUserInfo.UserName = AppUtils.Left(obj.GetValue<string>("UserName", string.Empty), 15);
                    chatUserInfo.EtypeID = obj.GetValue<string>("UserID", string.Empty);
                    list.Add(chatUserInfo);
                }
                searchUserBox.ItemsSource = list;
                searchUserBox.PopulateComplete();
            });
        }
        #endregion
    }
}
