/*
 * Forwards each call to a remote method of the FixedassetscardEditService page service. Arguments
 * go into matching key and value arrays, become a HashObject, and are sent by the base Invoke
 * under the method's name string. Where a method has two overloads, the one taking onSuccess hands
 * the typed result to that callback and passes null as Invoke's fourth argument, and the other
 * returns the result directly. Six of the calls exist only in callback form. Results are
 * IHashObject for most calls, with string, int and bool for three of them.
 */
namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// 页面服务代理类
	/// <para>页面名称：CarpaServer.Base.FixedassetscardEditServiceProxy</para>
	/// <para>创建日期：2014-03-21 20:28:44</para>
	/// </summary>
	public class FixedassetscardEditServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// 建立当前代理对象的实例
		/// </summary>
		public FixedassetscardEditServiceProxy()
			: base("CarpaServer/CarpaServer.Base.FixedassetscardEditService.ajax")
		{
		}

		#region 函数声明


		/// <summary>
		/// 页面服务方法代理:GetStypeInAccountDate
		/// <para>取账套启用日期</para>
		/// </summary>
		/// <param name="STypeId">STypeId</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void GetStypeInAccountDate(string STypeId , Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string method = "GetStypeInAccountDate";
			// The key is written "STypeId", unlike the lowercase "stypeid" keys of the other
			// methods. The key string, not the C# parameter name, is what goes into the
			// HashObject, so renaming the parameter leaves the request unchanged while editing
			// this string changes it.
			string[] keys = new string[] { "STypeId" };
			object[] values = new object[] { STypeId };

			#region 调用方法

			base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}
		/// <summary>
		/// 页面服务方法代理:GetStypeInAccountDate
		/// <para>取账套启用日期</para>
		/// </summary>
		/// <param name="STypeId">STypeId</param>
		public Carpa.Collections.IHashObject GetStypeInAccountDate(string STypeId)
		{
			string method = "GetStypeInAccountDate";
			string[] keys = new string[] { "STypeId" };
			object[] values = new object[] { STypeId };

			#region 调用方法

			// Returning form of GetStypeInAccountDate. It uses the same key and method name as the
			// callback form above, so the two must be edited together.
			return base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values));

			#endregion
		}


		/// <summary>
		/// 页面服务方法代理:IniFormData
		/// <para>初始化表单数据</para>
		/// </summary>
		/// <param name="data">data</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void IniFormData(Carpa.Collections.IHashObject data , Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string method = "IniFormData";
			// data is passed as a single value under "data"; this proxy does not read its entries.
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };

			#region 调用方法

			base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}
		/// <summary>
		/// 页面服务方法代理:IniFormData
		/// <para>初始化表单数据</para>
		/// </summary>
		/// <param name="data">data</param>
		public Carpa.Collections.IHashObject IniFormData(Carpa.Collections.IHashObject data)
		{
			string method = "IniFormData";
			string[] keys = new string[] { "data" };
			// Same single-key request as the callback form of IniFormData; the IHashObject is
			// returned instead of sent to a callback.
			object[] values = new object[] { data };

			#region 调用方法

			return base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values));

			#endregion
		}


		/// <summary>
		/// 页面服务方法代理:IfCreateAddBill
		/// <para></para>
		/// </summary>
		/// <param name="cardid">cardid</param>
		/// <param name="stypeid">The stypeid.</param>
		/// <param name="msg">msg</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void IfCreateAddBill(string cardid , string stypeid , string msg , Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			// The method name is a plain string, so a typo here is not caught by the compiler.
			string method = "IfCreateAddBill";
			// Three keys pair by position with three values. For cardid "12", stypeid "3" and msg
			// "m", the HashObject holds cardid→"12", stypeid→"3" and msg→"m". Adding or reordering
			// a parameter means changing both arrays in step.
			string[] keys = new string[] { "cardid" , "stypeid" , "msg" };
			object[] values = new object[] { cardid , stypeid , msg };

			#region 调用方法

			// The string result is available only through onSuccess, because IfCreateAddBill has
			// no returning overload.
			base.Invoke<string>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}

		/// <summary>
		/// 页面服务方法代理:getcategoryatype
		/// <para></para>
		/// </summary>
		/// <param name="stypeid">The stypeid.</param>
		/// <param name="CategoryId">The category id.</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void getcategoryatype(string stypeid , string CategoryId , Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string method = "getcategoryatype";
			// The key "CategoryId" keeps the parameter's mixed case, while "stypeid" stays
			// lowercase.
			string[] keys = new string[] { "stypeid" , "CategoryId" };
			object[] values = new object[] { stypeid , CategoryId };

			#region 调用方法

			base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}

		/// <summary>
		/// 页面服务方法代理:MatchCategoryatype
		/// <para>匹配类别</para>
		/// </summary>
		/// <param name="filet">类别拆分数据</param>
		/// <param name="stypeid">The stypeid.</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void MatchCategoryatype(string filet , string stypeid , Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string method = "MatchCategoryatype";
			// filet travels as one string; this proxy does not split or check it.
			string[] keys = new string[] { "filet" , "stypeid" };
			object[] values = new object[] { filet , stypeid };

			#region 调用方法

			base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}
		/// <summary>
		/// 页面服务方法代理:MatchCategoryatype
		/// <para>匹配类别</para>
		/// </summary>
		/// <param name="filet">类别拆分数据</param>
		/// <param name="stypeid">The stypeid.</param>
		public Carpa.Collections.IHashObject MatchCategoryatype(string filet , string stypeid)
		{
			string method = "MatchCategoryatype";
			string[] keys = new string[] { "filet" , "stypeid" };
			object[] values = new object[] { filet , stypeid };

			#region 调用方法

			// Returning form: the caller gets the matched IHashObject from Invoke directly rather
			// than later in a callback.
			return base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values));

			#endregion
		}


		/// <summary>
		/// 页面服务方法代理:getRate
		/// <para></para>
		/// </summary>
		/// <param name="cid">The cid.</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void getRate(string cid , Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string method = "getRate";
			string[] keys = new string[] { "cid" };
			object[] values = new object[] { cid };

			#region 调用方法

			// getRate sends only cid and, like getVerifyID below, has no returning overload.
			base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}

		/// <summary>
		/// 页面服务方法代理:getVerifyID
		/// <para></para>
		/// </summary>
		/// <param name="stypeid">The stypeid.</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void getVerifyID(string stypeid , Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string method = "getVerifyID";
			string[] keys = new string[] { "stypeid" };
			object[] values = new object[] { stypeid };

			#region 调用方法

			// The IHashObject from getVerifyID reaches the caller only through onSuccess.
			base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}

		/// <summary>
		/// 页面服务方法代理:save
		/// <para></para>
		/// </summary>
		/// <param name="data">The data.</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void save(Carpa.Collections.IHashObject data , Carpa.Net.WebServiceSucceedEventHandler<System.Int32> onSuccess)
		{
			// Lowercase "save" is the name sent, and this string is independent of the C# method
			// name.
			string method = "save";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };

			#region 调用方法

			// Invoke<int> types the save result as an int for the
			// WebServiceSucceedEventHandler<System.Int32> callback.
			base.Invoke<int>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}
		/// <summary>
		/// 页面服务方法代理:save
		/// <para></para>
		/// </summary>
		/// <param name="data">The data.</param>
		public System.Int32 save(Carpa.Collections.IHashObject data)
		{
			string method = "save";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };

			#region 调用方法

			// Returning form of save; the int that Invoke yields is passed straight back
			// unchanged.
			return base.Invoke<int>(method, new Carpa.Collections.HashObject(keys, values));

			#endregion
		}

		/// <summary>
		/// 页面服务方法代理:ReCreateDepreciationPlan
		/// <para></para>
		/// </summary>
		/// <param name="cardid">cardid</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void ReCreateDepreciationPlan(string cardid , Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess)
		{
			string method = "ReCreateDepreciationPlan";
			// cardid is passed as a string; no conversion to a number happens here.
			string[] keys = new string[] { "cardid" };
			object[] values = new object[] { cardid };

			#region 调用方法

			// ReCreateDepreciationPlan takes only the card id and reports a bool to onSuccess.
			base.Invoke<bool>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}

		/// <summary>
		/// 页面服务方法代理:getCardInfo
		/// <para></para>
		/// </summary>
		/// <param name="data">The data.</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void getCardInfo(Carpa.Collections.IHashObject data , Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string method = "getCardInfo";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };

			#region 调用方法

			// getCardInfo, like save and IniFormData, sends one IHashObject under the key "data".
			base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}
		/// <summary>
		/// 页面服务方法代理:getCardInfo
		/// <para></para>
		/// </summary>
		/// <param name="data">The data.</param>
		public Carpa.Collections.IHashObject getCardInfo(Carpa.Collections.IHashObject data)
		{
			string method = "getCardInfo";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };

			#region 调用方法

			// Returning form of getCardInfo; it sends the same request as the callback form.
			return base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values));

			#endregion
		}

		/// <summary>
		/// 页面服务方法代理:DelCardInfo
		/// <para></para>
		/// </summary>
		/// <param name="cardinfo">系统明细项所填的数据</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void DelCardInfo(Carpa.Collections.IHashObject cardinfo , Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string method = "DelCardInfo";
			string[] keys = new string[] { "cardinfo" };
			// cardinfo is sent whole under its own key, "cardinfo", not under "data" as in
			// getCardInfo.
			object[] values = new object[] { cardinfo };

			#region 调用方法

			base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}


		/// <summary>
		/// 页面服务方法代理:GetStypeFPeriodInfo
		/// <para></para>
		/// </summary>
		/// <param name="stypeid">The stypeid.</param>
		/// <param name="onSuccess">调用成功的回调</param>
		public void GetStypeFPeriodInfo(string stypeid , Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string method = "GetStypeFPeriodInfo";
			string[] keys = new string[] { "stypeid" };
			object[] values = new object[] { stypeid };

			#region 调用方法

			// Callback form of GetStypeFPeriodInfo; stypeid is the only value sent.
			base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values), onSuccess, null);

			#endregion
		}
		/// <summary>
		/// 页面服务方法代理:GetStypeFPeriodInfo
		/// <para></para>
		/// </summary>
		/// <param name="stypeid">The stypeid.</param>
		public Carpa.Collections.IHashObject GetStypeFPeriodInfo(string stypeid)
		{
			string method = "GetStypeFPeriodInfo";
			string[] keys = new string[] { "stypeid" };
			object[] values = new object[] { stypeid };

			#region 调用方法

			// Returning form; the keys and method name match the callback form above.
			return base.Invoke<Carpa.Collections.IHashObject>(method, new Carpa.Collections.HashObject(keys, values));

			#endregion
		}
		#endregion
	}
}
