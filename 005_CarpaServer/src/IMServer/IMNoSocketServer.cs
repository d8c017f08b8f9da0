/*
 * Keeps a polling-based instant-messaging presence and message service: clients register in the
 * shared UserInfoNoSocketCache.OnlineUsers list, then call GetPollingMessage repeatedly to send a
 * heartbeat, fetch queued messages and, when the cache Edition string differs from theirs, fresh
 * online and offline user lists. Every add, state change or removal writes a new Edition value,
 * which is how polling clients learn the user lists changed. Messages go both to the
 * IM_Message_NoSocket table and, for online receivers, into ServerMessageNoSocketCache queues
 * keyed by etypeid and constring. Offline users come from the cached allUsers list, loaded from
 * the database on first use and cleared when the last online user leaves.
 */
using System;
using System.Data;
using System.Web;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
namespace CarpaServer.IMServer
{
    /// <summary>
    /// The class is marked as not needing login, yet almost every method reads the current session
    /// through UserInfo, so calls without a session give empty or null user data.
    /// </summary>
    [NoNeedLoginAttribute]
    public class IMNoSocketServer : PageService
    {

        //得到即时通讯设置
        public static IHashObject GetIMSetting()
        {
            // Reads the two IM preferences for the session user; if no loginuser row exists the
            // returned object is empty, and GetMSQMessageList then falls back to true for both.
            string strSql = "SELECT top 1 autowindow,playmsg FROM loginuser WHERE etypeid=@etypeid";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                DataRow dr= dbHelper.ExecuteFirstRowSQL(strSql);
                IHashObject Obj = new HashObject();
                if(dr!=null)
                {
                    Obj["autowindow"] = dr["autowindow"];
                    Obj["playmsg"] = dr["playmsg"];
                }
                return Obj;
            }
        }
        
