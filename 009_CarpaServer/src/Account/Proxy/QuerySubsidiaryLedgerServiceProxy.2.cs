/*
 * Wraps the QuerySubsidiaryLedgerService page service for client code. Each method puts its
 * arguments into parallel key and value arrays, builds a HashObject from them and calls the base
 * Invoke with the remote method name. The callback overloads pass onSuccess and null to Invoke,
 * while the plain overloads return Invoke's typed result. Nothing in this class keeps state
 * between calls; only the service path is fixed in the constructor. GetCurrentPeroidDate has only
 * a callback form, so its result cannot be read synchronously through this class.
 */
namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// 页面服务代理类
	/// <para>页面名称：CarpaServer.Account.QuerySubsidiaryLedgerServiceProxy</para>
	/// <para>创建日期：2014-02-18 15:59:42</para>
	/// </summary>
	public class QuerySubsidiaryLedgerServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 建立当前代理对象的实例
		/// </summary>
		public QuerySubsidiaryLedgerServiceProxy()
			: base("CarpaServer/CarpaServer.Account.QuerySubsidiaryLedgerService.ajax")
		{
		}

		#region 函数声明


		/// <summary>
		/// 页面服务方法代理:GetFyearOrFperiod
		/// <para>得到会计年和会计月</para>
		/// </summary>
		/// <param name="par">date zeng zhanghao lei xing</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void GetFyearOrFperiod(Carpa.Collections.IHashObject par , Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string method = "GetFyearOrFperiod";
			// par is sent whole as one value under the key "par"; its own entries are not unpacked
			// here.
			string[] keys = new string[] { "par" };
			object[] values = new object[] { par };

			#region 调用方法

			base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}
		/// <summary>
		/// 页面服务方法代理:GetFyearOrFperiod
		/// <para>得到会计年和会计月</para>
		/// </summary>
		/// <param name="par">date zeng zhanghao lei xing</param>
		public Carpa.Collections.IHashObject GetFyearOrFperiod(Carpa.Collections.IHashObject par)
		{
			string method = "GetFyearOrFperiod";
			string[] keys = new string[] { "par" };
			object[] values = new object[] { par };

			#region 调用方法

			return base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values));

			#endregion
		}

		/// <summary>
		/// 页面服务方法代理:IsSelfVerify
		/// <para>判断是否只制作本人或同账薄用户使用单据</para>
		/// </summary>
		/// <param name="stypeid">账套</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void IsSelfVerify(string stypeid , Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string method = "IsSelfVerify";
			string[] keys = new string[] { "stypeid" };
			object[] values = new object[] { stypeid };

			#region 调用方法

			// Invoke<bool> types the result as bool, matching the
			// WebServiceSucceedEventHandler<System.Boolean> parameter.
			base.Invoke<bool>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}
		/// <summary>
		/// 页面服务方法代理:IsSelfVerify
		/// <para>判断是否只制作本人或同账薄用户使用单据</para>
		/// </summary>
		/// <param name="stypeid">账套</param>
		public System.Boolean IsSelfVerify(string stypeid)
		{
			string method = "IsSelfVerify";
			string[] keys = new string[] { "stypeid" };
			object[] values = new object[] { stypeid };

			#region 调用方法

			return base.Invoke<bool>(method, new Carpa.Collections.HashObject(keys, values));

			#endregion
		}

		/// <summary>
		/// 页面服务方法代理:IsBeyondDate
		/// <para>若为非当期日期则禁止保存</para>
		/// </summary>
		/// <param name="date">日期</param>
		/// <param name="fyear">会计年</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void IsBeyondDate(string date , string fyear , Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string method = "IsBeyondDate";
			// Keys and values pair by position, so "date" goes with date and "fyear" with fyear,
			// and both arrays must keep the same length and order. For example, a call with date d
			// and fyear y sends a HashObject holding date→d and fyear→y.
			string[] keys = new string[] { "date" , "fyear" };
			object[] values = new object[] { date , fyear };

			#region 调用方法

			base.Invoke<bool>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}
		/// <summary>
		/// 页面服务方法代理:IsBeyondDate
		/// <para>若为非当期日期则禁止保存</para>
		/// </summary>
		/// <param name="date">日期</param>
		/// <param name="fyear">会计年</param>
		public System.Boolean IsBeyondDate(string date , string fyear)
		{
			string method = "IsBeyondDate";
			string[] keys = new string[] { "date" , "fyear" };
			object[] values = new object[] { date , fyear };

			#region 调用方法

			// Synchronous form: the bool from Invoke is returned to the caller instead of being
			// passed to a callback.
			return base.Invoke<bool>(method, new Carpa.Collections.HashObject(keys, values));

			#endregion
		}

		/// <summary>
		/// 页面服务方法代理:GetCurrentPeroidDate
		/// <para>取当期日期</para>
		/// </summary>
		/// <param name="stypeid">账套ID</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void GetCurrentPeroidDate(string stypeid , Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string method = "GetCurrentPeroidDate";
			string[] keys = new string[] { "stypeid" };
			object[] values = new object[] { stypeid };

			#region 调用方法

			// Only the callback form of GetCurrentPeroidDate exists here, so the IHashObject
			// result reaches the caller solely through onSuccess.
			base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}
		#endregion
	}
}
