/*
 * Message box popup for incoming chat messages. Messages arrive from the constructor's list and
 * from every OnPolling event of MainAction.iMNoSockUtils. Each new message is recorded in
 * tempMessageList. If the sender's chat panel is open, the message goes straight to
 * ProcessMessages; otherwise it joins one row per sender. The popup rises 26 pixels per row and
 * drops back on removal, while the counter label's Tag counts rows. Clicking a row, or the host
 * control for the first row, passes that row's messages on and removes it. When no rows remain,
 * the popup closes, the host control hides and btnIM reappears.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Plug;
using System.Windows.Threading;
using CarpaClient.Vch;
using Carpa.Silverlight.Framework;
using CarpaClient.Base;
namespace CarpaClient.IM
{
    public partial class IMMessageBox : UserControl
    {
        /// <summary>
        /// This is the list given at construction, which is shown at once.
        /// </summary>
        private IList MessageList;
        /// <summary>
        /// Clicking the host control opens the first row. It is shown while rows exist, and its
        /// parent must contain an element named btnIM.
        /// </summary>
        private Galbenia.Windows.Controls.Control control;

        public IMMessageBox(Galbenia.Windows.Controls.Control control, IList MessageList)
        {
            InitializeComponent();
            this.control = control;
            this.control.MouseLeftButtonDown += new MouseButtonEventHandler(control_MouseLeftButtonDown);
            this.MessageList = MessageList;
            this.ShowMesageList(MessageList);
            // Every later poll result is routed through BindMessageList.
            MainAction.iMNoSockUtils.OnPolling += new PollingEventHandler(this.BindMessageList);
        }

        //绑定消息列表
        private void BindMessageList(object sender, PollingEventArgs e)
        {
            // While MainAction.Autowindow is true, polled messages are not shown here.
            if (!MainAction.Autowindow)
            {
                this.ShowMesageList(e.Messages);
            }
        }

        /// <summary>
        /// 添加标签
        /// </summary>
        /// <param name="_MessageList"></param>
        private void ShowMesageList(IList _MessageList)
        {
            if (_MessageList == null)
            {
                return;
            }
            foreach (IHashObject item in _MessageList)
            {
                // Messages for which IsHaveMessage is true are skipped entirely, with no sound and
                // no row.
                if (!MainAction.iMNoSockUtils.IsHaveMessage(item))
                {
                    if (MainAction.playmsg)
                    {
                        MainAction.iMNoSockUtils.PalyMsg();//Ria消息提示声音
                    }
                    MainAction.iMNoSockUtils.tempMessageList.Add(item);
                    string senderId = item.GetValue<string>("senderid", string.Empty);
                    string senderName = item.GetValue<string>("sendername", string.Empty);
                    // Example: sender "u1" gives the row name "u1messageBoxList", which is how
                    // later messages find that sender's row.
                    string boxName = senderId + "messageBoxList";
                    // FindMessageBox returns true when it has already handled the message, so a
                    // row is created only for a sender with no open panel and no existing row.
                    if (!this.FindMessageBox(boxName, senderName, item, senderId))
                    {
                        StackPanelItem lblItem = new StackPanelItem(senderName, 1);
                        lblItem.Name = boxName;

                        ((FrameworkElement)lblItem).Tag = 1;
                        lblItem.Height = 20;
                        ChatPanel_Plus newMax = MainAction.imMainNoSocket.FindChatPanel(senderId);
                        // With no open chat panel, the host control is shown and the parent's
                        // btnIM is hidden.
                        if (newMax == null)
                        {
                            this.control.IsVisible = true;
                            FrameworkElement parent = this.control.Parent as FrameworkElement;
                            System.Windows.Controls.Control btnIM = parent.FindName("btnIM") as System.Windows.Controls.Control;
                            btnIM.Visibility = Visibility.Collapsed;
                        }
                        lblItem.messageList.Add(item);
                        lblItem.MouseLeftButtonDown += new MouseButtonEventHandler(this.label_MouseLeftButtonDown);
                        this.lbMessage.Items.Add(lblItem);
                        // Each new row lifts the popup so it grows upward; for example, a top of
                        // 300 becomes 274.
                        double oldTop = (double)this.popBox.GetValue(Canvas.TopProperty);
                        this.popBox.SetValue(Canvas.TopProperty, (double)(oldTop - 26));

                        // The label Tag counts rows, not messages; a null Tag converts to 0, so
                        // two rows read "消息盒子 (2)".
                        this.lblMessageCount.Tag = (System.Convert.ToInt32(this.lblMessageCount.Tag) + 1);
                        this.lblMessageCount.Content = ("消息盒子 (" + this.lblMessageCount.Tag.ToString() + ")");
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the message was consumed, either by an open chat panel or by being
        /// added to the sender's existing row; it returns false only when a new row is needed.
        /// </summary>
        private bool FindMessageBox(string boxName, string senderName, IHashObject messageObj, string senderId)
        {
            IList list = new List<IHashObject>();
            list.Add(messageObj);
            ChatPanel_Plus newMax = MainAction.imMainNoSocket.FindChatPanel(senderId);
            if (newMax != null)
            {
                //有存在已经打开的聊天面板
                MainAction.imMainNoSocket.ProcessMessages(list);
                return true;
            }
            else
            {
                var control = this.lbMessage.FindName(boxName) as StackPanelItem;
                if (control != null)
                {
                    // Example: a row whose Tag is 2 receives a third message, so Tag, SetCount and
                    // the row's messageList all reflect 3.
                    int count = System.Convert.ToInt32(control.Tag) + 1;
                    control.SetTitle = senderName;
                    control.SetCount = count;
                    control.Tag = count;
                    control.messageList.Add(messageObj);
                    return true;
                }
                return false;
            }

        }

        private void ShowChatMessage(StackPanelItem lblItem)
        {
            // All of the sender's queued messages are handed over at once, and then the row is
            // discarded.
            MainAction.imMainNoSocket.ProcessMessages(lblItem.messageList as IList);
            double oldTop = (double)this.popBox.GetValue(Canvas.TopProperty);
            // This reverses the 26-pixel lift applied when the row was added.
            this.popBox.SetValue(Canvas.TopProperty, (double)(oldTop + 26L));
            lblItem.messageList.Clear();
            this.lbMessage.Items.Remove(lblItem);
            // The row count drops by one for each row removed, whatever number of messages the row
            // held.
            this.lblMessageCount.Tag = (System.Convert.ToInt32(this.lblMessageCount.Tag) - 1);
            this.lblMessageCount.Content = ("消息盒子 (" + this.lblMessageCount.Tag.ToString() + ")");
            // Removing the last row restores the idle state: the popup closes, the host control
            // hides and btnIM is visible again.
            if (this.lbMessage.Items.Count == 0)
            {
                this.popBox.IsOpen = false;
                this.control.IsVisible = false;
                FrameworkElement parent = this.control.Parent as FrameworkElement;
                System.Windows.Controls.Control btnIM = parent.FindName("btnIM") as System.Windows.Controls.Control;
                btnIM.Visibility = Visibility.Visible;
            }
        }



        private void label_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var lblItem = sender as StackPanelItem;
            ShowChatMessage(lblItem);
        }

        /// <summary>
        /// 显示第一条消息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void control_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var items = this.lbMessage.Items;
            if (items.Count == 0)
            {
                return;
            }
            // Rows are appended as senders appear, so the first item is the earliest sender still
            // waiting.
            var lblItem = items[0] as StackPanelItem;
            if (lblItem != null)
            {
                ShowChatMessage(lblItem);
            }
        }


    }
}