        /// <summary>
        /// add已经在线操作员id
        /// </summary>
        /// <param name="userid">操作员id</param>
        [WebMethod(true)]
        [NeedSyncProxy]
        public bool AddOnlineUserInfo(string userid, string username, string connectionString)
        {
            // The record built here is the shared entry that FindOnlineUser, the heartbeat and
            // state methods later mutate in place, so its key names must match the lookups
            // elsewhere in this class.
            IHashObject user = new HashObject();    
            HttpRequest request = HttpContext.Current.Request;
            user["UserID"] = userid;
            user["UserName"] = username;
            // The stored connection string comes from the session, not from the connectionString
            // argument, and every later lookup compares against UserInfo.ConnectionString; the
            // argument only feeds the Edition value.
            user["connectionString"] = UserInfo.ConnectionString;
            user["State"] = "(在线)";
            user["KeepAliveTicks"] = DateTime.UtcNow.Ticks;
            // Stored as text in current-culture format; SendHeartBeat parses it back with
            // Convert.ToDateTime, so both sides must run under the same culture.
            user["loginTime"] = DateTime.Now.ToString();
            // Starts at one minute because SubTract always adds one to the elapsed minutes, so a
            // fresh login and a first heartbeat show the same text.
            user["onlineTime"] = "1分钟";
            if (request != null)
            {
                // The location text from the IP lookup has two fixed phrases stripped or replaced
                // and is then trimmed before being shown as the user's address.
                user["Address"] = GetIpAddress(request.UserHostAddress).Replace("CZ88.NET", "").Replace("本机地址", "局域网内").Trim();
                user["IP"] = request.UserHostAddress;
            }
            //去除掉相同的
            if (VaildUser(user))    
                return false;
            lock (UserInfoNoSocketCache.OnlineUsers)
                UserInfoNoSocketCache.OnlineUsers.Add(user);
            // Any new value differing from the client's last Edition makes GetPollingMessage
            // resend the user lists.
            UserInfoNoSocketCache.Edition = userid + connectionString;
            return true;
        }
        /// <summary>
        /// 设置用户状态
        /// </summary>
        [WebMethod(true)]
        [NeedSyncProxy]
        public bool ChangeUserState(string userid, string username, string connectionString, string state)
        {
            // The user is located by UserID plus the session's connection string, so the
            // connectionString argument does not affect which entry is changed.
            IHashObject user = FindOnlineUser(userid, connectionString);
            if (user == null)
                return false;
            lock (user)
            {
                if (user == null)
                    return false;
                // Refreshing KeepAliveTicks here means a state change also counts as a sign of
                // life, the same as a heartbeat.
                user["State"] = state;
                user["KeepAliveTicks"] = DateTime.UtcNow.Ticks;
                // Including the state in Edition makes each state change yield a new value even
                // for the same user, forcing clients to reload the lists.
                UserInfoNoSocketCache.Edition = userid + UserInfo.ConnectionString + state;
                return true;
            }
        }
        /// <summary>
        /// The Heartbeat
        /// </summary>
        [WebMethod]
        public bool SendHeartBeat(string userid, string connectionString)
        {
            // Returns false when the user is not in the online list; GetPollingMessage uses that
            // result to re-register the caller.
            IHashObject user = FindOnlineUser(userid, connectionString);
            if (user == null)
                return false;
            lock (user)
            {
                if (user == null)
                    return false;
                user["KeepAliveTicks"] = DateTime.UtcNow.Ticks;
                // Example: loginTime 10:00 and now 12:30 the same day gives a 2 hour 30 minute
                // span, which SubTract renders as 2小时31分钟.
                user["onlineTime"] = SubTract(Convert.ToDateTime(user["loginTime"]), DateTime.Now);
                return true;
            }
        }
        /// <summary>
        /// remove已经在线操作员id
        /// </summary>
        [WebMethod(true)]
        [NeedSyncProxy]
        public bool DeleteOnlineUserInfo(string userid, string connectionString)
        {
            // Removal matches on UserID and the session's connection string, while the message
            // queue below is cleared for the connectionString argument.
            IHashObject user = FindOnlineUser(userid, connectionString);
            if (user == null)
                return false;
            if (user != null)
            {
                lock (UserInfoNoSocketCache.OnlineUsers)
                    UserInfoNoSocketCache.OnlineUsers.Remove(user);
            }
            HashObject whereObj = new HashObject();
            whereObj["etypeid"] = userid;
            whereObj["constring"] = connectionString;

            //删除队列缓存信息
            ServerMessageNoSocketCache.DeleteUsersMessageQueue(whereObj);

            //更新在线Cache
            UserInfoNoSocketCache.Edition = userid + connectionString + "Delete";
            // When nobody is online the cached operator list is emptied, which makes the next
            // GetOfflineUsers reload it from the database.
            if (UserInfoNoSocketCache.OnlineUsers.Count == 0)
            {
                UserInfoNoSocketCache.productNameList.Clear();
                UserInfoNoSocketCache.allUsers.Clear();
            }
            // Stamps logoutTime for the session user from UserInfo.UserID, not for the userid
            // argument.
            LogOutUser();
            return true;
        }
        [WebMethod(true)]
        [NeedSyncProxy]
        public IHashObjectList GetOnlineUsers(string connectionString)
        {
            // The lock is held for the whole scan so concurrent adds and removes cannot shift
            // indexes during the reverse loop.
            lock (UserInfoNoSocketCache.OnlineUsers)
            {
                IHashObjectList onlineUsers = new HashObjectList();

                for (int i = UserInfoNoSocketCache.OnlineUsers.Count - 1; i >= 0; i--)
                {
                    IHashObject user = UserInfoNoSocketCache.OnlineUsers[i];
                    if (user == null)
                        continue;
                    // Only users registered under the caller's own session connection string are
                    // returned; entries without a UserName are skipped as well.
                    if (user.GetValue<string>("connectionString", string.Empty) == UserInfo.ConnectionString)
                    {
                        if (!string.IsNullOrEmpty(user.GetValue<string>("UserName", string.Empty)))
                            onlineUsers.Add(user);
                    }
                }
                // Sorted by UserName; the flag passed as true is the library's sort option for
                // this key.
                if (onlineUsers.Count > 1) onlineUsers.Sort("UserName", true);
                return onlineUsers;
            }
        }

