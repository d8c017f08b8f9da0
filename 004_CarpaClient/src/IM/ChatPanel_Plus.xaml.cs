/*
 * Hosts a one-to-one chat conversation inside its own popup: the control places itself in a grid
 * that becomes the popup's child, so showing, hiding and moving the chat window all go through the
 * popup's IsOpen and offsets. Sending is checked here, but the actual send is handed to
 * OnSendChatMessage subscribers. ShowChatMessage echoes the current input text and RestChatPanel
 * clears it, so they must be called in that order. Every close path (button, Backspace,
 * CloseCurrent) hides the popup and raises OnClose, and does so only when OnClose has a
 * subscriber. History is fetched through a modal record action and rendered by ShowRecord, while
 * title dragging and corner resizing keep pointer state across their mouse down, move and up
 * handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Galbenia.Windows.Controls;
using Binding = System.Windows.Data.Binding;
using Label = Galbenia.Windows.Controls.Label;
using System.Runtime.Serialization;
using System.IO;
using CarpaClient.Test;
using CarpaClient.Plug;
using CarpaClient.Utils;
using AlsaLix;
using Carpa.Collections;
using Run = System.Windows.Documents.Run;

namespace CarpaClient.IM
{
    /// <summary>
    /// 该类是消息会话窗口，继承UserControl类
    /// </summary>
    public partial class ChatPanel_Plus : UserControl
    {
        /// <summary>
        /// Pointer position relative to the resize handle when a resize starts; Resizer_MouseMove
        /// adds it, plus 2, to each new size.
        /// </summary>
        Point startMounsePoint;
        /// <summary>
        /// True only between the Resizer's mouse down and mouse up; Resizer_MouseMove does nothing
        /// while it is false.
        /// </summary>
        bool _isMouseCaptured = false;
        //定义一个Popup弹出层
        Popup popUp;
        /// <summary>
        /// Sole child of popUp; InitUI adds the chat control itself to it.
        /// </summary>
        Grid grid;
        //定义在窗体拖动过程中的弹出层的横坐标
        double beginX;
        /// <summary>
        /// beginX and beginY hold the last pointer position seen during a drag, in root
        /// coordinates. They are advanced after every move, so each move applies only the delta
        /// since the previous one.
        /// </summary>
        double beginY;
        /// <summary>
        /// Set on title mouse down and cleared on mouse up; Canvas_MouseMove returns early while it
        /// is false.
        /// </summary>
        bool IsDrag;
        //接收信息者的姓名
        string reciveName;
        //接收信息者的IP地址+端口号
        string reciveIPAndPort;
        //发送信息者的姓名
        string senderName;
        //发送信息者的IP地址+端口号
        string senderIPAndPort;
        //发送者的ID
        string senderID;
        //接收者的ID
        string reciveID;
        //聊天类型（IM_NoSocket.NoSocket = 1,IM_NoSocket.HasSocket = 2）
        int imtype;
        //聊天记录结果集
        IList recordLst;

        //界面初始化横坐标
        public double InitX;
        //界面初始化纵坐标
        public double InitY;
        //发送消息事件
        public event SendEventHandler OnSendChatMessage;
        //关闭按钮事件
        public event CloseEventHandler OnClose;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ChatPanel_Plus()
        {
            //初始化InitX,InitY
            this.InitX = Application.Current.Host.Content.ActualWidth / 2 - 300;
            // Centres a 600 by 500 panel. For example, with a 1200 by 800 host, InitX = 600 - 300
            // = 300 and InitY = 400 - 250 = 150. The host size is read once, at construction.
            this.InitY = Application.Current.Host.Content.ActualHeight / 2 - 250;
            InitializeComponent();
            //初始化界面
            InitUI();

            // Focus is set once the control is loaded, and the second call leaves keyboard focus
            // in the message input, so typing and Ctrl+Enter go straight there.
            this.Loaded += (s, e) =>
            {
                this.btnClose.Focus();
                this.message.Focus();
            };
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitUI()
        {
            // Each panel built by the constructor owns a separate popup; copies made with
            // MemberwiseClone share this popup instead.
            popUp = new Popup();
            grid = new Grid();
            popUp.Child = grid;
            // Adding the control to the grid gives it a parent, so the same instance cannot be
            // placed in another container while it stays here.
            grid.Children.Add(this);
            popUp.AllowDrop = true;
            // Backspace pressed inside the popup closes the panel; see popUp_KeyDown.
            popUp.KeyDown += new KeyEventHandler(popUp_KeyDown);
        }

        /// <summary>
        /// 关闭弹出层
        /// </summary>
        public void CloseCurrent()
        {
            // With no OnClose subscriber nothing happens, not even hiding the popup. Every close
            // path in this class uses the same guard.
            if (this.OnClose != null)
            {
                popUp.IsOpen = false;
                OnClose(this, null);
            }
        }

        /// <summary>
        /// 设置或获取此popup页面的开关状态
        /// </summary>
        public Boolean IsOpen
        {
            // Shows or hides the panel by forwarding to the popup; setting it does not raise
            // OnClose.
            get
            {
                return popUp.IsOpen;
            }
            set
            {
                popUp.IsOpen = value;
            }
        }

        /// <summary>
        /// 水平坐标
        /// </summary>
        public double HorizontalOffset
        {
            get
            {
                // These offsets are the popup's position; Canvas_MouseMove writes the same values
                // through the dependency properties.
                return popUp.HorizontalOffset;
            }
            set
            {
                popUp.HorizontalOffset = value;
            }
        }

        /// <summary>
        /// 垂直坐标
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
        /// 消息发送者ID
        /// </summary>
        public string SenderID
        {
            get
            {
                // Null is reported as an empty string, so callers comparing IDs never get null;
                // the other string properties below follow the same rule.
                return senderID == null ? string.Empty : senderID;
            }
            set
            {
                senderID = value;
            }
        }

        /// <summary>
        /// 消息接收者ID
        /// </summary>
        public string ReciverID
        {

            get
            {
                return reciveID == null ? string.Empty : reciveID;
            }
            set
            {
                reciveID = value;
            }
        }
        

        /// <summary>
        /// 消息发送者姓名
        /// </summary>
        public string SenderName
        {
            get
            {
                return senderName == null ? string.Empty : senderName;
            }
            set
            {
                senderName = value;
            }
        }

        /// <summary>
        /// 消息发送者IP地址
        /// </summary>
        public string SenderIPAndPort
        {
            get
            {
                return senderIPAndPort == null ? string.Empty : senderIPAndPort;
            }
            set
            {
                senderIPAndPort = value;
            }
        }


        /// <summary>
        /// 消息接收者姓名
        /// </summary>
        public string ReciverName
        {

            get
            {
                return reciveName == null ? string.Empty : reciveName;
            }
            set
            {
                reciveName = value;
                // Besides storing the name, the setter shows it in the title text block, which is
                // why DeepCopy assigns this one through the property instead of the field.
                this.txtReciverName.Text = value;
            }
        }

        /// <summary>
        /// 消息接收者IP地址
        /// </summary>
        public string ReciverIPAndPort
        {
            get
            {
                return reciveIPAndPort == null ? string.Empty : reciveIPAndPort;
            }
            set
            {
                reciveIPAndPort = value;
            }
        }

        /// <summary>
        /// 聊天类型
        /// </summary>
        public int IMType
        {
            get
            {
                // Holds the chat type code as the caller gave it; nothing in this class branches
                // on it.
                return imtype;
            }
            set
            {
                imtype = value;
            }

           
        }

        /// <summary>
        /// 深度克隆
        /// </summary>
        /// <param name="cp"></param>
        /// <returns></returns>
        public static ChatPanel_Plus DeepCopy(ChatPanel_Plus cp)
        {
            ChatPanel_Plus newNode;
            // This makes a copy by creating a new panel, with its own popup and UI, and copying
            // the conversation data into it.
            newNode = new ChatPanel_Plus();
            // The other values are copied field by field, bypassing the null-to-empty getters, so
            // a null stays null in the copy.
            newNode.senderID = cp.senderID;
            newNode.reciveID = cp.reciveID;
            newNode.senderName = cp.senderName;
            newNode.senderIPAndPort = cp.senderIPAndPort;
            newNode.ReciverName = cp.ReciverName;
            newNode.reciveIPAndPort = cp.reciveIPAndPort;
            newNode.imtype = cp.imtype;
            // Only the list reference is assigned, so the copy and the source refer to the same
            // record list object.
            newNode.recordLst = cp.recordLst;
            // InitX and InitY are carried over, but the popup's offsets, open state and size are
            // not, nor the contents of the message and history boxes. The copy starts closed with
            // fresh UI.
            newNode.InitX = cp.InitX;
            newNode.InitY = cp.InitY;
            return newNode;
        }


        /// <summary>
        /// 在弹出层里定义键盘事件 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void popUp_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            //Backspace
            if (e.Key == Key.Back)
                if (this.OnClose != null)
                {
                    // Same close sequence as CloseCurrent, passing the key event as the argument.
                    popUp.IsOpen = false;
                    OnClose(this, e);
                }
        }

        /// <summary>
        /// 拖动窗体，鼠标左键按下事件 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Canvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Locks on the shared panel list object, so it only excludes other code that locks
            // that same list.
            lock (MainAction.imMainNoSocket.ChatPanelLst)
            {
                // This fresh panel is only a placeholder; it is replaced by the clone when a match
                // is found.
                ChatPanel_Plus renChatPanelLst = new ChatPanel_Plus();
                //可能存在对象销毁的情景
                foreach (ChatPanel_Plus cp in MainAction.imMainNoSocket.ChatPanelLst)
                {
                    // Panels are matched by receiver ID only, so the first panel found for the
                    // same receiver is the one swapped.
                    if (reciveID == cp.reciveID)
                    {
                        // MemberwiseClone makes a shallow copy: the clone shares popUp, grid,
                        // event subscribers and all UI element references with cp. Closing cp and
                        // opening the clone therefore toggle the same popup.
                        renChatPanelLst = (ChatPanel_Plus)cp.MemberwiseClone();
                        cp.IsOpen = false;
                        // The list is changed inside the foreach; the break right after the swap
                        // ends the loop before the enumerator advances again.
                        MainAction.imMainNoSocket.ChatPanelLst.Remove(cp);
                        MainAction.imMainNoSocket.ChatPanelLst.Add(renChatPanelLst);
                        renChatPanelLst.IsOpen = true;
                        break;
                    }
                }
            }
            //根据鼠标点击的位置得到画布上的横坐标相对于左边的距离
            beginX = e.GetPosition(null).X;

            //根据鼠标点击的位置得到画布上的纵坐标相对于顶部的距离
            beginY = e.GetPosition(null).Y;

            // The start point is taken with GetPosition(null), in root coordinates, to match
            // Canvas_MouseMove. Capturing the mouse keeps move and up events coming to this
            // element after the pointer leaves it.
            IsDrag = true;

            ((UIElement)sender).CaptureMouse();
        }

        /// <summary>
        /// 拖动窗体，鼠标左键松开事件 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Canvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Ends the drag, and releasing capture lets other elements receive the mouse again.
            IsDrag = false;

            ((UIElement)sender).ReleaseMouseCapture();
        }

        /// <summary>
        /// 拖动窗体，鼠标移动事件 
        /// </summary>
        /// <param name="sender"></param>   
        /// <param name="e"></param>
        private void Canvas_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves are ignored unless a drag began with a left-button press on the title area.
            if (IsDrag == false) return;
            //得到鼠标的横坐标距离
            double endX = e.GetPosition(null).X;
            //得到鼠标的纵坐标距离
            double endY = e.GetPosition(null).Y;

            //获得弹出层距离屏幕右侧的距离
            double tox = (double)popUp.GetValue(Popup.HorizontalOffsetProperty);
            //获得弹出层离屏幕顶部的距离
            double toy = (double)popUp.GetValue(Popup.VerticalOffsetProperty);

            //这样赋值实现了弹出层的拖动，通过鼠标左键按下拖动到了目的地，鼠标左键松开为该弹出层的最终的位置
           
            double x = tox + endX - beginX;
            // The new offset is the current offset plus the pointer delta. For example, offset 100
            // and a pointer moving from 200 to 215 give x = 115.
            double y = toy + endY - beginY;

            //当窗体距顶部的距离小于0时，做出的处理
            if (toy < 0)
            {
                // The edge checks test the offsets from before this move, not the new x and y, so
                // a popup that has gone past an edge is snapped back on the following move.
                x = tox + endX - beginX;
                y = 0;
            }

            //当窗体距离底部的距离大于桌面高度时的处理
            if (toy > Application.Current.Host.Content.ActualHeight - this.Height)
            {
                x = tox + endX - beginX;
                // Pins the popup so its bottom meets the host's bottom. If Height is unset it is
                // NaN, the comparison is false and no bottom clamp happens until a resize sets it.
                y = Application.Current.Host.Content.ActualHeight - this.Height;
            }

            //窗体距离左侧的距离<0时的处理
            if (tox < 0)
            {
                // The horizontal checks run last and recompute y from the raw delta, so when both
                // axes are out of range on one move only x is clamped.
                x = 0;
                y = toy + endY - beginY;
            }


            //窗体距离右侧的距离大于桌面右侧的距离时的处理
            if (tox > Application.Current.Host.Content.ActualWidth - this.Width)
            {
                // Same as the bottom clamp, using Width and the host width; an unset Width is NaN
                // and never matches.
                x = Application.Current.Host.Content.ActualWidth - this.Width;
                y = toy + endY - beginY;
            }

            // Writing the dependency properties has the same effect as setting HorizontalOffset
            // and VerticalOffset.
            popUp.SetValue(Popup.HorizontalOffsetProperty, x);
            popUp.SetValue(Popup.VerticalOffsetProperty, y);
            // Advancing the reference point makes the next move relative to this one.
            beginX = endX;
            beginY = endY;


            // InitX and InitY end up holding the last pointer position in root coordinates, not
            // the popup's offset.
            InitX = endX;
            InitY = endY;
        }

        /// <summary>
        /// 显示聊天消息界面
        /// </summary>
        /// <param name="createTime"></param>
        public void ShowChatMessage(DateTime createTime)
        {
            // Echoes the current text of the message input, so it must run before RestChatPanel
            // clears it; createTime appears only in the header line.
            Paragraph newPara = new Paragraph();
            Span span = new Span();
            // The sender name comes straight from the field, so a null name formats as nothing
            // before the time.
            span.Inlines.Add(new Run()
            {
                Text = string.Format("{0}   {1}\r\n", senderName, createTime),
                Foreground =  new SolidColorBrush(Colors.Green),
                FontSize = 12
            });

            // The body is indented two spaces and added to the same span, so header and body stay
            // in one paragraph.
            span.Inlines.Add(new Run()
            {
                Text = string.Format("  {0}", this.message.Text),
                Foreground = new SolidColorBrush(Colors.Black),
                FontSize = 12
            });
            newPara.Inlines.Add(span);

            // Appended after any existing blocks, so live messages follow whatever ShowRecord last
            // rendered.
            this.RtbMessageList.Blocks.Add(newPara);
            this.RtbMessageList.SelectAll();
            // SelectAll and then collapsing the selection to its end puts the caret after the last
            // block.
            this.RtbMessageList.Selection.Select(this.RtbMessageList.Selection.End, this.RtbMessageList.Selection.End);

            // Forces a layout pass so the new paragraph is measured at once.
            this.UpdateLayout();
        }

        /// <summary>
        /// 关闭窗口，鼠标左键按下执行事件 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Close_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Close icon handler, using the same guarded close as CloseCurrent.
            if (this.OnClose != null)
            {
                popUp.IsOpen = false;
                OnClose(this, e);
            }
        }

        /// <summary>
        /// 发送消息，鼠标左键按下执行事件 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Send_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A missing subscriber gives the same "empty content" message as blank input, because
            // both are tested together; whitespace-only text counts as blank.
            if (OnSendChatMessage == null || string.IsNullOrEmpty(this.message.Text.Trim()))
            {
                Galbenia.Windows.Common.MessageBox.Show("发送的内容不能为空！"); 
            }
            else if (this.message.Text.Split('\r').Length > 10)
            {
                // Lines are counted by splitting on carriage returns. Text with 10 '\r' splits
                // into 11 parts and is rejected, while 9 line breaks (10 lines) pass.
                Galbenia.Windows.Common.MessageBox.Show("发送的字符行数超过10，不能发送！");
            }
            else if (this.message.Text.Length > 200)
            {
                // The limit uses the untrimmed length, including line-break characters; exactly
                // 200 characters is allowed.
                Galbenia.Windows.Common.MessageBox.Show("发送的字符数超过200，不能发送！");
            }
            else if (this.OnSendChatMessage != null)
            {
                // Subscribers receive the mouse event args here; the Ctrl+Enter path passes a new
                // RoutedEventArgs instead.
                this.OnSendChatMessage(this, e);  
            }
              
        }

        /// <summary>
        /// 重置聊天输入框
        /// </summary>
        public void RestChatPanel()
        {
            // Clears only the input; the message list is kept and the caret is moved to its end.
            this.message.Text = string.Empty;
            this.RtbMessageList.SelectAll();
            this.RtbMessageList.Selection.Select(this.RtbMessageList.Selection.End, this.RtbMessageList.Selection.End);
            this.UpdateLayout();
        }

        /// <summary>
        /// 查询聊天记录，鼠标左键按下执行事件 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Record_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The record action is created with both IDs and the current time, then run modally.
            IM_RecordAction action = CarpaClient.Plug.ObjectFactory.Create<IM_RecordAction>(typeof(IM_RecordAction), new object[] { this.senderID, this.reciveID, DateTime.Now });
            action.ExecuteModal();
            // The Ok handler is attached after ExecuteModal returns, once per click, to the newly
            // created action each time.
            action.Form.Ok += (sender2, e2) =>
            {
                // A null result leaves the stored list and the displayed history unchanged.
                if (action.ReturnValus == null) return;

                this.recordLst = action.ReturnValus;
                ShowRecord(this.recordLst);
            };
            
        }

        /// <summary>
        /// 显示聊天记录界面
        /// </summary>
        /// <param name="records"></param>
        private void ShowRecord(IList records)
        {
            // Null leaves the display untouched. A non-null list, even an empty one, clears the
            // display and shows only the red banner.
            if (records == null) return;

            this.RtbMessageList.Blocks.Clear();

            Paragraph startPara = new Paragraph();
            InlineUIContainer tlCenter = new InlineUIContainer();
            tlCenter.Child = new TextBlock() { Text = "--------聊天记录--------", HorizontalAlignment = System.Windows.HorizontalAlignment.Center, LineHeight = 20, Foreground = new SolidColorBrush(Colors.Red), FontSize = 13 };
            startPara.Inlines.Add(tlCenter);
            this.RtbMessageList.Blocks.Add(startPara);

            foreach (IHashObject record in records)
            {
                Paragraph newPara = new Paragraph();
                Color color = Colors.Blue;
                // Records whose senderid equals the logged-in user's ID get green headers and
                // others blue; schedule headers ignore this and are always blue.
                if (record.GetValue<string>("senderid") == UserInfo.UserID)
                    color = Colors.Green;
                else
                    color = Colors.Blue;


                // messagetype is parsed with int.Parse in each branch test, so a missing or
                // non-numeric value throws here.
                if (int.Parse(record["messagetype"].ToString()) == (int)AlsaLix.MessageType.ScheduleMessage)
                {
                    //日程邀请消息
                    Span span = new Span();
                    span.Inlines.Add(new Run()
                    {
                        Text = string.Format("{0}   {1}\r\n", record["fullname"].ToString(), record["createdate"]),
                        Foreground = new SolidColorBrush(Colors.Blue),
                        FontSize = 12
                    });

                    span.Inlines.Add(new Run()
                    {
                        Text = "  日程\r",
                        Foreground = new SolidColorBrush(Colors.Orange),
                        FontSize = 12
                    });

                    // The ellipsis is added when content has 30 or more characters, so content of
                    // exactly 30 characters shows all of it plus "...".
                    string otherStr = record["content"].ToString().Length >= 30 ? "..." : string.Empty;
                    span.Inlines.Add(new Run()
                    {
                        Text = string.Format("  主题：{0}\n  内容：{1}\r  ", record["title"], AppUtils.Left(record["content"].ToString(), 30) + otherStr),
                        Foreground = new SolidColorBrush(Colors.Orange),
                        FontSize = 12
                    });

                    //解析跳转
                    Label label = new Label();
                    label.Text = "立刻阅读";
                    label.TextColor = "#FFFFA500";
                    label.Cursor = Cursors.Hand;
                    // The tag carries typeid as a string, empty when absent; chatPaneldoOk passes
                    // it on when the label is clicked.
                    label.Tag = record.GetValue<string>("typeid", string.Empty);
                    label.UnderlineFont = true;
                    label.Click += new EventHandler(chatPaneldoOk);



                    // The span comes first, then the label in its own InlineUIContainer, all in
                    // one paragraph.
                    newPara.Inlines.Add(span);

                    InlineUIContainer label1 = new InlineUIContainer();
                    label1.Child = label;
                    newPara.Inlines.Add(label1);
                }
                else if (int.Parse(record["messagetype"].ToString()) == (int)AlsaLix.MessageType.OrderMessage 
                    || int.Parse(record["messagetype"].ToString()) == (int)AlsaLix.MessageType.TextMessage)
                {
                    // Order and text messages share this layout. The header uses the
                    // sender-dependent colour, and trailing spaces are trimmed from the name.
                    Span span = new Span();
                    span.Inlines.Add(new Run()
                    {
                        Text = string.Format("{0}   {1}\r\n", record["fullname"].ToString().TrimEnd(), record["createdate"]),
                        Foreground = new SolidColorBrush(color),
                        FontSize = 12
                    });

                    span.Inlines.Add(new Run()
                    {
                        Text = string.Format("  {0}", record["content"].ToString()),
                        Foreground = new SolidColorBrush(Colors.Black),
                        FontSize = 12
                    });

                 
                    newPara.Inlines.Add(span);


                    // A billnumberid above zero adds a link to open the bill; when the key is
                    // absent it defaults to 0 and no link is added.
                    int BillNumberID = record.GetValue<int>("billnumberid",0);
                    if (BillNumberID > 0)
                    {
                        Label label = new Label();
                        label.Text = "查看单据";
                        label.TextColor = "#FF008000";
                        label.Cursor = Cursors.Hand;
                        // The whole record is stored in the tag so the click handler can hand it
                        // to IMUtils.
                        label.Tag = record;
                        label.UnderlineFont = true;
                        label.Click += (sender, ee) =>
                        {
                            var obj = ((Label)sender).Tag as HashObject;

                            // The record is opened as AuditingBill, whichever of the two message
                            // types it came from.
                            IMUtils.ChatPanelDoOk(AlsaLix.MessageType.AuditingBill, obj);
                        };

                        InlineUIContainer label1 = new InlineUIContainer();
                        label1.Child = label;
                        newPara.Inlines.Add(label1);
                    }

                }
                else
                {
                    // Any other message type gets a plain header and body, with no link.
                    Span span = new Span();
                    span.Inlines.Add(new Run()
                    {
                        Text = string.Format("{0}   {1}\r\n", record["fullname"].ToString().TrimEnd(), record["createdate"]),
                        Foreground = new SolidColorBrush(color),
                        FontSize = 12
                    });

                    span.Inlines.Add(new Run()
                    {
                        Text = string.Format("  {0}", record["content"].ToString()),
                        Foreground = new SolidColorBrush(Colors.Black),
                        FontSize = 12
                    });

                    newPara.Inlines.Add(span);
                }
                this.RtbMessageList.Blocks.Add(newPara);
                
            }

            // Scrolling to the bottom is handed to the shared main IM object, which receives this
            // panel.
            MainAction.imMainNoSocket.RestChatPanelScrollBarBottom(this);
        }

        void chatPaneldoOk(object sender, EventArgs e)
        {
            // Users without the schedule-management permission get a message box and nothing is
            // opened.
            if (!Limit.LIMIT_CRM_DATE_MANAGE)
            {
                MessageBox.Show("您没有日程查看权限");
                return;
            }

            Label lbs = sender as Label;
            // Tag holds the typeid string set in ShowRecord.
            IMUtils.ChatPanelDoOk(AlsaLix.MessageType.ScheduleMessage, lbs.Tag.ToString());
        }

        /// <summary>
        /// 关闭聊天窗口，鼠标左键按下执行事件 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Close button handler, guarded by OnClose like the other close paths.
            if (this.OnClose != null)
            {
                popUp.IsOpen = false;
                OnClose(this, e);
            }
        }

        /// <summary>
        /// Enter键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LayoutRoot_KeyDown(object sender, KeyEventArgs e)
        {
            //Backspace
            if (e.Key == Key.Back)
                if (this.OnClose != null)
                {
                    // Backspace here is handled in addition to the popup's own KeyDown handler.
                    popUp.IsOpen = false;
                    OnClose(this, e);
                }

            //ctrl ＋ Enter
            ModifierKeys mKey = Keyboard.Modifiers;
            // Modifiers must equal Control exactly, so Ctrl+Enter sends but Ctrl+Shift+Enter does
            // not.
            if (e.Key == Key.Enter && mKey == ModifierKeys.Control)
            {
                // Same checks and messages as Send_MouseLeftButtonDown.
                if (OnSendChatMessage == null || string.IsNullOrEmpty(this.message.Text.Trim()))
                {
                    Galbenia.Windows.Common.MessageBox.Show("发送的内容不能为空！"); 
                }
                else if (this.message.Text.Split('\r').Length > 10)
                {
                    Galbenia.Windows.Common.MessageBox.Show("发送的字符行数超过10，不能发送！");
                }
                else if (this.message.Text.Length > 200)
                {
                    Galbenia.Windows.Common.MessageBox.Show("发送的字符数超过200，不能发送！");
                }
                else if (this.OnSendChatMessage != null)
                    this.OnSendChatMessage(this, new RoutedEventArgs());
            }
        }

        /// <summary>
        /// 聊天窗口界面缩放前的数据初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Resizer_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //鼠标拖动缩放聊天窗口大小
            Resizer.CaptureMouse();
            // Capture on the Resizer element keeps move events coming while the pointer is outside
            // it.
            _isMouseCaptured = true;
            // Records where inside the handle the press happened, so the size can be offset by it
            // on every move.
            startMounsePoint = e.GetPosition(sender as UIElement);

        }

        /// <summary>
        /// 聊天窗口界面缩放
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Resizer_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isMouseCaptured)
            {
                // Moves left of or above the root visual are ignored.
                if (Application.Current != null && Application.Current.RootVisual != null && (e.GetPosition(Application.Current.RootVisual).X < 0 || e.GetPosition(Application.Current.RootVisual).Y < 0))
                    return;
                Point layoutRoot_size = e.GetPosition(LayoutRoot);
                Point this_size = e.GetPosition(this);
                Point RootBorder_size = e.GetPosition(RootBorder);
                Point main_size = e.GetPosition(null);
                // A pointer within 2 pixels of the host's right or bottom edge stops resizing, so
                // the panel is not stretched past the host.
                if (main_size.X >= Application.Current.Host.Content.ActualWidth - 2 || main_size.Y >= Application.Current.Host.Content.ActualHeight - 2) return;

               

                //子层grid
                if (layoutRoot_size.X > startMounsePoint.X && layoutRoot_size.Y > startMounsePoint.Y)
                {
                    // New size = pointer position in the element + 2 + start offset. For example,
                    // with start (5,5) and the pointer at (400,300) in LayoutRoot, the size
                    // becomes 407 by 307. It is applied only while the pointer is right of and
                    // below the start point.
                    LayoutRoot.Width = (layoutRoot_size.X - (-2 - startMounsePoint.X));
                    LayoutRoot.Height = (layoutRoot_size.Y - (-2 - startMounsePoint.Y));
                }

                //边框border
                if (RootBorder_size.X > startMounsePoint.X && RootBorder_size.Y > startMounsePoint.Y)
                {
                    // The three elements are sized separately, each from its own relative pointer
                    // position and under its own condition.
                    RootBorder.Width = (RootBorder_size.X - (-2 - startMounsePoint.X));
                    RootBorder.Height = (RootBorder_size.Y - (-2 - startMounsePoint.Y));
                }
                

 
                //最外层userControl
                if (this_size.X > startMounsePoint.X && this_size.Y > startMounsePoint.Y)
                {
                    this.Width = (this_size.X - (-2 - startMounsePoint.X));
                    this.Height = (this_size.Y - (-2 - startMounsePoint.Y));
                }

                // Forces layout so the new sizes are shown during the drag.
                this.UpdateLayout();
            }
        }

        /// <summary>
        /// 聊天框界面变长或缩小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Resizer_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing capture and clearing the flag make later moves over the handle do nothing.
            Resizer.ReleaseMouseCapture();
            _isMouseCaptured = false;
            this.UpdateLayout();
        }

        /// <summary>
        /// 关闭聊天框的按钮图片“鼠标下移”
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Close_MouseEnter(object sender, MouseEventArgs e)
        {
            // On hover the close button's background becomes close1.png, and Close_MouseLeave puts
            // close2.png back; a new bitmap is created on each event.
            ImageBrush image = new ImageBrush();
            ImageSource imageSource = new BitmapImage(new Uri("/CarpaClient;component/images/IM/close1.png", UriKind.Relative));
            image.ImageSource = imageSource;
            (sender as StackPanel).Background = image;
        }

        /// <summary>
        /// 关闭聊天框的按钮图片“鼠标上移”
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Close_MouseLeave(object sender, MouseEventArgs e)
        {
            // Restores the close button's resting image.
            ImageBrush image = new ImageBrush();
            ImageSource imageSource = new BitmapImage(new Uri("/CarpaClient;component/images/IM/close2.png", UriKind.Relative));
            image.ImageSource = imageSource;
            (sender as StackPanel).Background = image;
        }

        /// <summary>
        /// 聊天记录图片“鼠标下移”
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Record_MouseEnter(object sender, MouseEventArgs e)
        {
            // The record button shows btnBg.png on hover, and Record_MouseLeave clears its
            // background to null.
            ImageBrush image = new ImageBrush();
            ImageSource imageSource = new BitmapImage(new Uri("/CarpaClient;component/images/IM/btnBg.png", UriKind.Relative));
            image.ImageSource = imageSource;
            (sender as Grid).Background = image;
        }

        /// <summary>
        /// 聊天记录图片“鼠标上移”
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Record_MouseLeave(object sender, MouseEventArgs e)
        {
            (sender as Grid).Background = null;
        }

        /// <summary>
        /// 鼠标发送消息按钮图片“鼠标下移”
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_MouseEnter(object sender, MouseEventArgs e)
        {
            // The send button shows btnBg2.png on hover and btnBg.png when the pointer leaves, so
            // btnBg.png is its resting look.
            ImageBrush image = new ImageBrush();
            ImageSource imageSource = new BitmapImage(new Uri("/CarpaClient;component/images/IM/btnBg2.png", UriKind.Relative));
            image.ImageSource = imageSource;
            (sender as StackPanel).Background = image;
        }

        /// <summary>
        /// 鼠标发送消息按钮图片“鼠标上移”
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_MouseLeave(object sender, MouseEventArgs e)
        {
            ImageBrush image = new ImageBrush();
            ImageSource imageSource = new BitmapImage(new Uri("/CarpaClient;component/images/IM/btnBg.png", UriKind.Relative));
            image.ImageSource = imageSource;
            (sender as StackPanel).Background = image;
        }


    }
}
