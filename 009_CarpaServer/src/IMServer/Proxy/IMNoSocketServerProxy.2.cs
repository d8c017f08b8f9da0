/*
 * Client-side proxy for the service at the path given to the base constructor, covering
 * online-user tracking, message queues and caches, message lists and bill data. Each method builds
 * a HashObject from a key array holding its parameter names and a value array holding the
 * arguments in the same order, then passes it with the remote method name to the inherited Invoke.
 * Most calls come in pairs: one overload takes an onSuccess handler and returns void, and the
 * other has no handler and returns what Invoke returns. Several calls exist only in the handler
 * form, so their result reaches the caller only through onSuccess.
 */
using System;
using Carpa.Collections;
using Carpa.Data;
using Carpa.Data.Mapping;
using Carpa.Net.ClientService;
using Carpa.Service.Security;
using Carpa.Utils;
using System.Collections;
using System.Collections.Generic;


namespace CarpaServer.IMServer.Proxy
{
    public class IMNoSocketServerProxy : Carpa.Net.PageServiceProxy
    {
        public IMNoSocketServerProxy()
            : base("CarpaServer/CarpaServer.IMServer.IMNoSocketServer.ajax")
        {
        }

        /// <summary>
        /// The keys and values are two parallel arrays, so a new parameter must be added to both at
        /// the same position, or a name will be paired with the wrong argument.
        /// </summary>
        public void AddOnlineUserInfo(string userid, string username, string connectionString, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("AddOnlineUserInfo", new HashObject(new string[] { "userid", "username", "connectionString" }, new object[] { userid, username, connectionString }), onSuccess);
        }

        /// <summary>
        /// Sends the same request as the handler overload above, but returns Invoke's bool directly
        /// instead of taking a callback.
        /// </summary>
        public bool AddOnlineUserInfo(string userid, string username, string connectionString)
        {
            return this.Invoke<bool>("AddOnlineUserInfo", new HashObject(new string[] { "userid", "username", "connectionString" }, new object[] { userid, username, connectionString }));
        }

        /// <summary>
        /// ChangeUserState sends the three strings that AddOnlineUserInfo sends and adds state as a
        /// fourth, with the key order matching the value order.
        /// </summary>
        public void ChangeUserState(string userid, string username, string connectionString, string state, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("ChangeUserState", new HashObject(new string[] { "userid", "username", "connectionString", "state" }, new object[] { userid, username, connectionString, state }), onSuccess);
        }

        public bool ChangeUserState(string userid, string username, string connectionString, string state)
        {
            return this.Invoke<bool>("ChangeUserState", new HashObject(new string[] { "userid", "username", "connectionString", "state" }, new object[] { userid, username, connectionString, state }));
        }

        /// <summary>
        /// SendHeartBeat sends only userid and connectionString, without the username that the add
        /// and change calls include, and it has no overload that returns the bool.
        /// </summary>
        public void SendHeartBeat(string userid, string connectionString, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("SendHeartBeat", new HashObject(new string[] { "userid", "connectionString" }, new object[] { userid, connectionString }), onSuccess);
        }

        /// <summary>
        /// DeleteOnlineUserInfo sends the same two keys as SendHeartBeat and is also offered as a
        /// direct-return overload below.
        /// </summary>
        public void DeleteOnlineUserInfo(string userid, string connectionString, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("DeleteOnlineUserInfo", new HashObject(new string[] { "userid", "connectionString" }, new object[] { userid, connectionString }), onSuccess);
        }

        public bool DeleteOnlineUserInfo(string userid, string connectionString)
        {
            return this.Invoke<bool>("DeleteOnlineUserInfo", new HashObject(new string[] { "userid", "connectionString" }, new object[] { userid, connectionString }));
        }

        /// <summary>
        /// GetOnlineUsers, GetOfflineUsers and GetAllUsers share one shape: a single
        /// connectionString argument and a non-generic IList result, in both handler and return
        /// forms.
        /// </summary>
        public void GetOnlineUsers(string connectionString, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess)
        {
            this.Invoke<IList>("GetOnlineUsers", new HashObject(new string[] { "connectionString" }, new object[] { connectionString }), onSuccess);
        }

