/*
 * Holds one chat message kept for a receiver: content, sender id, receiver id and type. The values
 * are set either through the four-argument constructor or through the properties after the
 * parameterless one.
 */
using System;

namespace CarpaServer.IMServer
{
	/// <summary> 脱机聊天消息对象 </summary>
	public class OfflineChatMessage
	{
		private string content ;

		private string senderid ;

		private string receiverid ;

		private string messagetype ;

		public string Content { get{ return content==null?string.Empty:content ; } set{ content = value ;} }

		/// <summary>
		/// Null reads as empty. Each NUL character becomes a space, and trailing white space is cut
		/// because TrimEnd with an empty array trims white space, so "u1\0\0" reads as "u1".
		/// </summary>
		public string SenderID { get{ return senderid==null?string.Empty:senderid.Replace('\0',' ').TrimEnd(new char[]{}) ; } set{ senderid = value ; } }

		public string ReceiverID { get{ return receiverid==null?string.Empty:receiverid.Replace('\0',' ').TrimEnd(new char[]{}); } set{ receiverid = value ; } }

		/// <summary>
		/// Unlike the other three properties, a null type is returned as null.
		/// </summary>
		public string MessageType { get{ return messagetype ; } set{ messagetype = value ; } }

		public OfflineChatMessage(string content,string senderid,string receiverid,string messagetype)
		{
			this.content = content ;

			this.senderid = senderid ;

			this.receiverid = receiverid ;

			this.messagetype = messagetype ;
		}

		public OfflineChatMessage()
		{
		}
	}
}
