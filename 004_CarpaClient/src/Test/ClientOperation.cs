/*
 * Keeps a TCP connection from the client to the host it was loaded from, on port 4518, and
 * exchanges framed messages over it. Each outgoing message is an 8-byte header giving type and
 * body length, then, after a 100 ms pause, a body whose first and last bytes are delimiters.
 * Incoming completions are split back into header and body, dispatched by message type, decoded
 * and announced through the public events. Connect must come first: its completion starts the
 * receive loop, sends the online notice and starts a background heartbeat that raises OnTimeout
 * after repeated unanswered beats. The parsing state in headerPacket, dataLength and
 * lstReceiveBytes is shared across receive completions, and a per-user chat cache is kept under a
 * lock on its dictionary.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using AlsaLix;
using System.Threading;
using System.Windows;
using Carpa.Collections;
using System.Text;
using Galbenia.Web.Ajax;
using SelneFen.IM;
using CarpaClient.IM;
using CarpaClient.Test.IM;

namespace CarpaClient.Test
{

    /// <summary>
    /// Callers construct it with a connection string, subscribe to the events, then call Connect;
    /// the send methods expect the socket to be connected.
    /// </summary>
    public class ClientOperation
    {
        /// <summary>
        /// Events are raised from socket completion callbacks or the heartbeat thread, and
        /// OnGetError can also be raised on the caller's thread from Connect or Send.
        /// </summary>
        public event GetScheduleMessageEventHandler OnGetScheduleMessage;
        public event GetOfflineUnReadChatMessageEventHandler OnGetOfflineUnReadChatMessage;
        public event GetOnlineUsersLstEventHandler OnGetOnlineUserLst;
        public event GetOfflineUsersLstEventHandler OnGetOfflineUserLst;
        public event ConnectedHandler OnConnected;
        public event GetChatMessageEventHandler OnGetChatMessage;
        public event GetCommandMessageEventHandler OnGetCommandMessage;
        public event GetNoticeMessageEventHandler OnGetNoticeMessage;
        public event GetErrorEventHandler OnGetError;
        public event GetConnectTimeoutEventHandler OnTimeout;

        //business
        public event GetBillMessageEventHandler OnGetBillMessaage;

        public event GetOAMessageEventHandler OnGetOAMessage;
        /// <summary>
        /// A new socket is created on every Connect; it is null until then, so IsConnected and
        /// DisConnect throw if called first.
        /// </summary>
        private Socket skt;
        /// <summary>
        /// Started on each successful connect; only ResetConnect aborts it.
        /// </summary>
        private Thread tKeepAlive;

        /// <summary>
        /// Header already read and still waiting for its body; null when the next bytes are
        /// expected to start a header.
        /// </summary>
        private HeaderPacket headerPacket;
        /// <summary>
        /// Body length copied from headerPacket; the whole-chunk check in OnSocketReceiveCompleted
        /// compares the received count against it.
        /// </summary>
        private int dataLength;

        /// <summary>
        /// Working copy of the latest non-header completion; it is cleared at the start of each
        /// one, so bytes are not carried over between completions.
        /// </summary>
        List<byte> lstReceiveBytes = new List<byte>();
        /// <summary>
        /// Placed in every ChatUserInfo this class sends in notice messages.
        /// </summary>
        private string connectionString;
        private string ip;
        /// <summary>
        /// Replaced wholesale by each OnlineUsers data message and null until the first one
        /// arrives.
        /// </summary>
        private List<ChatUserInfo> lstChatUsers;
        /// <summary>
        /// Replaced by each OfflineUsers data message.
        /// </summary>
        private HashObjectList lstofflineChatUsers;
        /// <summary>
        /// Replaced by each OfflineChatMessage data message.
        /// </summary>
        private HashObjectList lstofflineunreadchatmessage;


        public ClientOperation(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Only starts the connect; the outcome arrives in OnSocketConnectCompleted, and setup
        /// exceptions are reported through OnGetError instead of being thrown.
        /// </summary>
        public void Connect()
        {
            try
            {
                // Host name of the address the running application was loaded from.
                ip = Application.Current.Host.Source.Host;

                skt = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                skt.ReceiveBufferSize = ConstParameter.BUFFER_SIZE;
                skt.SendBufferSize = ConstParameter.BUFFER_SIZE;
                skt.NoDelay = true;
                SocketAsyncEventArgs connectArgs = new SocketAsyncEventArgs();
                connectArgs.RemoteEndPoint = new DnsEndPoint(ip, 4518);
                connectArgs.Completed += new EventHandler<SocketAsyncEventArgs>(OnSocketConnectCompleted);
                skt.ConnectAsync(connectArgs);
            }
            catch (Exception exc)
            {
                if (OnGetError != null) OnGetError(this, new SocketEventArgs(exc.Message));
            }
        }

        /// <summary>
        /// Reads the live socket state; there is no cached flag.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return skt.Connected;
            }
        }

        /// <summary>
        /// Returns 0 before the first online-user list arrives; otherwise it counts under a lock on
        /// the current list object.
        /// </summary>
        public int ChatUsersCount
        {
            get
            {
                if (lstChatUsers == null) return 0;
                lock (lstChatUsers)
                {
                    return lstChatUsers.Count;
                }
            }
        }

        /// <summary>
        /// Returns the live list reference, which ProcessDataMsg replaces on each OnlineUsers
        /// message.
        /// </summary>
        public List<ChatUserInfo> LstChatUsers
        {
            get
            {
                return lstChatUsers;
            }
        }

        public IHashObjectList LstOfflineChatUsers
        {
            get
            {
                return lstofflineChatUsers;
            }
        }

        /// <summary>
        /// Runs once per Connect. On success it arms receiving, announces the user online and
        /// starts the heartbeat, in that order.
        /// </summary>
        private void OnSocketConnectCompleted(object sender, SocketAsyncEventArgs e)
        {
            string state = "";
            try
            {
                if (!skt.Connected)
                {
                    state = "无法连接到服务器...请先启动服务器...";
                }
                else
                {
                    state = "成功地连接上了服务器...";
                    // Receiving uses a separate args object with its own buffer;
                    // OnSocketReceiveCompleted re-arms this same object for every later receive.
                    skt.ReceiveAsync(SetSocketAsyncEvevgArgs(e));

                    // Short pause after arming the receive before the online notice goes out.
                    Thread.Sleep(100);
                    SendOnlineNoticeMessage();

                    //发送心跳包
                    tKeepAlive = new Thread(new ThreadStart(SendHeartBeat));
                    tKeepAlive.IsBackground = true;
                    tKeepAlive.Start();
                }
            }
            catch (Exception exc)
            {
                if (OnGetError != null) OnGetError(this, new SocketEventArgs(exc.Message));
            }
            finally
            {
                // OnConnected fires in every case, carrying the state text, even after an
                // exception was reported through OnGetError.
                if (OnConnected != null) OnConnected(this, new SocketEventArgs(state));
            }
        }

        //发送心跳包
        private void SendHeartBeat()
        {
            // Trace with no replies and the counter at 0: after each 120 s wait the counter goes
            // 1, 2, 3 with a beat sent each time; at the fourth wait it exceeds 2 and OnTimeout
            // fires, and it fires again every 120 s until a reply resets NetState.
            while (true)
            {
                try
                {
                    Thread.Sleep(1000 * 120);
                    // 客户端并没有发送轻探测，也没有收到轻探测的回应，两者必须都满足才表示连接断掉
                    if (!NetState.IsRespond && NetState.NoRespondCount > 2)
                    {
                        // Skips the beat for this round; the catch below turns it into OnTimeout
                        // and the loop keeps running.
                        throw new Exception();
                    }
                    if (!NetState.IsRespond) NetState.NoRespondCount++;



                    Galbenia.Windows.Common.DebugUtils.Log(
                        string.Format("IM心跳包未响应次数{0} 是否响应{1}", NetState.NoRespondCount, NetState.IsRespond));
                    HeaderPacket header = HeaderPacket.CreateHeartBeatPacket();
                    Send(header.GetBytes());
                    // Cleared after every beat, so only a reply arriving before the next check
                    // counts as a response.
                    NetState.IsRespond = false;
                }
                catch (Exception)
                {
                    if (OnTimeout != null) OnTimeout(this, new SocketEventArgs());
                }
            }
        }

        /// <summary>
        /// Copies only the remote endpoint from the connect args and attaches a fresh BUFFER_SIZE
        /// buffer wired to OnSocketReceiveCompleted.
        /// </summary>
        private SocketAsyncEventArgs SetSocketAsyncEvevgArgs(SocketAsyncEventArgs e)
        {
            SocketAsyncEventArgs args = new SocketAsyncEventArgs();
            args.RemoteEndPoint = e.RemoteEndPoint;
            byte[] recBuffer = new byte[ConstParameter.BUFFER_SIZE];
            args.SetBuffer(recBuffer, 0, recBuffer.Length);
            args.Completed += new EventHandler<SocketAsyncEventArgs>(OnSocketReceiveCompleted);
            return args;
        }

        /// <summary>
        /// Handles one completion in one of three ways: an 8-byte header on its own, a body
        /// matching the pending header exactly, or any other chunk handed to SortTempMessage for
        /// scanning.
        /// </summary>
        private void OnSocketReceiveCompleted(object sender, SocketAsyncEventArgs e)
        {
            try
            {
                // Completions shorter than 8 bytes are not parsed, but the receive is still
                // re-armed in the finally block.
                if (e.BytesTransferred >= 8)
                {
                    // A header is recognised here only when the completion is exactly 8 bytes with
                    // delimiters at both ends.
                    if (e.Buffer[e.Offset] == ConstParameter.SPLIT_CHAR
                        && e.Buffer[e.Offset + e.BytesTransferred - 1] == ConstParameter.SPLIT_CHAR
                        && e.BytesTransferred == 8)
                    {
                        headerPacket = HeaderPacket.ToHeaderPacket(e.Buffer);
                        // A heartbeat reply is a header with zero data length; it only resets the
                        // liveness counters and clears headerPacket.
                        if (headerPacket.DataLength == 0 && headerPacket.MessageType == MessageType.HeartBeat)
                        {
                            NetState.IsRespond = true;
                            NetState.NoRespondCount = 0;
                            headerPacket = null;
                        }
                        else if (!int.TryParse(headerPacket.DataLength.ToString(), out dataLength))
                        {
                            // Drops the header when its length does not parse as an int, so the
                            // next chunk is scanned afresh.
                            dataLength = 0;
                            headerPacket = null;
                        }
                    }
                    else
                    {
                        // Starts from an empty buffer, so only this completion's bytes are
                        // considered.
                        lstReceiveBytes.Clear();
                        //将这一次接收到的数据放入缓冲链表
                        for (int i = e.Offset; i < e.Offset + e.BytesTransferred; i++)
                        {
                            //追加数据至链表
                            lstReceiveBytes.Add(e.Buffer[i]);
                        }
                        // Example: a pending header with dataLength 40 and a 40-byte completion
                        // that begins and ends with the delimiter is dispatched directly.
                        if (headerPacket != null && lstReceiveBytes.Count != 0 && lstReceiveBytes.Count == dataLength &&
                            lstReceiveBytes[0] == ConstParameter.SPLIT_CHAR &&
                            lstReceiveBytes[dataLength - 1] == ConstParameter.SPLIT_CHAR)
                        {
                            SortMessage(lstReceiveBytes.ToArray(), headerPacket.MessageType);
                            headerPacket = null;
                        }
                        else
                        {
                            // Covers body-only chunks of another length and chunks that carry a
                            // header and body together.
                            SortTempMessage();
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                if (OnGetError != null) OnGetError(this, new SocketEventArgs(exc.Message));
            }
            finally
            {
                try
                {
                    // The same args are re-armed after every completion that carried data, including
                    // after processing errors, so receiving continues while the socket stays connected.
                    if (skt != null && skt.Connected && e.BytesTransferred > 0)
                    {
                        skt.ReceiveAsync(e);
                    }
                }
                catch (Exception exc)
                {
                    if (OnGetError != null) OnGetError(this, new SocketEventArgs(exc.Message));
                }
            }
        }

        /// <summary>
        /// Consumes lstReceiveBytes frame by frame. Example: a 58-byte chunk holding an 8-byte
        /// header with DataLength 50 has the header parsed and removed, the 50 remaining bytes
        /// dispatched, and then with 0 bytes left the recursion stops and the buffer is cleared.
        /// </summary>
        private void SortTempMessage()
        {
            if (headerPacket != null)
            {
                // A header left by an earlier 8-byte completion takes the first DataLength bytes
                // as its body, provided enough are present.
                if (headerPacket.DataLength <= lstReceiveBytes.Count)
                {

                    SortMessage(lstReceiveBytes.GetRange(0, headerPacket.DataLength).ToArray(), headerPacket.MessageType);
                    lstReceiveBytes.RemoveRange(0, headerPacket.DataLength);
                    headerPacket = null;
                }
            }
            else
            {
                if (lstReceiveBytes.Count >= 8)
                {
                    // A header is accepted only when bytes 0 and 7 are both delimiters.
                    if (lstReceiveBytes[0] == ConstParameter.SPLIT_CHAR && lstReceiveBytes[7] == ConstParameter.SPLIT_CHAR)
                    {
                        headerPacket = HeaderPacket.ToHeaderPacket(lstReceiveBytes.GetRange(0, 8).ToArray());
                        if (headerPacket.DataLength == 0 && headerPacket.MessageType == MessageType.HeartBeat)
                        {
                            NetState.IsRespond = true;
                            NetState.NoRespondCount = 0;
                            headerPacket = null;
                        }
                        else if (!int.TryParse(headerPacket.DataLength.ToString(), out dataLength))
                        {
                            dataLength = 0;
                            headerPacket = null;
                        }
                        // The 8 header bytes are removed in every case, including heartbeat
                        // replies and rejected lengths.
                        lstReceiveBytes.RemoveRange(0, 8);
                        if (headerPacket != null)
                        {
                            if (headerPacket.DataLength <= lstReceiveBytes.Count)
                            {
                                SortMessage(lstReceiveBytes.GetRange(0, headerPacket.DataLength).ToArray(),
                                            headerPacket.MessageType);
                                lstReceiveBytes.RemoveRange(0, headerPacket.DataLength);
                                headerPacket = null;
                            }
                        }
                    }
                    else
                    {
                        // Not a header start: drops one byte and lets the recursion retry from the
                        // next position.
                        lstReceiveBytes.RemoveRange(0, 1);
                    }
                }
            }
            // Recursion continues while at least 8 bytes remain and no header is still waiting
            // for its body; otherwise the leftover bytes are discarded and the header is reset.
            if (lstReceiveBytes.Count >= 8 && headerPacket == null)
                SortTempMessage();
            else
            {
                lstReceiveBytes.Clear();
                headerPacket = null;
            }
        }

        /// <summary>
        /// Routes a complete body to its decoder; any other type, including those used only for
        /// sending here, is ignored.
        /// </summary>
        private void SortMessage(byte[] data, MessageType msgType)
        {
            switch (msgType)
            {
                case MessageType.ChatMessage:
                    ProcessChatMsg(data);
                    break;
                case MessageType.CommandMessage:
                    ProcessCommandMsg(data);
                    break;
                case MessageType.DataMessage:
                    ProcessDataMsg(data);
                    break;
                case MessageType.NoticeMessage:
                    ProcessNoticeMsg(data);
                    break;
                case MessageType.BillMessage:
                    //业务消息
                    ProcessBillMsg(data);
                    break;
                case MessageType.ScheduleMessage:
                    ProcessScheduleMsg(data);
                    break;
                case MessageType.OAMessage:
                    ProcessOAMessage(data);
                    break;
            }
        }

        /// <summary>
        /// The first and last bytes are the frame delimiters, so decoding starts at index 1 and
        /// reads Length - 2 bytes of UTF-8 JSON.
        /// </summary>
        private void ProcessOAMessage(byte[] data)
        {

            OA_Message m = JavaScriptSerializer.CreateInstance().Deserialize<OA_Message>(
            Encoding.UTF8.GetString(data, 1, data.Length - 2));
            if (OnGetOAMessage != null) OnGetOAMessage(this, new SocketEventArgs(m));
        }

        /// <summary>
        /// Same delimiter stripping and JSON decoding as ProcessOAMessage.
        /// </summary>
        private void ProcessScheduleMsg(byte[] data)
        {
            Schedule m = JavaScriptSerializer.CreateInstance().Deserialize<Schedule>(
            Encoding.UTF8.GetString(data, 1, data.Length - 2));
            if (OnGetScheduleMessage != null) OnGetScheduleMessage(this, new SocketEventArgs(m));
        }

        /// <summary>
        /// Same delimiter stripping and JSON decoding as ProcessOAMessage.
        /// </summary>
        private void ProcessBillMsg(byte[] data)
        {
            BillMessage m = JavaScriptSerializer.CreateInstance().Deserialize<BillMessage>(
                Encoding.UTF8.GetString(data, 1, data.Length - 2));
            if (OnGetBillMessaage != null) OnGetBillMessaage(this, new SocketEventArgs(m));
        }

        #region private process message method

        /// <summary>
        /// Decoding is left to NoticeMessage, which receives the whole body with its delimiters.
        /// </summary>
        private void ProcessNoticeMsg(byte[] data)
        {
            NoticeMessage noticeMessage = NoticeMessage.ToNoticeMessage(data);
            if (OnGetNoticeMessage != null) OnGetNoticeMessage(this, new SocketEventArgs(noticeMessage));
        }

        private void ProcessCommandMsg(byte[] data)
        {
            CommandMessage m = CommandMessage.ToCommandMessage(data);
            if (OnGetCommandMessage != null) OnGetCommandMessage(this, new SocketEventArgs(m));
        }

        private void ProcessChatMsg(byte[] data)
        {
            ChatMessage chatMessage = ChatMessage.ToChatMessage(data);
            if (OnGetChatMessage != null) OnGetChatMessage(this, new SocketEventArgs(chatMessage));
        }

        /// <summary>
        /// The inner Data bytes are UTF-8 JSON; each handled kind replaces its stored collection
        /// before its event fires, and other kinds are ignored.
        /// </summary>
        private void ProcessDataMsg(byte[] data)
        {
            DataMessage dataMessage = DataMessage.ToDataMessage(data);
            switch ((DataMsgType)dataMessage.Type)
            {
                case DataMsgType.OnlineUsers:
                    string onlinestr = Encoding.UTF8.GetString(dataMessage.Data, 0, dataMessage.Data.Length);
                    lstChatUsers = JavaScriptSerializer.CreateInstance().Deserialize<List<ChatUserInfo>>(onlinestr);
                    if (OnGetOnlineUserLst != null) OnGetOnlineUserLst(this, new SocketEventArgs(lstChatUsers));
                    break;
                case DataMsgType.OfflineUsers:
                    string offlinestr = Encoding.UTF8.GetString(dataMessage.Data, 0, dataMessage.Data.Length);
                    lstofflineChatUsers = JavaScriptSerializer.CreateInstance().Deserialize<HashObjectList>(offlinestr);
                    if (OnGetOfflineUserLst != null)
                        OnGetOfflineUserLst(this, new SocketEventArgs(lstofflineChatUsers));
                    break;
                case DataMsgType.OfflineChatMessage:
                    string offunreadmessagestr = Encoding.UTF8.GetString(dataMessage.Data, 0, dataMessage.Data.Length);
                    lstofflineunreadchatmessage =
                        JavaScriptSerializer.CreateInstance().Deserialize<HashObjectList>(offunreadmessagestr);
                    // The unread-message event is skipped when the decoded list is empty.
                    if (OnGetOfflineUnReadChatMessage != null && lstofflineunreadchatmessage.Count != 0)
                        OnGetOfflineUnReadChatMessage(this, new SocketEventArgs(lstofflineunreadchatmessage));
                    break;

            }
        }

        #endregion
        #region public send message method
        /// <summary>
        /// Also sent automatically after each successful connect.
        /// </summary>
        public void SendOnlineNoticeMessage()
        {
            NoticeMessage noticeMsg = NoticeMessage.CreateOnLineNoticeMessage(
                new ChatUserInfo(UserInfo.UserID, UserInfo.UserName, connectionString));
            byte[] data = noticeMsg.GetBytes();
            // The header carries the body's byte length, so the receiving side knows how many
            // bytes to take.
            HeaderPacket headerPacket = new HeaderPacket(data.Length, MessageType.NoticeMessage);
            Send(headerPacket.GetBytes());
            // The pause separates header and body into two writes; the receive logic above
            // recognises a header either as its own 8-byte completion or at the start of a buffer.
            Thread.Sleep(100);
            Send(data);
        }

        /// <summary>
        /// Same frame as the online notice, with the notice kind chosen by the caller.
        /// </summary>
        public void SendNoticeMessage(NoticeMsgType type)
        {
            NoticeMessage noticeMsg = NoticeMessage.CreateNoticeMessage(
                new ChatUserInfo(UserInfo.UserID, UserInfo.UserName, connectionString), type);
            byte[] data = noticeMsg.GetBytes();
            HeaderPacket headerPacket = new HeaderPacket(data.Length, MessageType.NoticeMessage);
            Send(headerPacket.GetBytes());
            Thread.Sleep(100);
            Send(data);
        }
        public void SendGetUnReadChatMessage()
        {
        }
        public void SendOfflineNoticeMessage()
        {
            NoticeMessage noticeMsg = NoticeMessage.CreateOffLineNoticeMessage(
                new ChatUserInfo(UserInfo.UserID, UserInfo.UserName, connectionString));
            byte[] data = noticeMsg.GetBytes();
            HeaderPacket headerPacket = new HeaderPacket(data.Length, MessageType.NoticeMessage);
            Send(headerPacket.GetBytes());
            Thread.Sleep(100);
            Send(data);
        }

        /// <summary>
        /// The body is the JSON text wrapped in '^' on both sides, which matches the one-byte
        /// stripping done by the JSON decoders above.
        /// </summary>
        public void SendBill(string billcode, string billnumberid, string message, string reciverIP, string port, int billtype, string senderid, string reciverid)
        {
            BillMessage billMsg = new BillMessage(billcode, billnumberid, message, reciverIP, port, billtype, senderid, reciverid);
            byte[] data = Encoding.UTF8.GetBytes('^'
                + JavaScriptSerializer.CreateInstance().Serialize(billMsg) + '^');
            HeaderPacket headerPacket = new HeaderPacket(data.Length, MessageType.BillMessage);
            Send(headerPacket.GetBytes());
            Thread.Sleep(100);
            Send(data);
        }
        /// <summary>
        /// Same wrapping as SendBill, but the header is marked OffBillMessage, a type SortMessage
        /// does not handle on receipt.
        /// </summary>
        public void SendOffBill(string billnumberid, string message, string reciverid, string senderid, int billtype)
        {
            BillMessage billMsg = new BillMessage(billnumberid, message, reciverid, senderid, billtype);
            byte[] data = Encoding.UTF8.GetBytes('^'
                + JavaScriptSerializer.CreateInstance().Serialize(billMsg) + '^');
            HeaderPacket headerPacket = new HeaderPacket(data.Length, MessageType.OffBillMessage);
            Send(headerPacket.GetBytes());
            Thread.Sleep(100);
            Send(data);
        }

        /// <summary>
        /// Same '^'-wrapped JSON body, typed ScheduleMessage so ProcessScheduleMsg can decode it on
        /// receipt.
        /// </summary>
        public void SendSchedule(Schedule schedule)
        {
            byte[] data = Encoding.UTF8.GetBytes('^'
                + JavaScriptSerializer.CreateInstance().Serialize(schedule) + '^');
            HeaderPacket headerPacket = new HeaderPacket(data.Length, MessageType.ScheduleMessage);
            Send(headerPacket.GetBytes());
            Thread.Sleep(100);
            Send(data);
        }

        public void SendOAMessage(OA_Message msg)
        {
            byte[] data = Encoding.UTF8.GetBytes('^'
                + JavaScriptSerializer.CreateInstance().Serialize(msg) + '^');
            HeaderPacket headerPacket = new HeaderPacket(data.Length, MessageType.OAMessage);
            Send(headerPacket.GetBytes());
            Thread.Sleep(100);
            Send(data);
        }
        
        /// <summary>
        /// Closes the current socket; the heartbeat thread is left running.
        /// </summary>
        public void DisConnect()
        {
            skt.Close();
        }

        /// <summary>
        /// Aborts the heartbeat, closes the socket and calls Connect, which builds a new socket;
        /// any exception along the way is swallowed.
        /// </summary>
        public void ResetConnect()
        {
            try
            {
                if (tKeepAlive != null) tKeepAlive.Abort();
                DisConnect();
                Galbenia.Windows.Common.DebugUtils.TraceDump("IM正在尝试重新连接");
                // Logs the state of the closed socket before the new one is created.
                Galbenia.Windows.Common.DebugUtils.TraceDump(skt.Connected);
                Connect();
            }
            catch
            {

            }
        }

        /// <summary>
        /// The body bytes come from ChatMessage itself, and the header is built by the
        /// CreateHeaderPacket factory.
        /// </summary>
        public void SendChatMessage(ChatMessage chatMessage)
        {
            byte[] data = chatMessage.GetBytes();
            HeaderPacket headerPacket = HeaderPacket.CreateHeaderPacket(data.Length, MessageType.ChatMessage);
            Send(headerPacket.GetBytes());
            Thread.Sleep(100);
            Send(data);
        }

        /// <summary>
        /// The body is '^'-wrapped JSON, typed OffLineChatMessage in its header.
        /// </summary>
        public void SendOfflineChatMessage(OfflineChatMessage chatMessage)
        {
            byte[] data = Encoding.UTF8.GetBytes('^'
                + JavaScriptSerializer.CreateInstance().Serialize(chatMessage) + '^');
            HeaderPacket headerPacket = HeaderPacket.CreateHeaderPacket(data.Length, MessageType.OffLineChatMessage);
            Send(headerPacket.GetBytes());
            Thread.Sleep(100);
            Send(data);
        }
        /// <summary>
        /// Chat history per user ID, guarded by the monitor on this dictionary through Lock/UnLock
        /// or lock statements.
        /// </summary>
        private Dictionary<string, List<ChatMessageCache>> messageCache = new Dictionary<string, List<ChatMessageCache>>();
        //增加缓存
        public void AddChatMessageClientCache(string userID, ChatMessage chatMessage)
        {
            // Lock is taken first because the shared lstchatMessage field is written below.
            Lock();
            if (!messageCache.TryGetValue(userID, out lstchatMessage))
                lstchatMessage = new List<ChatMessageCache>();
            ChatMessageCache item = new ChatMessageCache(
                DateTime.Now.ToString(), chatMessage);
            lstchatMessage.Add(item);
            // Remove then Add replaces the entry; for a new user the Remove is a no-op.
            messageCache.Remove(userID);
            messageCache.Add(userID, lstchatMessage);
            UnLock();
        }

        /// <summary>
        /// Scratch holder used as the out target by both the add and get cache methods while the
        /// dictionary lock is held.
        /// </summary>
        private List<ChatMessageCache> lstchatMessage;


        /// <summary>
        /// Returns the stored list itself, so a caller's changes reach the cache; an unknown user
        /// gets a new empty list that is not stored.
        /// </summary>
        public List<ChatMessageCache> GetChatMessageClientCache(string userID)
        {
            lock (messageCache)
            {
                if (messageCache.TryGetValue(userID, out lstchatMessage))
                    return lstchatMessage;
                return new List<ChatMessageCache>();
            }
        }

        public void ClearChatMessageClientCache()
        {
            Lock();
            messageCache.Clear();
            UnLock();
        }

        /// <summary>
        /// Enters the same monitor that the lock statement in GetChatMessageClientCache uses, so
        /// all cache methods exclude one another.
        /// </summary>
        private void Lock()
        {
            Monitor.Enter(messageCache);
        }

        private void UnLock()
        {
            Monitor.Exit(messageCache);
        }
        /// <summary>
        /// Same header-then-body order as SendChatMessage, typed CommandMessage.
        /// </summary>
        public void SendCommandMessage(CommandMessage commandMessage)
        {
            byte[] data = commandMessage.GetBytes();
            HeaderPacket headerPacket = HeaderPacket.CreateHeaderPacket(data.Length, MessageType.CommandMessage);
            Send(headerPacket.GetBytes());
            Thread.Sleep(100);
            Send(data);
        }

        #endregion

        /// <summary>
        /// Wraps the bytes in a one-segment BufferList and starts an asynchronous send; exceptions
        /// thrown while starting it, such as when skt is null, go to OnGetError.
        /// </summary>
        private void Send(byte[] data)
        {
            try
            {
                List<ArraySegment<byte>> list = new List<ArraySegment<byte>>();
                list.Add(new ArraySegment<byte>(data));
                SocketAsyncEventArgs args = new SocketAsyncEventArgs();
                args.RemoteEndPoint = skt.RemoteEndPoint;
                args.Completed += new EventHandler<SocketAsyncEventArgs>(SendArgs_Completed);
                args.BufferList = list;
                skt.SendAsync(args);
            }
            catch (Exception exc)
            {
                if (OnGetError != null) OnGetError(this, new SocketEventArgs(exc.Message));
            }
        }

        /// <summary>
        /// Completion results are not examined, so errors reported only at completion raise no
        /// event.
        /// </summary>
        private void SendArgs_Completed(object sender, SocketAsyncEventArgs e)
        {
        }
    }
}