        public IList GetOnlineUsers(string connectionString)
        {
            return this.Invoke<IList>("GetOnlineUsers", new HashObject(new string[] { "connectionString" }, new object[] { connectionString }));
        }

        public void GetOfflineUsers(string connectionString, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess)
        {
            this.Invoke<IList>("GetOfflineUsers", new HashObject(new string[] { "connectionString" }, new object[] { connectionString }), onSuccess);
        }

        public IList GetOfflineUsers(string connectionString)
        {
            return this.Invoke<IList>("GetOfflineUsers", new HashObject(new string[] { "connectionString" }, new object[] { connectionString }));
        }

        public void GetAllUsers(string connectionString, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess)
        {
            this.Invoke<IList>("GetAllUsers", new HashObject(new string[] { "connectionString" }, new object[] { connectionString }), onSuccess);
        }

        public IList GetAllUsers(string connectionString)
        {
            return this.Invoke<IList>("GetAllUsers", new HashObject(new string[] { "connectionString" }, new object[] { connectionString }));
        }

        /// <summary>
        /// Sends a whole user hash under the key "user" rather than separate id fields, and types
        /// the answer as bool.
        /// </summary>
        public void VaildUser(IHashObject user, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("VaildUser", new HashObject(new string[] { "user" }, new object[] { user }), onSuccess);
        }

        public bool VaildUser(IHashObject user)
        {
            return this.Invoke<bool>("VaildUser", new HashObject(new string[] { "user" }, new object[] { user }));
        }

        /// <summary>
        /// SearchUsers exists only in handler form and sends the search text under the key
        /// "searchKey", typing the reply as IList.
        /// </summary>
        public void SearchUsers(string searchKey, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess)
        {
            this.Invoke<IList>("SearchUsers", new HashObject(new string[] { "searchKey" }, new object[] { searchKey }), onSuccess);
        }

