/*
 * Event arguments for a polling result, holding online, offline and all-user lists, messages and a
 * time-limit hash object. The two filling constructors set different subsets: the four-list one
 * also records the online count, while the one taking limittime leaves allusers null and the count
 * at 0.
 */
using System;
using System.Collections;
using Carpa.Collections;

namespace CarpaClient.IM
{

    #region 拉取事件参数

	/// <summary>
	/// 拉取事件类型
	/// </summary>
	public class PollingEventArgs : EventArgs
	{
		private IList onlineusers;
		private IList offlineusers;
		private IList allusers;
		private IList messages;
		private int onlineusersCount;
		private IHashObject limittime;

		#region 构造函数

		public PollingEventArgs(){}

		public PollingEventArgs(IList onlineusers, IList offlineusers, IList allusers, IList messages) 
		{
			this.onlineusers = onlineusers;
			this.offlineusers = offlineusers;
			this.allusers = allusers;
			this.messages = messages;
			// The count is taken once here, so later changes through OnlineUses do not update
			// OnlineUsersCount; a null onlineusers throws at this line.
			onlineusersCount = onlineusers.Count;
		}

        public PollingEventArgs(IList onlineusers, IList offlineusers, IList messages, IHashObject limittime)
        {
            this.onlineusers = onlineusers;
            this.offlineusers = offlineusers;
            this.messages = messages;
            this.limittime = limittime;
        }
		#endregion

		#region 属性

		/// <summary>
		/// Only the four-list constructor sets this; otherwise it reads 0.
		/// </summary>
		public int OnlineUsersCount
		{
			get{ return onlineusersCount;}
		}

		public IList AllUsers
		{
			get{ return allusers;}
			set{allusers = value;}
		}

		public IList OnlineUses
		{
			get{ return onlineusers;}
			set{ onlineusers = value;}
		}

		public IList OfflineUsers
		{
			get{ return offlineusers;}
			set{ offlineusers = value;}
		}

		public IList Messages
		{
			get{ return messages;}
			set{ messages = value;}
		}

		public IHashObject LimitTime
		{
			get { return limittime; }
			set { limittime = value; }
		}

		#endregion
	}

	#endregion
}
