/*
 * Dialog for sending one chat message to several users. On Initialize it asks the service for all
 * users on the current connection and fills the grid, deduplicated by UserID. doSendChat checks
 * the text, then sends to the checked rows through SendMultMessage and closes. The static IsOpen
 * flag is cleared on closing and after a send.
 */
using SelneFen.IM;
namespace CarpaClient.IM
{
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Gaml;
    using CarpaServer.IM.Proxy;
    using System;
    using System.Collections;
    using System.ComponentModel;

    public class MultChatPanelAction : PageAction<MultChatPanelForm, MultChatPanelServiceProxy>
    {
        /// <summary>
        /// This static flag is shared by every instance; within this class it is only ever set to
        /// false.
        /// </summary>
        public static bool IsOpen;

        public override void  Initialize()
        {
            base.Initialize();
            MainAction.iMNoSockUtils.Service.GetAllUsers(this.ServerContext["ConnectionString"].ToString(), delegate(IList rs)
            {
                // The callback runs when the service replies. Users are deduplicated by UserID,
                // with a missing ID counted as empty.
                this.Form.grid.DataSource = IMUtils.DistinctBy<string>(this.ConvertlstChantUser(rs), item => item.GetValue<string>("UserID", string.Empty));
            });
        }

        private IHashObjectList ConvertlstChantUser(IList lst)
        {
            IHashObjectList list = new HashObjectList();
            if (lst == null)
            {
                return list;
            }
            for (int i = 0; i < lst.Count; i++)
            {
                // Items that are not HashObject become null through 'as' and are still added.
                HashObject item = lst[i] as HashObject;
                list.Add(item);
            }
            return list;
        }

        public void doClosing(object sender, CancelEventArgs e)
        {
            IsOpen = false;
        }

        public void doRowEnterPress(object sender, CancelEventArgs e)
        {
            // Enter alone does nothing; only Ctrl+Enter sends.
            if (KeyboardUtils.IsControlKeyDown)
            {
                this.doSendChat(sender, e);
            }
        }

        public void doSendChat(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(this.Form.message.Text.Trim()))
                {
                    MessageBox.Show("发送内容不能为空!");
                }
                else if (this.Form.message.Text.Split(new char[] { '\r' }).Length > 10)
                {
                    MessageBox.Show("发送的字符行数超过10，不能发送！");
                }
                else if (this.Form.message.Text.Length > 200)
                {
                    MessageBox.Show("发送的字符数超过200，不能发送！");
                }
                else
                {
                    IList selectedItems = this.Form.grid.SelectedItems;
                    // A null selection does nothing and shows no message.
                    if (selectedItems != null)
                    {
                        if (selectedItems.Count > 0)
                        {
                            // The message is sent as a ChatMessage, with every other string
                            // argument empty.
                            MainAction.iMNoSockUtils.SendMultMessage(selectedItems, string.Empty, this.Form.message.Text, string.Empty, string.Empty, string.Empty, MessageTypeNoSocket.ChatMessage, 0);
                            IsOpen = false;
                            this.Form.Close();
                        }
                        else
                        {
                            MessageBox.Show("请勾选需要发送的操作员！");
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception during validation or sending is reported as an illegal-character
                // message that lists ClientSettings.EditFilterChars.
                MessageBox.Show(string.Format("包含非法字符{0} ,消息将不能发送！", ClientSettings.EditFilterChars));
            }
        }

        public MultChatPanelAction(MultChatPanelForm form) : base(form)
        {
        }

        public MultChatPanelAction()
        {
        }

        protected override MultChatPanelForm CreateForm()
        {
            return GamlReader.LoadForm<MultChatPanelForm>("IM/MultChatPanel.gaml");
        }
    }
}