        [WebMethod(true)]
        [NeedSyncProxy]
        public IHashObjectList GetOfflineUsers(string connectionString)
        {
            // Lazy load: the operator list is fetched once and reused by every request until
            // DeleteOnlineUserInfo clears it.
            if (UserInfoNoSocketCache.allUsers.Count == 0) UserInfoNoSocketCache.allUsers = DBOperation.GetAllOperators(UserInfo.ConnectionString);
            IHashObjectList offLineUsers = new HashObjectList();
            if (UserInfoNoSocketCache.allUsers.Count == 0) return offLineUsers;
            lock (UserInfoNoSocketCache.allUsers)
            {
                for (int i = UserInfoNoSocketCache.allUsers.Count - 1; i >= 0; i--)
                {
                    IHashObject user = UserInfoNoSocketCache.allUsers[i] as HashObject;

                    // An operator counts as offline when no online entry has the same UserID under
                    // the session connection string.
                    if (!VaildUser(user, connectionString))
                    {
                        //通过ConnString获得当前登录库下的所有当前企业的用户
                        if (user.GetValue<string>("connectionString", string.Empty) == AppUtils.ConnectionString)
                        {
                            lock (user)
                            {
                                // The shared cached object itself is marked offline, so the State
                                // value persists in allUsers between calls.
                                user["State"] = "(离线)";
                                offLineUsers.Add(user);
                            }
                        }
                    }
                }
                offLineUsers.Sort("UserName", true);
                return offLineUsers;
            }
        }
        /// <summary>
        /// 删除登录的相同ID的用户信息
        /// </summary>
        public void DeleteOffLineUser(string userid)
        {
            // If no entry matches userid, Remove is called with this new empty object instead of a
            // cached entry.
            IHashObject user = new HashObject();
            lock (UserInfoNoSocketCache.allUsers)
            {
                for (int i = UserInfoNoSocketCache.allUsers.Count - 1; i >= 0; i--)
                {
                    IHashObject to = UserInfoNoSocketCache.allUsers[i];
                    if (to.GetValue<string>("UserID", string.Empty) == userid)
                    {
                        user = to;
                        break;
                    }
                }
                UserInfoNoSocketCache.allUsers.Remove(user);
            }
        }