        /// <summary>
        /// Uses the untyped Invoke, so onSuccess is the non-generic handler and no result type is
        /// declared.
        /// </summary>
        public void AddUsersMessageQueue(IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("AddUsersMessageQueue", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        /// <summary>
        /// Declared void, so a caller without a handler gets no result back from this call.
        /// </summary>
        public void AddUsersMessageQueue(IHashObject obj)
        {
            this.Invoke("AddUsersMessageQueue", new HashObject(new string[] { "obj" }, new object[] { obj }));
        }

        /// <summary>
        /// Sends two separate hashes, guidObj and messageObj, and types the reply as DateTime.
        /// </summary>
        public void AddMessageNoSocketCache(IHashObject guidObj, IHashObject messageObj, Carpa.Net.WebServiceSucceedEventHandler<DateTime> onSuccess)
        {
            this.Invoke<DateTime>("AddMessageNoSocketCache", new HashObject(new string[] { "guidObj", "messageObj" }, new object[] { guidObj, messageObj }), onSuccess);
        }

        /// <summary>
        /// Takes the same two keys as AddMessageNoSocketCache but names a different remote method,
        /// and that method name string is sent exactly as written.
        /// </summary>
        public void AddMultMessageNoSocketCach(IHashObject guidObj, IHashObject messageObj, Carpa.Net.WebServiceSucceedEventHandler<DateTime> onSuccess)
        {
            this.Invoke<DateTime>("AddMultMessageNoSocketCach", new HashObject(new string[] { "guidObj", "messageObj" }, new object[] { guidObj, messageObj }), onSuccess);
        }

        /// <summary>
        /// Sends only guidObj, with no messageObj, and types the reply as a non-generic IList in
        /// both overloads.
        /// </summary>
        public void GetMessageNoSocketCache(IHashObject guidObj, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess)
        {
            this.Invoke<IList>("GetMessageNoSocketCache", new HashObject(new string[] { "guidObj" }, new object[] { guidObj }), onSuccess);
        }

        public IList GetMessageNoSocketCache(IHashObject guidObj)
        {
            return this.Invoke<IList>("GetMessageNoSocketCache", new HashObject(new string[] { "guidObj" }, new object[] { guidObj }));
        }

        /// <summary>
        /// Sends a whole list under the key "messageList" through the untyped Invoke, so no result
        /// type is declared.
        /// </summary>
        public void DeleteSameUserMessage(IList messageList, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("DeleteSameUserMessage", new HashObject(new string[] { "messageList" }, new object[] { messageList }), onSuccess);
        }

        /// <summary>
        /// Sends a single string under the key "random" and, like DeleteSameUserMessage, declares
        /// no result type.
        /// </summary>
        public void DeleteSameUserMessagePos(string random, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("DeleteSameUserMessagePos", new HashObject(new string[] { "random" }, new object[] { random }), onSuccess);
        }

        /// <summary>
        /// Sends one hash under the key "obj" and types the reply as DateTime, the same result type
        /// as the cache-add calls.
        /// </summary>
        public void InserMSSQLMessageNoSocket(IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<DateTime> onSuccess)
        {
            this.Invoke<DateTime>("InserMSSQLMessageNoSocket", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        /// <summary>
        /// Pairs a list of data with one shared messageObj hash and types the reply as DateTime.
        /// </summary>
        public void SendMultMessage(IList listDatas, IHashObject messageObj, Carpa.Net.WebServiceSucceedEventHandler<DateTime> onSuccess)
        {
            this.Invoke<DateTime>("SendMultMessage", new HashObject(new string[] { "listDatas", "messageObj" }, new object[] { listDatas, messageObj }), onSuccess);
        }

        /// <summary>
        /// Sends six arguments in fixed key order; messageType is typed object while the other five
        /// are strings, and the reply is an IHashObject.
        /// </summary>
        public void GetMSQMessageList(string senderid, string receiverid, string isRead, object messageType, string orderby, string connectionString, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("GetMSQMessageList", new HashObject(new string[] { "senderid", "receiverid", "isRead", "messageType", "orderby", "connectionString" }, new object[] { senderid, receiverid, isRead, messageType, orderby, connectionString }), onSuccess);
        }

        public IHashObject GetMSQMessageList(string senderid, string receiverid, string isRead, object messageType, string orderby, string connectionString)
        {
            return this.Invoke<IHashObject>("GetMSQMessageList", new HashObject(new string[] { "senderid", "receiverid", "isRead", "messageType", "orderby", "connectionString" }, new object[] { senderid, receiverid, isRead, messageType, orderby, connectionString }));
        }

        /// <summary>
        /// Takes no arguments, so an empty HashObject is sent as the argument set.
        /// </summary>
        public void AuditingBillDate(Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("AuditingBillDate", new HashObject(), onSuccess);
        }

        public IHashObject AuditingBillDate()
        {
            return this.Invoke<IHashObject>("AuditingBillDate", new HashObject());
        }

        /// <summary>
        /// Forwards the caller's param hash unchanged under the key "param" and types the reply as
        /// IHashObject.
        /// </summary>
        public void GetBillData(IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("GetBillData", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        public IHashObject GetBillData(IHashObject param)
        {
            return this.Invoke<IHashObject>("GetBillData", new HashObject(new string[] { "param" }, new object[] { param }));
        }

        /// <summary>
        /// Handler-only call that sends the edition string and types the reply as IHashObject.
        /// </summary>
        public void GetPollingMessage(string edition, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("GetPollingMessage", new HashObject(new string[] { "edition" }, new object[] { edition }), onSuccess);
        }

        /// <summary>
        /// Sends two ints, billtype and nbillid, which are boxed into the object array, and types
        /// the answer as bool.
        /// </summary>
        public void ReadLimit(int billtype, int nbillid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("ReadLimit", new HashObject(new string[] { "billtype", "nbillid" }, new object[] { billtype, nbillid }), onSuccess);
        }

        public bool ReadLimit(int billtype, int nbillid)
        {
            return this.Invoke<bool>("ReadLimit", new HashObject(new string[] { "billtype", "nbillid" }, new object[] { billtype, nbillid }));
        }
    }
}
