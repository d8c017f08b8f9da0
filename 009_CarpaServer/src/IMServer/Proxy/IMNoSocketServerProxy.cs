/*
 * Client-side proxy for the IMNoSocketServer endpoint, forwarding calls named for online users,
 * heartbeats, user search, message queues and caches, message lists and bill data. Every method
 * packs its arguments into a HashObject keyed by parameter name and calls PageServiceProxy.Invoke
 * with the server method's name as a string. Many calls come in pairs: one form hands the result
 * to a WebServiceSucceedEventHandler, and the other returns it to the caller. Others, such as
 * SendHeartBeat and SearchUsers, exist only in handler form. The class declares no fields of its
 * own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.IMServer.Proxy
{
	public class IMNoSocketServerProxy : PageServiceProxy
	{
		/// <summary>
		/// Every Invoke below targets this one endpoint, fixed once through the base constructor.
		/// </summary>
		public IMNoSocketServerProxy() : base("CarpaServer/CarpaServer.IMServer.IMNoSocketServer.ajax")
		{
		}
		/// <summary>
		/// Sends userid, username and connectionString under keys of the same names; the bool
		/// result arrives through onSuccess rather than as a return value.
		/// </summary>
		public void AddOnlineUserInfo(string userid, string username, string connectionString, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("AddOnlineUserInfo", new HashObject(new string[]{"userid","username","connectionString"}, new object[]{userid,username,connectionString}), onSuccess, null);
		}
		/// <summary>
		/// Returning form of the same call; both overloads must send identical key/value sets, so a
		/// change to one has to be mirrored in the other.
		/// </summary>
		public bool AddOnlineUserInfo(string userid, string username, string connectionString)
		{
			return base.Invoke<bool>("AddOnlineUserInfo", new HashObject(new string[]{"userid","username","connectionString"}, new object[]{userid,username,connectionString}));
		}
		/// <summary>
		/// Adds a fourth key, state, to the three fields AddOnlineUserInfo sends; state goes as a
		/// plain string.
		/// </summary>
		public void ChangeUserState(string userid, string username, string connectionString, string state, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("ChangeUserState", new HashObject(new string[]{"userid","username","connectionString","state"}, new object[]{userid,username,connectionString,state}), onSuccess, null);
		}
		public bool ChangeUserState(string userid, string username, string connectionString, string state)
		{
			return base.Invoke<bool>("ChangeUserState", new HashObject(new string[]{"userid","username","connectionString","state"}, new object[]{userid,username,connectionString,state}));
		}
		/// <summary>
		/// SendHeartBeat has only the handler form, so callers cannot get its bool result as a
		/// return value.
		/// </summary>
		public void SendHeartBeat(string userid, string connectionString, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("SendHeartBeat", new HashObject(new string[]{"userid","connectionString"}, new object[]{userid,connectionString}), onSuccess, null);
		}
		/// <summary>
		/// Identifies the entry by userid and connectionString only, without the username that
		/// AddOnlineUserInfo sends.
		/// </summary>
		public void DeleteOnlineUserInfo(string userid, string connectionString, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("DeleteOnlineUserInfo", new HashObject(new string[]{"userid","connectionString"}, new object[]{userid,connectionString}), onSuccess, null);
		}
		public bool DeleteOnlineUserInfo(string userid, string connectionString)
		{
			return base.Invoke<bool>("DeleteOnlineUserInfo", new HashObject(new string[]{"userid","connectionString"}, new object[]{userid,connectionString}));
		}
		/// <summary>
		/// GetOnlineUsers, GetOfflineUsers and GetAllUsers each send a single connectionString key,
		/// differ only in the method-name string, and reply with an untyped IList.
		/// </summary>
		public void GetOnlineUsers(string connectionString, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("GetOnlineUsers", new HashObject(new string[]{"connectionString"}, new object[]{connectionString}), onSuccess, null);
		}
		public IList GetOnlineUsers(string connectionString)
		{
			return base.Invoke<IList>("GetOnlineUsers", new HashObject(new string[]{"connectionString"}, new object[]{connectionString}));
		}
		public void GetOfflineUsers(string connectionString, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("GetOfflineUsers", new HashObject(new string[]{"connectionString"}, new object[]{connectionString}), onSuccess, null);
		}
		public IList GetOfflineUsers(string connectionString)
		{
			return base.Invoke<IList>("GetOfflineUsers", new HashObject(new string[]{"connectionString"}, new object[]{connectionString}));
		}
		public void GetAllUsers(string connectionString, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("GetAllUsers", new HashObject(new string[]{"connectionString"}, new object[]{connectionString}), onSuccess, null);
		}
		public IList GetAllUsers(string connectionString)
		{
			return base.Invoke<IList>("GetAllUsers", new HashObject(new string[]{"connectionString"}, new object[]{connectionString}));
		}
		/// <summary>
		/// Sends the whole user hash object as one value under the key "user" rather than field by
		/// field.
		/// </summary>
		public void VaildUser(IHashObject user, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("VaildUser", new HashObject(new string[]{"user"}, new object[]{user}), onSuccess, null);
		}
		public bool VaildUser(IHashObject user)
		{
			return base.Invoke<bool>("VaildUser", new HashObject(new string[]{"user"}, new object[]{user}));
		}
		/// <summary>
		/// SearchUsers exists only in handler form and sends just the searchKey string.
		/// </summary>
		public void SearchUsers(string searchKey, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("SearchUsers", new HashObject(new string[]{"searchKey"}, new object[]{searchKey}), onSuccess, null);
		}
		/// <summary>
		/// Uses the non-generic Invoke and handler, so the caller learns only that the call
		/// finished, with no result value.
		/// </summary>
		public void AddUsersMessageQueue(IHashObject obj, WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("AddUsersMessageQueue", new HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);
		}
		/// <summary>
		/// The non-handler overload is void as well, so it gives nothing back to the caller.
		/// </summary>
		public void AddUsersMessageQueue(IHashObject obj)
		{
			base.Invoke("AddUsersMessageQueue", new HashObject(new string[]{"obj"}, new object[]{obj}));
		}
		/// <summary>
		/// AddMessageNoSocketCache and AddMultMessageNoSocketCach send the same two keys, guidObj
		/// and messageObj, and both reply with a DateTime; only the method-name string tells them
		/// apart.
		/// </summary>
		public void AddMessageNoSocketCache(IHashObject guidObj, IHashObject messageObj, WebServiceSucceedEventHandler<DateTime> onSuccess)
		{
			base.Invoke<DateTime>("AddMessageNoSocketCache", new HashObject(new string[]{"guidObj","messageObj"}, new object[]{guidObj,messageObj}), onSuccess, null);
		}
		public void AddMultMessageNoSocketCach(IHashObject guidObj, IHashObject messageObj, WebServiceSucceedEventHandler<DateTime> onSuccess)
		{
			base.Invoke<DateTime>("AddMultMessageNoSocketCach", new HashObject(new string[]{"guidObj","messageObj"}, new object[]{guidObj,messageObj}), onSuccess, null);
		}
		public void GetMessageNoSocketCache(IHashObject guidObj, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("GetMessageNoSocketCache", new HashObject(new string[]{"guidObj"}, new object[]{guidObj}), onSuccess, null);
		}
		public IList GetMessageNoSocketCache(IHashObject guidObj)
		{
			return base.Invoke<IList>("GetMessageNoSocketCache", new HashObject(new string[]{"guidObj"}, new object[]{guidObj}));
		}
		/// <summary>
		/// Sends the whole list as one value, whereas DeleteSameUserMessagePos below names its
		/// target by a single random string.
		/// </summary>
		public void DeleteSameUserMessage(IList messageList, WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("DeleteSameUserMessage", new HashObject(new string[]{"messageList"}, new object[]{messageList}), onSuccess, null);
		}
		public void DeleteSameUserMessagePos(string random, WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("DeleteSameUserMessagePos", new HashObject(new string[]{"random"}, new object[]{random}), onSuccess, null);
		}
		/// <summary>
		/// Replies with a DateTime through onSuccess, like the other message-adding calls in this
		/// proxy.
		/// </summary>
		public void InserMSSQLMessageNoSocket(IHashObject obj, WebServiceSucceedEventHandler<DateTime> onSuccess)
		{
			base.Invoke<DateTime>("InserMSSQLMessageNoSocket", new HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);
		}
		/// <summary>
		/// Sends listDatas alongside one messageObj, so many entries and a single message object
		/// travel in one request.
		/// </summary>
		public void SendMultMessage(IList listDatas, IHashObject messageObj, WebServiceSucceedEventHandler<DateTime> onSuccess)
		{
			base.Invoke<DateTime>("SendMultMessage", new HashObject(new string[]{"listDatas","messageObj"}, new object[]{listDatas,messageObj}), onSuccess, null);
		}
		/// <summary>
		/// messageType is typed object, so whatever value the caller passes, for example an int 1
		/// or a string "1", is sent as given; the other five filters are strings, and the reply is
		/// one hash object rather than a list.
		/// </summary>
		public void GetMSQMessageList(string senderid, string receiverid, string isRead, object messageType, string orderby, string connectionString, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("GetMSQMessageList", new HashObject(new string[]{"senderid","receiverid","isRead","messageType","orderby","connectionString"}, new object[]{senderid,receiverid,isRead,messageType,orderby,connectionString}), onSuccess, null);
		}
		public IHashObject GetMSQMessageList(string senderid, string receiverid, string isRead, object messageType, string orderby, string connectionString)
		{
			return base.Invoke<IHashObject>("GetMSQMessageList", new HashObject(new string[]{"senderid","receiverid","isRead","messageType","orderby","connectionString"}, new object[]{senderid,receiverid,isRead,messageType,orderby,connectionString}));
		}
		/// <summary>
		/// Takes no arguments, so an empty HashObject is passed where the parameter set would go.
		/// </summary>
		public void AuditingBillDate(WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("AuditingBillDate", new HashObject(), onSuccess, null);
		}
		public IHashObject AuditingBillDate()
		{
			return base.Invoke<IHashObject>("AuditingBillDate", new HashObject());
		}
		public void GetBillData(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("GetBillData", new HashObject(new string[]{"param"}, new object[]{param}), onSuccess, null);
		}
		public IHashObject GetBillData(IHashObject param)
		{
			return base.Invoke<IHashObject>("GetBillData", new HashObject(new string[]{"param"}, new object[]{param}));
		}
		/// <summary>
		/// GetPollingMessage has only the handler form; edition is sent as a string next to userid.
		/// </summary>
		public void GetPollingMessage(string userid, string edition, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			base.Invoke<IHashObject>("GetPollingMessage", new HashObject(new string[]{"userid","edition"}, new object[]{userid,edition}), onSuccess, null);
		}
		/// <summary>
		/// billtype is an int boxed into the object array, the only numeric argument in this proxy.
		/// </summary>
		public void ReadLimit(int billtype, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("ReadLimit", new HashObject(new string[]{"billtype"}, new object[]{billtype}), onSuccess, null);
		}
		public bool ReadLimit(int billtype)
		{
			return base.Invoke<bool>("ReadLimit", new HashObject(new string[]{"billtype"}, new object[]{billtype}));
		}
	}
}