        public void AddOffLineUsers(string userid)
        {
            // The lock covers both the existence check and the insert, so two callers cannot both
            // add the same userid.
            lock (UserInfoNoSocketCache.allUsers)
            {
                for (int i = UserInfoNoSocketCache.allUsers.Count - 1; i >= 0; i--)
                {
                    IHashObject user = UserInfoNoSocketCache.allUsers[i];
                    if (user.GetValue<string>("UserID", string.Empty) == userid)
                        return;
                }
                //获取用户信息
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@userid", userid);
                    // The employee row supplies the display name and code; when no row exists
                    // nothing is added.
                    DataRow dr = dbHelper.ExecuteFirstRowSQL("SELECT TOP 1 typeId,UserCode,FullName FROM employee where typeid=@userid");
                    if (dr != null)
                    {
                        IHashObject user = new HashObject();
                        user["UserID"] = userid;
                        user["UserName"] = dr["FullName"];
                        user["UserCode"] = dr["UserCode"];
                        UserInfoNoSocketCache.allUsers.Add(user);
                    }
                }
            }
        }
        /// <summary>
        /// 在线和不在线的用户
        /// </summary>
        [WebMethod(true)]
        [NeedSyncProxy]
        public IHashObjectList GetAllUsers(string connectionString)
        {
            // Online users come first and offline users are appended after them, each group
            // already sorted by name.
            IHashObjectList users = GetOnlineUsers(connectionString);
            IHashObjectList offLineUser = GetOfflineUsers(connectionString);

            foreach (IHashObject offline in offLineUser)
                users.Add(offline);
            return users;
        }

        [WebMethod(true)]
        [NeedSyncProxy]
        public bool VaildUser(IHashObject user)
        {
            if (UserInfoNoSocketCache.OnlineUsers == null)
                return false;
            // Matches on both UserID and connectionString taken from the passed object, so the
            // same ID on another database is a different user.
            lock (UserInfoNoSocketCache.OnlineUsers)
            {
                for (int i = UserInfoNoSocketCache.OnlineUsers.Count - 1; i >= 0; i--)
                {
                    IHashObject onlineUser = UserInfoNoSocketCache.OnlineUsers[i];
                    // A null entry ends the scan and returns false at once, even if a later entry
                    // would have matched.
                    if (onlineUser == null)
                        return false;
                    //在线用户中找到了
                    if (onlineUser.GetValue<string>("UserID", string.Empty) == user.GetValue<string>("UserID", string.Empty) && onlineUser.GetValue<string>("connectionString", string.Empty) == user.GetValue<string>("connectionString", string.Empty))
                    {
                        // Found him
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// 验证是否在线经过了历史库帅选的用户
        /// </summary>
        private bool VaildUser(IHashObject user, string connectionString)
        {
            lock (UserInfoNoSocketCache.OnlineUsers)
            {
                for (int i = UserInfoNoSocketCache.OnlineUsers.Count - 1; i >= 0; i--)
                {
                    IHashObject onlineUser = UserInfoNoSocketCache.OnlineUsers[i] as HashObject;

                    //在线用户中找到了
                    if (onlineUser.GetValue<string>("UserID", string.Empty) == user.GetValue<string>("UserID", string.Empty) && onlineUser.GetValue<string>("connectionString", string.Empty) == UserInfo.ConnectionString)
                    {
                        // Found him
                        return true;
                    }
                }
                return false;
            }
        }
        private IHashObject FindOnlineUser(string userid, string connectionString)
        {
            lock (UserInfoNoSocketCache.OnlineUsers)
            {
                //要判断是否connString相距
                for (int i = UserInfoNoSocketCache.OnlineUsers.Count - 1; i >= 0; i--)
                {
                    IHashObject onlineUser = UserInfoNoSocketCache.OnlineUsers[i];
                    // Scans from the end, so the most recently added matching entry is the one
                    // returned.
                    if (onlineUser.GetValue<string>("UserID", string.Empty) == userid && onlineUser.GetValue<string>("connectionString", string.Empty) == UserInfo.ConnectionString)
                        return onlineUser;
                }
                return null;
            }
        }

        #region search Users
        [WebMethod]
        public IHashObjectList SearchUsers(string searchKey)
        {
            IHashObjectList searchUsers = new HashObjectList();
            // Reads allUsers without taking its lock, and string.Contains is ordinal and
            // case-sensitive; a null searchKey makes Contains throw.
            for (int i = UserInfoNoSocketCache.allUsers.Count - 1; i >= 0; i--)
            {
                IHashObject userInfo = UserInfoNoSocketCache.allUsers[i];
                if (userInfo["UserName"].ToString().Contains(searchKey) || userInfo["UserCode"].ToString().Contains(searchKey))
                {
                    searchUsers.Add(userInfo);
                }
            }
            return searchUsers;
        }
        #endregion

        #region GetServerMessageCache
        [WebMethod, NeedSyncProxy]
        public void AddUsersMessageQueue(HashObject obj)
        {
            ServerMessageNoSocketCache.AddUsersMessageQueue(obj);
        }


        [WebMethod]
        public DateTime AddMessageNoSocketCache(HashObject guidObj, HashObject messageObj)
        {
            //插入到数据库中
            InserMSSQLMessageNoSocket(messageObj);
            AddUsersMessageQueue(guidObj);
            DateTime dt = ServerMessageNoSocketCache.AddMessageNoSocketCache(guidObj, messageObj);

            return dt;
        }
    
        [WebMethod]
        public DateTime AddMultMessageNoSocketCach(HashObject guidObj, HashObject messageObj)
        {
            // Skips the database insert because SendMultMessage writes all recipient rows itself
            // in a single batch.
            AddUsersMessageQueue(guidObj);

              DateTime dt = ServerMessageNoSocketCache.AddMessageNoSocketCache(guidObj, messageObj);

            return dt;
        }
        [WebMethod, NeedSyncProxy]
        public IHashObjectList GetMessageNoSocketCache(HashObject guidObj)
        {
            return ServerMessageNoSocketCache.GetMessageNoSocketCache(guidObj);
        }

        [WebMethod]
        public void DeleteSameUserMessage(IList messageList)
        {
            IHashObject guidObj = new HashObject();
            guidObj["etypeid"] = UserInfo.UserID;
            guidObj["constring"] = UserInfo.ConnectionString;
            // Each HashObject in the list is handed to the cache for removal from the session
            // user's queue; other element types arrive as null.
            for (int i = messageList.Count - 1; i >= 0; i--)
            {
                ServerMessageNoSocketCache.DeleteSameUserMessage(guidObj, messageList[i] as HashObject);
            }
        }
        [WebMethod]
        public void DeleteSameUserMessagePos(string random)
        {
            IHashObject guidObj = new HashObject();
            guidObj["etypeid"] = UserInfo.UserID;
            guidObj["constring"] = UserInfo.ConnectionString;
            // Example: "a*b**c" splits into a, b and c, since empty pieces are dropped; each
            // becomes a random key removed from the session user's queue.
            string[] msgPos = random.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = msgPos.Length - 1; i >= 0; i--)
            {
                HashObject tmpObj = new HashObject();
                tmpObj["random"] = msgPos[i];
                ServerMessageNoSocketCache.DeleteSameUserMessage(guidObj, tmpObj);
            }
        }
        #endregion


        [WebMethod]
        public DateTime InserMSSQLMessageNoSocket(IHashObject obj)
        {
            DateTime dt = System.DateTime.Now;
            // The timestamp is written back into the caller's object and also returned, so the
            // cache entry and the stored row share it.
            obj["createdate"] = dt;
            try
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    string sql = "INSERT INTO IM_Message_NoSocket ([Title],[Content],[TypeID],[BillCode],[BillType],[SenderID],[SenderName],[ReceiverID],[ReceiverName],[MessageType],[CreateDate],[IsRead],[SenderIP],[ReceiverIP]) VALUES (@Title,@Content,@TypeID,@BillCode,@BillType,@SenderID,@SenderName,@ReceiverID,@ReceiverName,@MessageType,@CreateDate,@IsRead,@SenderIP,@ReceiverIP)";

                    dbHelper.AddParameter("@Title", obj["title"]);
                    dbHelper.AddParameter("@Content", obj["content"]);
                    dbHelper.AddParameter("@TypeID", obj["typeid"]);
                    dbHelper.AddParameter("@BillCode", obj["billcode"]);
                    dbHelper.AddParameter("@BillType", obj["billtype"]);
                    dbHelper.AddParameter("@SenderID", obj["senderid"]);
                    dbHelper.AddParameter("@SenderName", obj["sendername"]);
                    dbHelper.AddParameter("@ReceiverID", obj["receiverid"]);
                    dbHelper.AddParameter("@ReceiverName", obj["receivername"]);
                    dbHelper.AddParameter("@MessageType", obj["messagetype"]);
                    dbHelper.AddParameter("@CreateDate", obj["createdate"]);
                    dbHelper.AddParameter("@IsRead", obj["isread"]);
                    // The sender IP is always taken from the current request, whatever the message
                    // object holds.
                    dbHelper.AddParameter("@SenderIP", HttpContext.Current.Request.UserHostAddress);
                    dbHelper.AddParameter("@ReceiverIP", obj["receiverip"]);
                    dbHelper.ExecuteIntSQL(sql);
                }
            }
            catch
            {
               // Any database error is replaced by a session-lost message, and the original
               // exception is discarded.
               throw new Exception("会话已丢失，请重新登录！");
            }
            return dt;
        }
        [WebMethod]
        public System.DateTime SendMultMessage(System.Collections.IList listDatas, HashObject messageObj)
        {
            DateTime dt = System.DateTime.Now;
            StringBuilder sb = new StringBuilder();
            //先创建一个临时表
            sb.Append("CREATE TABLE #TempTable(userid VARCHAR(66),username VARCHAR(76),isRed INT ) ");


            try
            {

                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    int index = 0;
                    foreach (IHashObject user in listDatas)
                    {
                        // Recipient objects may carry typeid and fullname instead of UserID and
                        // UserName; non-blank values are copied over to the names used below.
                        if (user.GetValue<string>("typeid", string.Empty).Trim() != "")
                            user["UserID"] = user["typeid"];
                        if (user.GetValue<string>("fullname", string.Empty).Trim() != "")
                            user["UserName"] = user["fullname"];

                        int isRed = 0;
                        object userid = user["UserID"];
                        object connectionString = messageObj["constring"];

                        HashObject findOnlineUserSearch = new HashObject();
                        HashObject findOnlineUserWhere = new HashObject();
                        findOnlineUserWhere["etypeid"] = userid;
                        findOnlineUserWhere["constring"] = connectionString;
                        findOnlineUserSearch["UserID"] = userid;
                        findOnlineUserSearch["connectionString"] = connectionString;
                        // messageObj is reused and mutated for each recipient, so its receiver
                        // fields hold the current recipient only while that recipient's cache
                        // entry is being added.
                        messageObj["receiverid"] = userid;
                        messageObj["receivername"] = user["UserName"];
                        // Only recipients currently online get an in-memory cache entry, and their
                        // stored row is marked with isRed 1.
                        if (this.VaildUser(findOnlineUserSearch))
                        {
                            isRed = 1;
                            messageObj["isread"] = isRed;
                            AddMultMessageNoSocketCach(findOnlineUserWhere, messageObj);
                        }

                        // Parameters are numbered per recipient; with two recipients the batch
                        // uses @UserID0, @UserName0, @IsRed0 and @UserID1, @UserName1, @IsRed1.
                        sb.Append(string.Format(" INSERT INTO #TempTable VALUES (@UserID{0},@UserName{0},@IsRed{0}) ", index));
                        dbHelper.AddParameter("@UserID" + index, Convert.ToString(user["UserID"]));
                        dbHelper.AddParameter("@UserName" + index, Convert.ToString(user["UserName"]));
                        dbHelper.AddParameter("@IsRed" + index, isRed);
                        index++;
                    }
                    // The shared message fields are bound once and combined with each
                    // temporary-table row, giving every recipient the same content and CreateDate.
                    sb.Append(
                        " INSERT INTO IM_Message_NoSocket SELECT  @Title,@Content,@TypeID," +
                        "@BillCode,@BillType,@SenderID,@SenderName,userid,username,@MessageType,@CreateDate,isRed,@SenderIP,@ReceiverIP FROM #TempTable ");
                    dbHelper.AddParameter("@Title", Convert.ToString(messageObj["title"]));
                    dbHelper.AddParameter("@Content", Convert.ToString(messageObj["content"]));
                    dbHelper.AddParameter("@TypeID", Convert.ToString(messageObj["typeid"]));
                    dbHelper.AddParameter("@BillCode", Convert.ToString(messageObj["billcode"]));
                    dbHelper.AddParameter("@BillType", Convert.ToString(messageObj["billtype"]));
                    dbHelper.AddParameter("@SenderID", Convert.ToString(messageObj["senderid"]));
                    dbHelper.AddParameter("@SenderName", Convert.ToString(messageObj["sendername"]));
                    dbHelper.AddParameter("@MessageType", Convert.ToString(messageObj["messagetype"]));
                    dbHelper.AddParameter("@CreateDate", dt);
                    dbHelper.AddParameter("@SenderIP", Convert.ToString(HttpContext.Current.Request.UserHostAddress));
                    dbHelper.AddParameter("@ReceiverIP", Convert.ToString(messageObj["receiverip"]));
                    // The temporary table is dropped in the same batch, so the whole statement
                    // list runs as one call on one connection.
                    sb.Append(" DROP TABLE #TempTable ");
                    dbHelper.ExecuteIntSQL(sb.ToString());
                }
            }
            catch 
            {
                throw new Exception("会话已丢失，请重新登录！");
            }
            return dt;
        }
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetMSQMessageList(string senderid, string receiverid, string isRead, object messageType, string orderby, string connectionString)
        {
            IHashObject resultObj = new HashObject();
            DataTable messageDt = new DataTable();

            // The returned object always carries the two IM preferences, defaulting to true when
            // the loginuser row is missing.
            IHashObject imSettingObj = GetIMSetting();
            resultObj.Add("autowindow", imSettingObj.GetValue<bool>("autowindow", true));
            resultObj.Add("playmsg", imSettingObj.GetValue<bool>("playmsg", true));

            // Registers the caller as online; a false result only means the user was already
            // present.
            if (!AddOnlineUserInfo(UserInfo.UserID, UserInfo.UserName, connectionString))
            {
            }
            resultObj.Add("IsLogin", false);
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                StringBuilder strSql = new StringBuilder();
                // Starts with an always-true condition so each optional filter can simply be
                // appended with AND.
                strSql.Append("SELECT * FROM IM_Message_NoSocket WHERE 1=1");
                if (!string.IsNullOrEmpty(senderid))
                {
                    strSql.Append(" AND SenderID=@SenderID");
                    dbHelper.AddParameter("@SenderID", senderid);
                }

                if (!string.IsNullOrEmpty(receiverid))
                {
                    strSql.Append(" AND ReceiverID=@ReceiverID");
                    dbHelper.AddParameter("@ReceiverID", receiverid);
                }
                if (!string.IsNullOrEmpty(isRead))
                {
                    strSql.Append(" AND isRead=@isRead");
                    dbHelper.AddParameter("@isRead", isRead);
                }
                if (!string.IsNullOrEmpty(Convert.ToString(messageType)))
                {
                    strSql.Append(" AND MessageType=@MessageType");
                    dbHelper.AddParameter("@MessageType", messageType);
                }
                // The order clause is appended as raw text only when it passes the pattern check;
                // otherwise no ordering is added.
                if (IsSafeOrderBy(orderby))
                    strSql.Append(" " + orderby);
                dbHelper.BeginTransaction();
                try
                {
                    messageDt = dbHelper.ExecuteSQL(strSql.ToString());
                    // The rows are read before being marked as read, so the caller still sees
                    // their earlier isRead values.
                    resultObj.Add("OfflineMessage", messageDt);
                    UpdateMSQMessageList(receiverid, 1, messageType);
                    dbHelper.CommitTransaction();
                }
                catch (Exception ex)
                {
                    // On failure the exception message is used as both key and value in the
                    // result, and the transaction is rolled back.
                    resultObj.Add(ex.Message, ex.Message);
                    dbHelper.RollbackTransaction();
                }
                return resultObj;
            }
        }

        private static bool IsSafeOrderBy(string orderby)
        {
            // An empty or blank clause is accepted, which appends only whitespace to the query.
            if (string.IsNullOrEmpty(orderby) || orderby.Trim().Length == 0)
                return true;
            // Accepts ORDER BY followed by comma-separated column names of word characters,
            // brackets and dots, each with optional ASC or DESC; example: "ORDER BY CreateDate
            // DESC, Title" passes, while anything with a semicolon or parentheses fails.
            return System.Text.RegularExpressions.Regex.IsMatch(orderby,
                @"^\s*ORDER\s+BY\s+[\w\[\]\.]+(\s+(ASC|DESC))?(\s*,\s*[\w\[\]\.]+(\s+(ASC|DESC))?)*\s*$",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        [NeedSyncProxy]
        [WebMethod]
        public HashObject AuditingBillDate()
        {
            HashObject resultObj = new HashObject();
            // The flag needs the auditing query permission and a session user ID other than 00001.
            resultObj["ifHaveAuditBill"] = Limit.LIMIT_AUDITING_QUERY && UserInfo.UserID != "00001";
            if ((bool)resultObj["ifHaveAuditBill"])
            {
                // The date range is added only when the flag is true, so callers must check
                // ifHaveAuditBill before reading StartDate or EndDate.
                resultObj["StartDate"] = AppUtils.CheckSysStartDate();
                resultObj["EndDate"] = AppUtils.GetCruDate();
            }
            return resultObj;
        }
        #region UpdateMSQMessageList
        /*
         * 用处：用于更新数据库当中的isRead值
         */
        private void UpdateMSQMessageList(string receiverid, int isRead, object messageType)
        {
            // Both statements run in one batch on their own connection: messages for the receiver
            // are marked read and the session user's loginTime is refreshed.
            string strSql = @"UPDATE IM_Message_NoSocket SET isRead=@isRead WHERE ReceiverID=@ReceiverID ";
            string ip = @" UPDATE loginuser SET loginTime=@loginTime WHERE etypeid=@etypeid";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@isRead", isRead);
                dbHelper.AddParameter("@ReceiverID", receiverid);
                dbHelper.AddParameter("@loginTime", DateTime.Now);
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                if (!string.IsNullOrEmpty(Convert.ToString(messageType)))
                {
                    // The optional type filter is appended to the first statement before the
                    // second is concatenated, so it only narrows the message update.
                    strSql += " AND MessageType=@MessageType ";
                    dbHelper.AddParameter("@MessageType", messageType);
                }
                dbHelper.ExecuteNonQuerySQL(strSql + ip);
            }
        }
        #endregion

        /// <summary>
        /// 获取客户端
        /// </summary>
        private string GetIpAddress(string ip)
        {
            return Galbenia.Web.Common.IPSearcher.GetIPLocation(ip);
        }

        /// <summary>
        /// 获取要更新的用户
        /// </summary>
        [WebMethod]
        public IHashObject GetPollingMessage(string userid, string edition)
        {
            string connectionString = UserInfo.ConnectionString;
            // The IMSwitch setting turns the whole polling service on or off; a missing value
            // counts as off, while text other than true or false throws.
            bool setting = Convert.ToBoolean(AppUtils.GetWebConfigKeyValue("IMSwitch"));
            IHashObject resultObj = new HashObject();
            if (setting == false)
            {
                return null;
            }
            if ((UserInfo.UserID == null || string.IsNullOrEmpty(UserInfo.UserName)))
            {
                return null;
            }

            // A failed heartbeat means the caller is not in the online list, so it is
            // re-registered and told so through IsSendHeartBeat.
            if (!SendHeartBeat(userid, connectionString))
            {
                AddOnlineUserInfo(UserInfo.UserID, UserInfo.UserName, connectionString);
                resultObj.Add("IsSendHeartBeat", true);
            }
            HashObject whereObj = new HashObject();
            whereObj["etypeid"] = UserInfo.UserID;
            whereObj["constring"] = connectionString;
            // User lists are sent only when the client's Edition differs from the cache or is
            // empty, keeping most polls small.
            if (edition != UserInfoNoSocketCache.Edition || string.IsNullOrEmpty(edition))
            {
                resultObj.Add("OnlineUsers", GetOnlineUsers(connectionString));
                resultObj.Add("OfflineUsers", GetOfflineUsers(connectionString));
                resultObj.Add("Edition", UserInfoNoSocketCache.Edition);
            }
            //检查系统是否有限制登陆

            resultObj.Add("LimitTimeLoginUser", new MainService().FetchValueFromServer());
            // Queued messages for the session user are always included, whether or not the user
            // lists were sent.
            resultObj.Add("Message", GetMessageNoSocketCache(whereObj));
            return resultObj;
        }

        public string SubTract(DateTime d1, DateTime d2)
        {
            string dateDiff = string.Empty;
            TimeSpan ts = d2.Subtract(d1);
            int s = ts.Days;
            int h = ts.Hours;
            // One is added so that a span shorter than a minute still shows as one minute; seconds
            // are dropped.
            int m = ts.Minutes + 1;
            if (s != 0)
                dateDiff += s.ToString() + "天";
            // Together with the next condition, hours are shown whenever they are non-zero;
            // example: 1 day, 0 hours, 5 minutes gives 1天6分钟.
            if (s != 0 && h != 0)
                dateDiff += h.ToString() + "小时";
            if (s == 0 && h != 0)
                dateDiff += h.ToString() + "小时";
            dateDiff += m + "分钟";
            return dateDiff;
        }
        public void LogOutUser()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Stamps the logout time on every loginuser row for the session user.
                string sql = @"UPDATE loginuser SET logoutTime=@logoutTime WHERE etypeid=@etypeid";
                dbHelper.AddParameter("@logoutTime", DateTime.Now);
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                dbHelper.ExecuteNonQuerySQL(sql);
            }
        }
    }
}
