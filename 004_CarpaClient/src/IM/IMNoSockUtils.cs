/*
 * Wraps a server proxy for a socket-free instant-messaging client: it changes user state, searches
 * users, sends and stores chat messages, and polls the server on a timer. Most calls go through
 * the proxy, and each one passes the static connection string held by this class. Single-user
 * sends first ask the server whether the receiver is valid, then use that answer to choose between
 * the server's cache call and its direct insert call. Helpers that take a list of online users
 * only scan the list passed in and make no server call. TimerStart must run first: it polls once
 * at once, and after that each tick polls only while OnPolling has subscribers. Each poll keeps
 * the edition token returned by the server, sends it with the next request, and raises OnPolling
 * with the data it gets back.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Carpa.Collections;
using System.Windows.Controls;
using System.Collections;
using Carpa.Silverlight.Framework;
using System.Threading;
using System.Linq;
using System.Xml.Linq;
using CommonAttribute;
using System.Windows.Threading;
using AlsaLix;
using CarpaServer.IMServer.Proxy;
using System.Collections.Generic;


namespace CarpaClient.IM
{
    /// <summary>
    /// The Service property casts base.Service to IMNoSocketServerProxy, the same type named in
    /// this attribute.
    /// </summary>
    [WebServiceProxyType(typeof(IMNoSocketServerProxy))]
    public class IMNoSockUtils : Form
    {
        /// <summary>
        /// Raised after each poll that returns a result, with the online users, offline users,
        /// messages and the limit-time login user. Timer ticks poll only while this event has a
        /// subscriber.
        /// </summary>
        public event PollingEventHandler OnPolling;
        /// <summary>
        /// Created by TimerStart and exposed through Timer. Timer returns null until TimerStart has
        /// run.
        /// </summary>
        private DispatcherTimer _timer;

        /// <summary>
        /// Token exchanged with the server on every poll. PollIM replaces it with each non-empty
        /// Edition the server returns and clears it when the server asks for a heartbeat.
        /// </summary>
        private string edition;

        public string Edition
        {
            get { return edition; }
            set { edition = value; }
        }

        public DispatcherTimer Timer {
            get { return _timer; }
        }


        /// <summary>
        /// Hides the base Service with a typed view, so calls below can use the proxy's members
        /// without casting each time.
        /// </summary>
        public new IMNoSocketServerProxy Service
        {
            get { return (IMNoSocketServerProxy)base.Service; }
        }


        /// <summary>
        /// Shared by every instance. Every service call in this class that takes a connection
        /// string passes this field.
        /// </summary>
        private static string connectionString;
        public static string ConnectionString {
            // Reading the property yields an empty string, not the stored field; the field itself
            // is read only inside this class.
            get
            {
                return string.Empty;
            }
            set {
                connectionString = value;
            }
        }

        #region "聊天信息服务"

        /// <summary>
        /// 修改用户状态
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public bool ChangeUserState(string userid, string username,string state) {
            // Synchronous call, so the server's boolean result is returned directly to the caller.
            return this.Service.ChangeUserState(userid, username,connectionString, state);
        }

        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public bool DeleteOnlineUserInfo(string userid)
        {
            // Removes the user's online record on the server, using the shared connection string.
            return this.Service.DeleteOnlineUserInfo(userid, connectionString);
        }
        /// <summary>
        /// 查询用户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SearchUsers(object sender,PopulatingEventArgs e) {
            // Filled inside the asynchronous callback, not before the call returns.
            IList<ChatUserInfo> list = new List<ChatUserInfo>();
            // e.Parameter is the text typed into the box; results come back later through the
            // delegate.
            this.Service.SearchUsers(e.Parameter,
                delegate(IList result) 
                {
                    ChatUserInfo chatUserInfo = default(ChatUserInfo);
                    foreach(HashObject item in result){
                        chatUserInfo = new ChatUserInfo();
                        // Values are cut by Left before display: 10 for the code, 15 for the name.
                        // A missing key gives an empty string.
                        chatUserInfo.UserCode = item.GetValue<string>("UserCode", string.Empty).Left(10);
                        chatUserInfo.UserName = item.GetValue<string>("UserName", string.Empty).Left(15);
                        // The server's UserID is kept as EtypeID, the same id that receiverid
                        // means when a message is sent.
                        chatUserInfo.EtypeID = item.GetValue<string>("UserID", string.Empty);
                        list.Add(chatUserInfo);
                    }
                    (sender as AutoCompleteBox).ItemsSource = list;
                    (sender as AutoCompleteBox).PopulateComplete();
                }
            );
        }

        /// <summary>
        /// 缓存聊天记录
        /// </summary>
        /// <param name="messageObj"></param>
        public void AddMessageNoSocketCache(HashObject guidObj,HashObject messageObj, bool isCache, ChatPanel_Plus cp) {

            // Written before the branch, so the flag goes to the server only on the cache path.
            // The direct insert call does not send guidObj.
            guidObj["isCache"] = isCache;
            if (isCache)
            {
                // Cache path: the server gets both the routing object and the message, and reports
                // the creation time back.
                this.Service.AddMessageNoSocketCache(guidObj, messageObj, delegate(DateTime createTime)
                {
                    // cp may be null: the billnumberid overload of SendMessage passes null, so no
                    // panel is refreshed. ShowChatMessage gets the server's creation time before
                    // RestChatPanel runs.
                    if (cp != null) {
                        cp.ShowChatMessage(createTime);
                        cp.RestChatPanel();
                    }
                });
            }
            else
            {
                // Non-cache path: only the message object goes to the server's direct insert call.
                this.Service.InserMSSQLMessageNoSocket(messageObj, delegate(DateTime createTime)
                {
                    if (cp != null)
                    {
                        cp.ShowChatMessage(createTime);
                        cp.RestChatPanel();
                    }
                });
            }
        }

        /// <summary>
        /// 判断消息队列中是否已经存在此条聊天记录信息
        /// </summary>
        /// <param name="messageObj"></param>
        /// <returns></returns>
        public bool IsHaveMessage(IHashObject messageObj)
        {
            // Scans from the newest entry back. It stops with false the moment any entry, or the
            // incoming message, has an empty random. For example, with entries [A(random=""),
            // B(random="7")] and an incoming random of "7", B matches first and the result is
            // true. If the empty entry were last, the result would be false before B was reached.
            for (int i = tempMessageList.Count - 1; i >= 0; i--)
            {
                IHashObject chatMessageCache = tempMessageList[i];
                if (String.IsNullOrEmpty(chatMessageCache.GetValue<string>("random", string.Empty)) || String.IsNullOrEmpty(messageObj.GetValue<string>("random", string.Empty)))
                    return false;
                if (chatMessageCache.GetValue<string>("random", string.Empty) == messageObj.GetValue<string>("random", string.Empty))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 发客户端缓存中删除消息记录
        /// </summary>
        /// <param name="messageObj"></param>
        public void DelteClientUserMessage(IHashObject messageObj)
        {
            // Locks the shared list because entries are removed while it is scanned.
            lock (tempMessageList)
            {
                // Going backward keeps the lower indexes valid after Remove, so every entry with
                // the same random is removed. The loop ends early at the first entry with an empty
                // random, or at once if the incoming message has none.
                for (int i = tempMessageList.Count - 1; i >= 0; i--)
                {
                    IHashObject chatMessageCache = tempMessageList[i];
                    if (String.IsNullOrEmpty(chatMessageCache.GetValue<string>("random", string.Empty)) || String.IsNullOrEmpty(messageObj.GetValue<string>("random", string.Empty)))
                        return;
                    if (chatMessageCache.GetValue<string>("random", string.Empty) == messageObj.GetValue<string>("random", string.Empty))
                        tempMessageList.Remove(chatMessageCache);
                }
            }
        }


        /// <summary>
        ///发送单用户消息
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="billcode"></param>
        /// <param name="billtype"></param>
        /// <param name="senderid"></param>
        /// <param name="sendername"></param>
        /// <param name="receiverid"></param>
        /// <param name="receivername"></param>
        /// <param name="messageType"></param>
        /// <param name="createdate"></param>
        /// <param name="senderip"></param>
        /// <param name="receiverip"></param>
        /// <param name="port"></param>
        public void SendMessage(string title, string content, string typeid, string billcode, string billtype, string senderid, string sendername, string receiverid, string receivername, MessageTypeNoSocket messageType, DateTime createdate, string senderip, string receiverip,ChatPanel_Plus cp)
        {
            HashObject messageObj = new HashObject();
            HashObject guidObj = new HashObject();

            messageObj["title"] = title;
            messageObj["content"] = content;
            messageObj["typeid"] = typeid;
            messageObj["billcode"] = billcode;
            messageObj["billtype"] = billtype;
            messageObj["senderid"] = senderid;
            messageObj["sendername"] = sendername;
            messageObj["receiverid"] = receiverid;
            messageObj["receivername"] = receivername;
            messageObj["messagetype"] = messageType;
            messageObj["senderip"] = senderip;
            // The receiver IP comes from the chat panel's txtReciverIP tag, so cp must not be null
            // here.
            messageObj["receiverip"] = Convert.ToString(cp.txtReciverIP.Tag);
            // An int sum of the current millisecond (0–999) and a Random value. IsHaveMessage and
            // DelteClientUserMessage match cache entries by this random value.
            messageObj["random"] =DateTime.Now.Millisecond + new Random().Next();

            guidObj["etypeid"] = receiverid;
            // guidObj carries routing data (receiver id and connection string). messageObj carries
            // the message itself.
            guidObj["constring"] = connectionString; 

            // Synchronous server check on the receiver. True sets isread to 1 and uses the cache
            // call; false sets isread to 0 and uses the direct insert.
            if (MainAction.iMNoSockUtils.VaildUser(receiverid))
            {
                messageObj["isread"] = 1;
                MainAction.iMNoSockUtils.SendMessageNoSocketCache(guidObj, messageObj, true,cp);
            }
            else
            {
                messageObj["isread"] = 0;
                MainAction.iMNoSockUtils.SendMessageNoSocketCache(guidObj, messageObj, false,cp);
            }
        }

        /// <summary>
        ///发送单用户消息
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="billcode"></param>
        /// <param name="billtype"></param>
        /// <param name="senderid"></param>
        /// <param name="sendername"></param>
        /// <param name="receiverid"></param>
        /// <param name="receivername"></param>
        /// <param name="messageType"></param>
        /// <param name="createdate"></param>
        /// <param name="senderip"></param>
        /// <param name="receiverip"></param>
        /// <param name="port"></param>
        public void SendMessage(string title, string content, string typeid, string billcode, string billtype, string senderid, string sendername, string receiverid, string receivername, MessageTypeNoSocket messageType, DateTime createdate, string senderip, string receiverip,int billnumberid)
        {
            HashObject messageObj = new HashObject();
            HashObject guidObj = new HashObject();

            messageObj["title"] = title;
            messageObj["content"] = content;
            messageObj["typeid"] = typeid;
            messageObj["billcode"] = billcode;
            messageObj["billtype"] = billtype;
            messageObj["senderid"] = senderid;
            messageObj["sendername"] = sendername;
            messageObj["receiverid"] = receiverid;
            messageObj["receivername"] = receivername;
            messageObj["messagetype"] = messageType;
            // The bill number travels with the message. This overload refreshes no panel, since it
            // passes null for cp.
            messageObj["billnumberid"] = billnumberid;
            messageObj["senderip"] = senderip;
            messageObj["receiverip"] = receiverip;


            guidObj["etypeid"] = receiverid;
            guidObj["constring"] = connectionString;
            // Here the random value is put on guidObj, not on messageObj as in the panel overload.
            guidObj["random"] = DateTime.Now.Millisecond + new Random().Next();


            // Same choice as the panel overload: a valid receiver goes to the cache call with
            // isread 1, any other goes to the direct insert with isread 0.
            if (MainAction.iMNoSockUtils.VaildUser(receiverid))
            {
                messageObj["isread"] = 1;
                MainAction.iMNoSockUtils.SendMessageNoSocketCache(guidObj, messageObj, true,null);
            }
            else
            {
                messageObj["isread"] = 0;
                MainAction.iMNoSockUtils.SendMessageNoSocketCache(guidObj, messageObj, false,null);
            }
        }



        /// <summary>
        ///发送多用户消息
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="billcode"></param>
        /// <param name="billtype"></param>
        public void SendMultMessage(IList listDatas, string title, string content, string typeid, string billcode, string billtype, MessageTypeNoSocket messageType,int billnumberid=0)
        {
            // One message object is built for all receivers in listDatas. The sender is the
            // logged-in user from UserInfo, and the IP fields are left empty.
            HashObject messageObj = new HashObject();
            
            messageObj["title"] = title;
            messageObj["content"] = content;
            messageObj["typeid"] = typeid;
            messageObj["billcode"] = billcode;
            messageObj["billtype"] = billtype;
            messageObj["senderid"] = UserInfo.UserID;
            messageObj["sendername"] = UserInfo.UserName;
            messageObj["messagetype"] = messageType;
            messageObj["senderip"] =string.Empty;
            messageObj["receiverip"] =string.Empty;
            // Connection string and random travel inside the message itself, since multi-user
            // sends have no routing object.
            messageObj["constring"] = connectionString;
            messageObj["random"] = DateTime.Now.Millisecond + new Random().Next();
            messageObj["billnumberid"] = billnumberid;

            // Nothing is done with the server's reply in this overload.
            this.Service.SendMultMessage(listDatas, messageObj,delegate(DateTime createTime)
            {

            });

        }

        /// <summary>
        /// Same as the overload above but with no billnumberid, and it refreshes the given chat
        /// panel when the server replies.
        /// </summary>
        public void SendMultMessage(IList listDatas, string title, string content, string typeid, string billcode, string billtype, MessageTypeNoSocket messageType,ChatPanel_Plus cp)
        {
            HashObject messageObj = new HashObject();

            messageObj["title"] = title;
            messageObj["content"] = content;
            messageObj["typeid"] = typeid;
            messageObj["billcode"] = billcode;
            messageObj["billtype"] = billtype;
            messageObj["senderid"] = UserInfo.UserID;
            messageObj["sendername"] = UserInfo.UserName;
            messageObj["messagetype"] = messageType;
            messageObj["senderip"] = string.Empty;
            messageObj["receiverip"] = string.Empty;
            messageObj["constring"] = connectionString;
            messageObj["random"] = DateTime.Now.Millisecond + new Random().Next();
            

            // After the server's reply, the panel shows the message at the returned creation time
            // and then resets, unless cp is null.
            this.Service.SendMultMessage(listDatas, messageObj, delegate(DateTime createTime)
            {
                if (cp != null)
                {
                    cp.ShowChatMessage(createTime);
                    cp.RestChatPanel();
                }
            });

        }


        /// <summary>
        /// 发送用户消息
        /// </summary>
        /// <param name="messageObj">消息内容</param>
        public void SendMessageNoSocketCache(HashObject guidObj,HashObject messageObj, bool isCache, ChatPanel_Plus cp)
        {
            // Forwards as is. The isCache flag decides which server call AddMessageNoSocketCache
            // makes.
            AddMessageNoSocketCache(guidObj,messageObj, isCache,cp);
        }


        /// <summary>
        ///用户是否有效
        /// </summary>
        ///<paramref name="uerid">用户编号</paramref>
        public bool VaildUser(string userid)
        {
           // Synchronous server check with the user id and the shared connection string.
           // SendMessage uses this answer to set isread.
           IHashObject user = new HashObject();
            user["UserID"] = userid;
            user["connectionString"] = connectionString;
            return Service.VaildUser(user);
        }

        /// <summary>
        ///用户是否有效
        /// </summary>
        ///<paramref name="uerid">用户编号</paramref>
        public bool VaildUser(string userid,IList onlineUsers)
        {
            IHashObject user = new HashObject();
            user["UserID"] = userid;
            user["connectionString"] = connectionString;
            // Builds the same kind of user object and checks it locally against the list. Only
            // UserID is compared; the connection string plays no part.
            return VaildUser(user, onlineUsers);

        }


        /// <summary>
        /// Local check only. A null list means not valid. Otherwise it returns true on the first
        /// entry whose UserID equals the user's; an empty list gives false.
        /// </summary>
        public bool VaildUser(IHashObject user, IList onlineUsers)
        {
            if (onlineUsers == null)
                return false;
            for (int i = onlineUsers.Count - 1; i >= 0; i--)
            {
                IHashObject onlineUser = onlineUsers[i] as IHashObject;
                if (onlineUser.GetValue<string>("UserID", string.Empty) == user.GetValue<string>("UserID", string.Empty))
                {
                    return true; ;
                }
            }
            return false;
        }

        /// <summary>
        /// Unlike the other helpers, a null list returns true. Otherwise the result is true once
        /// any entry has a UserID other than "00001". An empty list, or one holding only "00001",
        /// gives false.
        /// </summary>
        public bool HaveVaildUser(IList onLineUser)
        {
            if (onLineUser == null)
                return true;

            bool isValid = false;

            for (int i = onLineUser.Count - 1; i >= 0; i--)
            {
                HashObject onlineUser = onLineUser[i] as HashObject;
                if (onlineUser.GetValue<string>("UserID", string.Empty) != "00001")
                {
                    isValid=true;
                    break;
                }
            }
            return isValid;

        }


        /// <summary>
        ///用户状态
        /// </summary>
        ///<paramref name="uerid">用户编号</paramref>
        public string GetUserSate(string userid,IList onlineUsers)
        {
           // The built user object serves only as the id to compare against; the connection string
           // is set but not read here.
           IHashObject user = new HashObject();
            user["UserID"] = userid;
            user["connectionString"] = connectionString;

            // A null list, no matching id, or a match without a State value all give the "(离线)"
            // text.
            if (onlineUsers == null)
                return "(离线)";
            for (int i = onlineUsers.Count - 1; i >= 0; i--)
            {
                IHashObject onlineUser = onlineUsers[i] as IHashObject;
                if (onlineUser.GetValue<string>("UserID", string.Empty) == user.GetValue<string>("UserID", string.Empty))
                {
                    // Returns the first match scanning from the end, so with duplicate ids the
                    // last one in the list wins.
                    return onlineUser.GetValue<string>("State","(离线)");
                }
            }

            return "(离线)";
        }

        /// <summary>
        ///用户IP
        /// </summary>
        ///<paramref name="uerid">用户编号</paramref>
        public string GetUserIP(string userid, IList onlineUsers)
        {
            IHashObject user = new HashObject();
            user["UserID"] = userid;
            user["connectionString"] = connectionString;

            // A null list or no match gives an empty string. A matching user without an IP value
            // also gives an empty string.
            if (onlineUsers == null)
                return string.Empty;
            for (int i = onlineUsers.Count - 1; i >= 0; i--)
            {
                IHashObject onlineUser = onlineUsers[i] as IHashObject;
                if (onlineUser.GetValue<string>("UserID", string.Empty) == user.GetValue<string>("UserID", string.Empty))
                {
                    return onlineUser.GetValue<string>("IP", string.Empty);
                }
            }

            return string.Empty;
        }


        /// <summary>
        ///用户地址
        /// </summary>
        ///<paramref name="uerid">用户编号</paramref>
        public string GetUserAddress(string userid, IList onlineUsers)
        {
             IHashObject user = new HashObject();
            user["UserID"] = userid;
            user["connectionString"] = connectionString;

            // Same lookup as GetUserIP but reads the Address value. The default is again an empty
            // string.
            if (onlineUsers == null)
                return string.Empty;
            for (int i = onlineUsers.Count - 1; i >= 0; i--)
            {
                IHashObject onlineUser = onlineUsers[i] as IHashObject;
                if (onlineUser.GetValue<string>("UserID", string.Empty) == user.GetValue<string>("UserID", string.Empty))
                {
                    return onlineUser.GetValue<string>("Address", string.Empty);
                }
            }

            return string.Empty;
        }


        /// <summary>
        /// 合流控制取证查询
        /// </summary>
        /// <returns>结果</returns>
        public HashObject AuditingBillDate()
        {
            // Synchronous call. The result is cast to HashObject, so the proxy must return that
            // type or the cast throws.
            return (HashObject)this.Service.AuditingBillDate();
        }

        /// <summary>
        ////检查是否已打开聊天窗口
        /// </summary>
        /// <returns></returns>
        public bool IsChatPanel()
        {
            // Looks the panel up by the logged-in user's own id, trimmed, through the main
            // no-socket IM form.
            ChatPanel_Plus chatPanel = MainAction.imMainNoSocket.FindChatPanel(UserInfo.UserID.Trim());
            if (chatPanel == null)
                return false;
            return true;
        }

        /// <summary>
        /// 播放消息提示声音
        /// </summary>
        public void PalyMsg()
        {
            // Does nothing when no player is set. Stop runs before Play so the player is reset
            // each time a prompt is played.
            if (MainAction.msgPlay != null)
            {
                MainAction.msgPlay.Stop();
                MainAction.msgPlay.Play();
            }
        }


        #endregion
        /// <summary>
        /// Client-side message cache. It is public and shared, and its entries are matched by their
        /// "random" value.
        /// </summary>
        public IList<IHashObject> tempMessageList = new List<IHashObject>();

        #region "自定义方法"


        public void TimerStart(int pollingtime)
        {
            
                 // Each call makes a new timer. A timer from an earlier call keeps its own Tick
                 // handler unless it is stopped.
                 _timer = new DispatcherTimer();
                // The TimeSpan is built as days, hours, minutes, seconds, so pollingtime is in
                // seconds: 5 gives a tick every five seconds.
                _timer.Interval = new TimeSpan(0, 0, 0, pollingtime);
                _timer.Tick += new EventHandler(Polling);
                _timer.Start();

                // Polls at once, so the first data arrives without waiting one interval. This
                // first poll runs even if OnPolling has no subscriber yet.
                PollIM();
    
        }


        /// <summary>
        /// 轮询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Polling(object sender, EventArgs e)
        {
            if (OnPolling != null)
            {
                // Skips this tick while a request is still running, so polls never overlap on the
                // shared proxy.
                if (Service.IsBusy)
                    return;
                // Background polling hides the waiting indicator and ignores failures: the empty
                // callback drops the exception, and the next tick tries again.
                Service.EnableShowWaiting = false;
                Service.FailedCallback = delegate(System.Exception ex) { };
                // With no logged-in user id there is nothing to poll for.
                if (UserInfo.UserID == string.Empty) return;
                PollIM();
            }
        }

        private void PollIM()
        {
            // Sends the last known edition. The server's reply can change the edition before the
            // next poll.
            Service.GetPollingMessage(UserInfo.UserID, edition, delegate(IHashObject result)
            {
                if (result != null)
                {
                    // An empty or missing Edition keeps the old token.
                    if (!String.IsNullOrEmpty(result.GetValue<string>("Edition", string.Empty)))
                        edition = result.GetValue<string>("Edition", System.String.Empty);
                    // Checked after the edition update, so a heartbeat request wins and the next
                    // poll sends an empty edition.
                    if (result.GetValue<bool>("IsSendHeartBeat", false))
                        edition = string.Empty;
                    // Raises the event only if it still has subscribers, passing the four result
                    // values to the handlers.
                    if (OnPolling != null)
                        OnPolling(this, new PollingEventArgs(
                            result.GetValue<IList>("OnlineUsers")
                            , result.GetValue<IList>("OfflineUsers")
                            , result.GetValue<IList>("Message")
                            , result.GetValue<IHashObject>("LimitTimeLoginUser")
                            ));
                }
            });
        }



        #endregion



    }

}

