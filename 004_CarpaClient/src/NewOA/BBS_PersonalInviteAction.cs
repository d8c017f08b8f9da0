/*
 * Lets the user notify chat contacts about a newly posted article. The data constructor builds a
 * system-notice text from the current user's name and the article's creation date, column name and
 * title. Initialize subscribes to the online-user event and fills the grid with online users
 * followed by offline ones. doSendInvite then sends the notice to each selected row and closes the
 * form: online rows get an instant chat message and all others an offline message, both through
 * the ClientOperation held in operation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.NewOA.Proxy;
using Carpa.Collections;
using CarpaClient.Test;
using AlsaLix;

using CarpaClient.Test.IM;

namespace CarpaClient.NewOA
{
    public class BBS_PersonalInviteAction : PageAction<BBS_PersonalInviteForm, BBS_PersonalInviteServiceProxy>
    {

       

        /// <summary>
        /// All four keys are read from the article hash, and the notice text is built right away
        /// from three of them.
        /// </summary>
        public BBS_PersonalInviteAction(IHashObject data)
        {
            this.createDate = data["createdate"].ToString();
            this.colName = data["colname"].ToString();
            this.articleTitle = data["title"].ToString();
            this.id = data["id"].ToString();
            this.InitMessage();
          
        }

     

        private void InitMessage()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("系统提示：\n\n");
            // For example, column "公告" and title "T" give "<user> 于 <date> 在【公告】栏目发表文章《T》", placed
            // under the "系统提示：" header and a blank line.
            sb.Append(string.Format("{0} 于 {1} 在【{2}】栏目发表文章《{3}》",
                  UserInfo.UserName, this.createDate, this.colName, this.articleTitle));
        

            this.Form.message.Text = sb.ToString();
        }


        #region  字段

        private ClientOperation operation;//客户端操作接口
        private string createDate;
        private string colName;
        private string articleTitle;
        private string id;

        #endregion

        public override void Initialize()
        {
            base.Initialize();
            this.operation.OnGetOnlineUserLst += new GetOnlineUsersLstEventHandler(operation_OnGetOnlineUserLst);

            // The grid gets one combined list in which online users come first, because
            // ConvertlstChantUser adds them before the offline entries.
            this.Form.grid.DataSource = this.ConvertlstChantUser(this.operation.LstChatUsers, this.operation.LstOfflineChatUsers);

        }

      

       
        /// <summary>
        /// Maps both user sources onto one row shape with id, name, showip, ip and state.
        /// doSendInvite uses state, ip and id from these rows to decide how to send.
        /// </summary>
        private IHashObjectList ConvertlstChantUser(List<ChatUserInfo> onlineUsers,IHashObjectList offlineUsers) {
            IHashObjectList entities = new HashObjectList();
            IHashObject entity;
            foreach (ChatUserInfo item in onlineUsers) {
                entity = new HashObject();
                entity["id"] = item.ID;
                entity["name"] = item.Name;
                // showip keeps only the host part before the first colon. ip keeps the full
                // host:port string, which doSendInvite splits again.
                entity["showip"] = item.IPAndPort.Split(':')[0];
                entity["ip"] = item.IPAndPort;
                entity["state"] = "在线";
                entities.Add(entity);
            }
            foreach (IHashObject item in offlineUsers) {
                entity = new HashObject();
                // Offline rows take their id from "Typeid" and their name from "FullName", with
                // empty ip fields, so they are addressed only by id.
                entity["id"] = item["Typeid"];
                entity["name"] = item["FullName"];
                entity["showip"] = string.Empty;
                entity["ip"] = string.Empty;
                entity["state"] = "离线";
                entities.Add(entity);
            }
            return entities;
        }

        private void operation_OnGetOnlineUserLst(object sender, SocketEventArgs e)
        {
        }



        public void doSendInvite(object sender, EventArgs e)
        {
            // With no chat users connected and no offline users listed, there is nobody to invite.
            if (this.operation.ChatUsersCount == 0 && this.operation.LstOfflineChatUsers.Count == 0)
            {
                return;
            }
            // A null selection and an empty selection both return without sending anything or
            // closing the form.
            var selectedItems = this.Form.grid.SelectedItems;

            if (selectedItems == null)
            {
                return;
            }
            if (selectedItems.Count <= 0)
            {
                return;
            }
            else
            {
     
                foreach (IHashObject item in this.Form.grid.SelectedItems)
                {
                    // The state text written by ConvertlstChantUser picks the channel. "在线" rows
                    // get an instant ChatMessage addressed by the host and port split from ip.
                    // Every other row gets an OfflineChatMessage from UserInfo.UserID to the row's
                    // id, with "Off".
                    if (item.GetValue<string>("state") == "在线")
                    {
                        //构造ChatMessage消息；
                        ChatMessage chatMsg = new ChatMessage("", item["ip"].ToString().Split(':')[0],
                                 item["ip"].ToString().Split(':')[1], ChatMsgType.Instant,
                                 this.Form.message.Text ); ;
                        //发送消息；
                        this.operation.SendChatMessage(chatMsg);
                    }
                    else
                    {
                        OfflineChatMessage offlineChatInfo = new OfflineChatMessage(
                           this.Form.message.Text
                           , UserInfo.UserID, item["id"].ToString(), "Off");
                        this.operation.SendOfflineChatMessage(offlineChatInfo);
                    }
                    // Each send is followed by a 100 ms pause on the calling thread, so selecting
                    // 5 rows blocks for about 500 ms before the form closes.
                    Thread.Sleep(100);
                }
                this.Form.Close();
            }
           
        }
        public BBS_PersonalInviteAction(BBS_PersonalInviteForm form)
            : base(form) {
        }

        public BBS_PersonalInviteAction() { }

        #region -- gaml文件 创建/加载 - 必须重写的方法

        protected override BBS_PersonalInviteForm CreateForm() { return GamlReader.LoadForm<BBS_PersonalInviteForm>("NewOA/BBS_PersonalInvite.gaml"); }

        #endregion
    }
}
