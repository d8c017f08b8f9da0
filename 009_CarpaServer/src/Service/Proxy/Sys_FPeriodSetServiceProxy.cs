/*
 * Client proxy for the Sys_FPeriodSetService ajax path. Apart from the constructor, each remote
 * method appears twice: a callback overload that passes the typed reply to onSuccess, and a
 * blocking overload that returns the same typed reply directly. The two overloads of a method
 * repeat the same method-name string and argument keys, so a change to one must be copied to the
 * other. Most calls carry a database name as a string, keyed dbname, dbName or database depending
 * on the call.
 */
namespace CarpaServer.Service.Proxy
{
	/// <summary>
	/// Sys_FPeriodSetService 客户端代理。
	/// </summary>
	public class Sys_FPeriodSetServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:Sys_FPeriodSetServiceProxy" /> 类的新实例。
		/// </summary>
		public Sys_FPeriodSetServiceProxy() : base("CarpaServer/CarpaServer.Service.Sys_FPeriodSetService.ajax")
		{
		}
		
		/// <summary>
		/// 检查最早库存日期。
		/// </summary>
		public void CheckMinDate(string dbname, global::Carpa.Net.WebServiceSucceedEventHandler<global::Carpa.Collections.IHashObject> onSuccess)
		{
			// The constant is the method name handed to Invoke; each overload declares its own
			// copy.
			const string MTD__NAME = "CheckMinDate";
			// The reply is an IHashObject; nothing on this side checks dbname for null or empty
			// before sending.
			Invoke<global::Carpa.Collections.IHashObject>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"dbname"}, new object[]{dbname}), onSuccess, null);
		}
		
		/// <summary>
		/// 检查最早库存日期。
		/// </summary>
		/// <exception cref="T:ServiceException">发生服务异常。</exception>
		public global::Carpa.Collections.IHashObject CheckMinDate(string dbname)
		{
			const string MTD__NAME = "CheckMinDate";
			// Blocking form: returns the server's IHashObject instead of calling back.
			return Invoke<global::Carpa.Collections.IHashObject>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"dbname"}, new object[]{dbname}));
		}
		
		/// <summary>
		/// 存货核算期间设置保存。
		/// </summary>
		public void SaveAcPeriod(global::System.Collections.IList list, string dbName, int TypeID, global::Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			const string MTD__NAME = "SaveAcPeriod";
			// Keys are list, dbName and TypeID with exactly this casing; the int reply is passed
			// to onSuccess.
			Invoke<int>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"list","dbName","TypeID"}, new object[]{list,dbName,TypeID}), onSuccess, null);
		}
		
		/// <summary>
		/// 存货核算期间设置保存。
		/// </summary>
		/// <exception cref="T:ServiceException">发生服务异常。</exception>
		public int SaveAcPeriod(global::System.Collections.IList list, string dbName, int TypeID)
		{
			const string MTD__NAME = "SaveAcPeriod";
			// Same three keys as the callback form, so both overloads reach the server with
			// identical arguments.
			return Invoke<int>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"list","dbName","TypeID"}, new object[]{list,dbName,TypeID}));
		}
		
		/// <summary>
		/// 存货核算期间设置查看。
		/// </summary>
		public void GetSource(string database, global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			const string MTD__NAME = "GetSource";
			// The argument key here is database, not dbname; the reply is an IList.
			Invoke<global::System.Collections.IList>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"database"}, new object[]{database}), onSuccess, null);
		}
		
		/// <summary>
		/// 存货核算期间设置查看。
		/// </summary>
		/// <exception cref="T:ServiceException">发生服务异常。</exception>
		public global::System.Collections.IList GetSource(string database)
		{
			const string MTD__NAME = "GetSource";
			// Returns the IList reply directly.
			return Invoke<global::System.Collections.IList>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"database"}, new object[]{database}));
		}
		
		/// <summary>
		/// 判断全账套初始化是否完成。
		/// </summary>
		public void AllAccountInit(string dbname, global::Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			const string MTD__NAME = "AllAccountInit";
			// Sends only dbname and reads the reply as bool.
			Invoke<bool>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"dbname"}, new object[]{dbname}), onSuccess, null);
		}
		
		/// <summary>
		/// 判断全账套初始化是否完成。
		/// </summary>
		/// <exception cref="T:ServiceException">发生服务异常。</exception>
		public bool AllAccountInit(string dbname)
		{
			const string MTD__NAME = "AllAccountInit";
			// Blocking twin; the bool is returned to the caller.
			return Invoke<bool>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"dbname"}, new object[]{dbname}));
		}
		
		/// <summary>
		/// 判断是否已初始化。
		/// </summary>
		public void GetStypeIsInit(string dbname, global::Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			const string MTD__NAME = "GetStypeIsInit";
			// Another dbname-only query whose reply is read as bool.
			Invoke<bool>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"dbname"}, new object[]{dbname}), onSuccess, null);
		}
		
		/// <summary>
		/// 判断是否已初始化。
		/// </summary>
		/// <exception cref="T:ServiceException">发生服务异常。</exception>
		public bool GetStypeIsInit(string dbname)
		{
			const string MTD__NAME = "GetStypeIsInit";
			// Same key and method name as the callback form above.
			return Invoke<bool>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"dbname"}, new object[]{dbname}));
		}
		
		/// <summary>
		/// 存货核算年度参数。
		/// </summary>
		public void GetTe_SetAcPeriod(global::Carpa.Collections.IHashObject par, global::Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			const string MTD__NAME = "GetTe_SetAcPeriod";
			// The whole par object is sent as one value under key par; its own keys are not
			// inspected here.
			Invoke<int>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"par"}, new object[]{par}), onSuccess, null);
		}
		
		/// <summary>
		/// 存货核算年度参数。
		/// </summary>
		/// <exception cref="T:ServiceException">发生服务异常。</exception>
		public int GetTe_SetAcPeriod(global::Carpa.Collections.IHashObject par)
		{
			const string MTD__NAME = "GetTe_SetAcPeriod";
			// Returns the int reply for the same par argument.
			return Invoke<int>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"par"}, new object[]{par}));
		}
		
		/// <summary>
		/// 存货核算期间。
		/// </summary>
		public void GetSFPeriod(string dbname, int year, global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			const string MTD__NAME = "GetSFPeriod";
			// year is an int boxed into the value array beside dbname; no range check happens
			// here.
			Invoke<global::System.Collections.IList>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"dbname","year"}, new object[]{dbname,year}), onSuccess, null);
		}
		
		/// <summary>
		/// 存货核算期间。
		/// </summary>
		/// <exception cref="T:ServiceException">发生服务异常。</exception>
		public global::System.Collections.IList GetSFPeriod(string dbname, int year)
		{
			const string MTD__NAME = "GetSFPeriod";
			// Blocking form returning the IList reply.
			return Invoke<global::System.Collections.IList>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"dbname","year"}, new object[]{dbname,year}));
		}
		
		/// <summary>
		/// 判断是否存在该分公司ID对应的，日期小于要修改的记录的初始库存日期的进货商品单据。
		/// </summary>
		public void ExistsEarlyDateBill(string dbname, global::System.DateTime d, global::Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			const string MTD__NAME = "ExistsEarlyDateBill";
			// The date goes under the single-letter key d as a DateTime, unchanged by this proxy.
			Invoke<bool>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"dbname","d"}, new object[]{dbname,d}), onSuccess, null);
		}
		
		/// <summary>
		/// 判断是否存在该分公司ID对应的，日期小于要修改的记录的初始库存日期的进货商品单据。
		/// </summary>
		/// <exception cref="T:ServiceException">发生服务异常。</exception>
		public bool ExistsEarlyDateBill(string dbname, global::System.DateTime d)
		{
			const string MTD__NAME = "ExistsEarlyDateBill";
			// Same dbname and d pair as the callback overload; the bool reply is returned.
			return Invoke<bool>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"dbname","d"}, new object[]{dbname,d}));
		}
		
		/// <summary>
		/// 判断是否存在该分公司ID对应的，日期大于要修改的记录的初始资金日期的收支款单据。
		/// </summary>
		public void ExistsEarlyDateAssets(string dbname, global::System.DateTime d, global::Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			const string MTD__NAME = "ExistsEarlyDateAssets";
			// Builds the same dbname and d arguments as ExistsEarlyDateBill but names a different
			// remote method.
			Invoke<bool>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"dbname","d"}, new object[]{dbname,d}), onSuccess, null);
		}
		
		/// <summary>
		/// 判断是否存在该分公司ID对应的，日期大于要修改的记录的初始资金日期的收支款单据。
		/// </summary>
		/// <exception cref="T:ServiceException">发生服务异常。</exception>
		public bool ExistsEarlyDateAssets(string dbname, global::System.DateTime d)
		{
			const string MTD__NAME = "ExistsEarlyDateAssets";
			// Blocking form; returns the server's bool.
			return Invoke<bool>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"dbname","d"}, new object[]{dbname,d}));
		}
		
		/// <summary>
		/// 调用老U8初始化。
		/// </summary>
		public void AssetsIni(global::Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			const string MTD__NAME = "AssetsIni";
			// Takes no arguments, so an empty HashObject is sent.
			Invoke<bool>(MTD__NAME, new global::Carpa.Collections.HashObject(), onSuccess, null);
		}
		
		/// <summary>
		/// 调用老U8初始化。
		/// </summary>
		/// <exception cref="T:ServiceException">发生服务异常。</exception>
		public bool AssetsIni()
		{
			const string MTD__NAME = "AssetsIni";
			// Blocking call with the same empty argument set; returns bool.
			return Invoke<bool>(MTD__NAME, new global::Carpa.Collections.HashObject());
		}
		
		/// <summary>
		/// 取得账套资金是否进行过初始化。
		/// </summary>
		public void GetAsset(string dbname, global::Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			const string MTD__NAME = "GetAsset";
			// Sends dbname only; the bool reply goes to onSuccess.
			Invoke<bool>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"dbname"}, new object[]{dbname}), onSuccess, null);
		}
		
		/// <summary>
		/// 取得账套资金是否进行过初始化。
		/// </summary>
		/// <exception cref="T:ServiceException">发生服务异常。</exception>
		public bool GetAsset(string dbname)
		{
			const string MTD__NAME = "GetAsset";
			// Returns the bool reply directly.
			return Invoke<bool>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"dbname"}, new object[]{dbname}));
		}
		
		/// <summary>
		/// 是否存在年度账数据。
		/// </summary>
		public void ExistsYearTotal(string dbname, global::Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			const string MTD__NAME = "ExistsYearTotal";
			// Sends dbname only; the reply is read as bool.
			Invoke<bool>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"dbname"}, new object[]{dbname}), onSuccess, null);
		}
		
		/// <summary>
		/// 是否存在年度账数据。
		/// </summary>
		/// <exception cref="T:ServiceException">发生服务异常。</exception>
		public bool ExistsYearTotal(string dbname)
		{
			const string MTD__NAME = "ExistsYearTotal";
			// Blocking twin of the ExistsYearTotal call above.
			return Invoke<bool>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"dbname"}, new object[]{dbname}));
		}
		
		/// <summary>
		/// 判断是否可重新库存初始化。
		/// </summary>
		public void Judgment(string dbname, string stypeid, global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			const string MTD__NAME = "Judgment";
			// stypeid is sent as a string, not an int, together with dbname; the reply is an
			// IList.
			Invoke<global::System.Collections.IList>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"dbname","stypeid"}, new object[]{dbname,stypeid}), onSuccess, null);
		}
		
		/// <summary>
		/// 判断是否可重新库存初始化。
		/// </summary>
		/// <exception cref="T:ServiceException">发生服务异常。</exception>
		public global::System.Collections.IList Judgment(string dbname, string stypeid)
		{
			const string MTD__NAME = "Judgment";
			// Returns the IList reply for the same dbname and stypeid.
			return Invoke<global::System.Collections.IList>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"dbname","stypeid"}, new object[]{dbname,stypeid}));
		}
	}
}
