namespace CarpaServer.AC.Proxy
{
	using System;

	/// <summary>
	///  VoucherBillServiceProxy 类是VoucherBillServiceS#类的客户端代理类.
	/// </summary>
	public class VoucherBillServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		///  构造函数.
		/// </summary>
		public VoucherBillServiceProxy()
			: base("CarpaServer/CarpaServer.AC.VoucherBillService.ajax")
		{
		}
		/// <summary>
		/// 根据科目id取得外币
		/// </summary>
		/// <param name="id">科目id</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void GetAccountCurrencyById(int id, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			// The first argument is the server method name, and it has to match the server's
			// spelling exactly. Every callback overload in this class passes null as the fourth
			// argument, so nothing beyond onSuccess is supplied for the call.
			this.Invoke("GetAccountCurrencyById", new Carpa.Collections.HashObject(new string[] { "id" }, new object[] { id }), onSuccess, null);
		}

		/// <summary>
		/// 根据科目id取得外币
		/// </summary>
		/// <param name="id">科目id</param>
		public string GetAccountCurrencyById(int id)
		{
			// The blocking overload must send the same method name and the same key as the
			// callback overload above. Keeping each pair identical lets callers switch between
			// them without the server noticing.
			return this.Invoke<string>("GetAccountCurrencyById", new Carpa.Collections.HashObject(new string[] { "id" }, new object[] { id }));
		}

		/// <summary>
		/// True when every business document of the month (fullyear 0) or of the year (fullyear 1) has its voucher.
		/// </summary>
		public bool CheckMonthVchToVou(Carpa.Collections.IHashObject data)
		{
			return this.Invoke<bool>("CheckMonthVchToVou", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }));
		}

		/// <summary>
		/// 获取税
		/// </summary>
		/// <param name="cid">科目id</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void GetAccountRateAndSysrow(string cid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke("GetAccountRateAndSysrow", new Carpa.Collections.HashObject(new string[] { "cid" }, new object[] { cid }), onSuccess, null);
		}

		/// <summary>
		/// 取本币名称
		/// </summary>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void GetStandardMoneyName(Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			// An empty HashObject is sent because the server method takes no parameters.
			this.Invoke("GetStandardMoneyName", new Carpa.Collections.HashObject(), onSuccess, null);
		}

		/// <summary>
		/// 预加载
		/// </summary>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void getLoadedData(Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			// The plain, non-generic handler type means no typed result is handed to onSuccess for
			// this call. An empty HashObject sends the call with no parameters.
			this.Invoke("getLoadedData", new Carpa.Collections.HashObject(), onSuccess, null);
		}

		/// <summary>
		/// 取得余额方向
		/// </summary>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void GetBalanceType(Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			this.Invoke("GetBalanceType", new Carpa.Collections.HashObject(), onSuccess, null);
		}

		/// <summary>
		/// 获取凭证号
		/// </summary>
		/// <param name="year">年份</param>
		/// <param name="month">月份</param>
		/// <param name="vgid">凭证字id</param>
		/// <param name="stypeid">科目类型</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void GetFlowNo(int year, int month, int vgid, string stypeid, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			// Four keys are paired by position with four values. The keys "year", "month", "vgid"
			// and "stypeid" are the names the server reads, so renaming a C# parameter is fine,
			// but changing one of these strings changes what reaches the server.
			this.Invoke("GetFlowNo", new Carpa.Collections.HashObject(new string[] { "year", "month", "vgid", "stypeid" }, new object[] { year, month, vgid, stypeid }), onSuccess, null);
		}

		/// <summary>
		/// 只改变编号, 根据凭证字取凭证号, 取凭证字是否修改
		/// </summary>
		/// <param name="today">日期</param>
		/// <param name="vgid">凭证字id</param>
		/// <param name="stypeid">科目类型</param>
		/// <param name="isvgidnochange">isvgidnochange</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void ChangeVgId(DateTime today, int vgid, string stypeid, bool isvgidnochange, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			// The key array and the value array are paired by position, so "today" goes with today
			// and "isvgidnochange" goes with isvgidnochange. If a name is added, removed or
			// reordered in one array, the same change must be made in the other. Otherwise the
			// server receives values under the wrong parameter names, and nothing here checks for
			// that.
			this.Invoke("ChangeVgId", new Carpa.Collections.HashObject(new string[] { "today", "vgid", "stypeid", "isvgidnochange" }, new object[] { today, vgid, stypeid, isvgidnochange }), onSuccess, null);
		}

		/// <summary>
		/// 更改日期, 更改凭证字
		/// </summary>
		/// <param name="today">日期</param>
		/// <param name="vgid">凭证字id</param>
		/// <param name="stypeid">科目类型</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void ChangeBillData(DateTime today, int vgid, string stypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke("ChangeBillData", new Carpa.Collections.HashObject(new string[] { "today", "vgid", "stypeid" }, new object[] { today, vgid, stypeid }), onSuccess, null);
		}

		/// <summary>
		/// 刷新当前凭证
		/// </summary>
		/// <param name="bill">凭证对象</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void Refresh(Carpa.Collections.IHashObject bill, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			// The whole bill object is sent under the single key "bill". Any fields the server
			// reads must therefore already be inside it.
			this.Invoke("Refresh", new Carpa.Collections.HashObject(new string[] { "bill" }, new object[] { bill }), onSuccess, null);
		}

		/// <summary>
		/// 增行增列取得数据
		/// </summary>
		/// <param name="data">科目id</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void GetAccountIdentity(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke("GetAccountIdentity", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
		}

		/// <summary>
		/// 增行增列取得数据
		/// </summary>
		/// <param name="data">科目id</param>
		public Carpa.Collections.IHashObject GetAccountIdentity(Carpa.Collections.IHashObject data)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("GetAccountIdentity", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }));
		}

		/// <summary>
		/// 输入费用项或往来单位进行过滤
		/// </summary>
		/// <param name="filterStr">filterStr</param>
		/// <param name="ntype">1表示往来单位，2表示费用项</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void SearchExpOrCom(string filterStr, string ntype, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			// ntype is a string, so the values must be sent as text and not as ints.
			this.Invoke("SearchExpOrCom", new Carpa.Collections.HashObject(new string[] { "filterStr", "ntype" }, new object[] { filterStr, ntype }), onSuccess, null);
		}

		/// <summary>
		/// 输入费用项或往来单位进行过滤
		/// </summary>
		/// <param name="filterStr">filterStr</param>
		/// <param name="ntype">1表示往来单位，2表示费用项</param>
		public System.Collections.IList SearchExpOrCom(string filterStr, string ntype)
		{
			return this.Invoke<System.Collections.IList>("SearchExpOrCom", new Carpa.Collections.HashObject(new string[] { "filterStr", "ntype" }, new object[] { filterStr, ntype }));
		}

		/// <summary>
		/// 查询凭证基础信息(单位名称，供应商名称，账户名称)
		/// </summary>
		/// <param name="param">查询条件</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void QueryBaseInfo(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke("QueryBaseInfo", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess, null);
		}

		/// <summary>
		/// 查询凭证基础信息(单位名称，供应商名称，账户名称)
		/// </summary>
		/// <param name="param">查询条件</param>
		public Carpa.Collections.IHashObject QueryBaseInfo(Carpa.Collections.IHashObject param)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("QueryBaseInfo", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
		}

		/// <summary>
		/// 根据条件查询凭证
		/// </summary>
		/// <param name="param">查询条件</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void QueryVouchersByConditions(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke("QueryVouchersByConditions", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess, null);
		}

		/// <summary>
		/// 根据简单查询条件查询凭证
		/// </summary>
		/// <param name="param">查询条件</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void QueryVouchersBySimpleConditions(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke("QueryVouchersBySimpleConditions", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess, null);
		}

		/// <summary>
		/// 根据简单查询条件查询凭证
		/// </summary>
		/// <param name="param">查询条件</param>
		public System.Collections.IList QueryVouchersBySimpleConditions(Carpa.Collections.IHashObject param)
		{
			return this.Invoke<System.Collections.IList>("QueryVouchersBySimpleConditions", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
		}

		/// <summary>
		/// 凭证列表--审核
		/// </summary>
		/// <param name="nbillids">凭证ids</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void VoucherBatchPass(string nbillids, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			// nbillids is one string carrying several ids, not a list. Its separator format is
			// whatever the server parses, so callers must build it the same way every batch call
			// here expects.
			this.Invoke("VoucherBatchPass", new Carpa.Collections.HashObject(new string[] { "nbillids" }, new object[] { nbillids }), onSuccess, null);
		}

		/// <summary>
		/// 凭证列表--审核转换的凭证
		/// </summary>
		/// <param name="nbillids">凭证ids</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void VoucherConvertBatchPass(string nbillids, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke("VoucherConvertBatchPass", new Carpa.Collections.HashObject(new string[] { "nbillids" }, new object[] { nbillids }), onSuccess, null);
		}

		/// <summary>
		/// 判断是否有未审核的红冲凭证
		/// </summary>
		/// <param name="billnumberid">billnumberid</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void canVoucherRedPass(string billnumberid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke("canVoucherRedPass", new Carpa.Collections.HashObject(new string[] { "billnumberid" }, new object[] { billnumberid }), onSuccess, null);
		}

		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="billIds">凭证ids</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void doDeleted(string billIds, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			// billIds is a single string holding the ids. The same format is used by every do*
			// action below.
			this.Invoke("doDeleted", new Carpa.Collections.HashObject(new string[] { "billIds" }, new object[] { billIds }), onSuccess, null);
		}

		/// <summary>
		/// 审核
		/// </summary>
		/// <param name="billIds">凭证ids</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void doAudited(string billIds, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke("doAudited", new Carpa.Collections.HashObject(new string[] { "billIds" }, new object[] { billIds }), onSuccess, null);
		}

		/// <summary>
		/// 反审核
		/// </summary>
		/// <param name="billIds">凭证ids</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void doReAudited(string billIds, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke("doReAudited", new Carpa.Collections.HashObject(new string[] { "billIds" }, new object[] { billIds }), onSuccess, null);
		}

		/// <summary>
		/// 复核
		/// </summary>
		/// <param name="billIds">凭证ids</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void doChecked(string billIds, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke("doChecked", new Carpa.Collections.HashObject(new string[] { "billIds" }, new object[] { billIds }), onSuccess, null);
		}

		/// <summary>
		/// 反复核
		/// </summary>
		/// <param name="billIds">凭证ids</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void doReChecked(string billIds, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke("doReChecked", new Carpa.Collections.HashObject(new string[] { "billIds" }, new object[] { billIds }), onSuccess, null);
		}

		/// <summary>
		/// 登账
		/// </summary>
		/// <param name="billIds">凭证ids</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void doCanceled(string billIds, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke("doCanceled", new Carpa.Collections.HashObject(new string[] { "billIds" }, new object[] { billIds }), onSuccess, null);
		}

		/// <summary>
		/// 记账
		/// </summary>
		/// <param name="billIds">凭证ids</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void doReCanceled(string billIds, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke("doReCanceled", new Carpa.Collections.HashObject(new string[] { "billIds" }, new object[] { billIds }), onSuccess, null);
		}

		/// <summary>
		/// 标错
		/// </summary>
		/// <param name="billIds">凭证的ids</param>
		/// <param name="markError">标错的内容</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void doMarkError(string billIds, string markError, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			// Two keys are sent here: the ids and the mark text. Their order must match the value
			// array.
			this.Invoke("doMarkError", new Carpa.Collections.HashObject(new string[] { "billIds", "markError" }, new object[] { billIds, markError }), onSuccess, null);
		}

		/// <summary>
		/// 判断是否能生成戳记的凭证的ids
		/// </summary>
		/// <param name="nbillids">凭证ids</param>
		/// <param name="iscommission">是/否商业折扣</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void GetGoodsBillID(string nbillids, int iscommission, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			// iscommission is sent as an int, not a bool, so the server receives a number.
			this.Invoke("GetGoodsBillID", new Carpa.Collections.HashObject(new string[] { "nbillids", "iscommission" }, new object[] { nbillids, iscommission }), onSuccess, null);
		}

		/// <summary>
		/// 凭证保存
		/// </summary>
		/// <param name="bill">传进来的凭证对象</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void Save(Carpa.Collections.IHashObject bill, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke("Save", new Carpa.Collections.HashObject(new string[] { "bill" }, new object[] { bill }), onSuccess, null);
		}

		/// <summary>
		/// 凭证保存并刷新
		/// </summary>
		/// <param name="bill">传进来的凭证对象</param>
		/// <param name="refreshbill">刷新的凭证对象</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void SaveRefresh(Carpa.Collections.IHashObject bill, Carpa.Collections.IHashObject refreshbill, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			// Both objects are sent in one call. The key order "bill" then "refreshbill" must stay
			// matched with the value order.
			this.Invoke("SaveRefresh", new Carpa.Collections.HashObject(new string[] { "bill", "refreshbill" }, new object[] { bill, refreshbill }), onSuccess, null);
		}

		/// <summary>
		/// 根据日期取期间
		/// </summary>
		/// <param name="date">日期</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void GetPeriodByDate(string date, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			// The date is sent as a string here, while ChangeVgId and ChangeBillData send a
			// DateTime. Callers need to format it the way the server parses it.
			this.Invoke("GetPeriodByDate", new Carpa.Collections.HashObject(new string[] { "date" }, new object[] { date }), onSuccess, null);
		}

		/// <summary>
		/// 根据日期取期间
		/// </summary>
		/// <param name="date">日期</param>
		public string GetPeriodByDate(string date)
		{
			return this.Invoke<string>("GetPeriodByDate", new Carpa.Collections.HashObject(new string[] { "date" }, new object[] { date }));
		}

		/// <summary>
		/// 根据编号取凭证对象
		/// </summary>
		/// <param name="billNumber">凭证号</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void GetVoucherCommonly(string billNumber, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke("GetVoucherCommonly", new Carpa.Collections.HashObject(new string[] { "billNumber" }, new object[] { billNumber }), onSuccess, null);
		}

		/// <summary>
		/// 根据编号取凭证对象
		/// </summary>
		/// <param name="billNumber">凭证号</param>
		public Carpa.Collections.IHashObject GetVoucherCommonly(string billNumber)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("GetVoucherCommonly", new Carpa.Collections.HashObject(new string[] { "billNumber" }, new object[] { billNumber }));
		}

		/// <summary>
		/// 增加辅助项目限制提示
		/// </summary>
		/// <param name="billnumberid">凭证ids</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void CheckAssistItemLimit(string billnumberid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Invoke("CheckAssistItemLimit", new Carpa.Collections.HashObject(new string[] { "billnumberid" }, new object[] { billnumberid }), onSuccess, null);
		}

		/// <summary>
		/// 增加辅助项目限制提示
		/// </summary>
		/// <param name="billnumberid">凭证ids</param>
		public bool CheckAssistItemLimit(string billnumberid)
		{
			// This call blocks until the server answers. Use the callback overload where the
			// caller must not wait.
			return this.Invoke<bool>("CheckAssistItemLimit", new Carpa.Collections.HashObject(new string[] { "billnumberid" }, new object[] { billnumberid }));
		}

		/// <summary>
		/// 判断科目类型是否停用
		/// </summary>
		/// <param name="stypeid">科目类型</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void CheckStypeIsStop(string stypeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Invoke("CheckStypeIsStop", new Carpa.Collections.HashObject(new string[] { "stypeid" }, new object[] { stypeid }), onSuccess, null);
		}

		/// <summary>
		/// 判断科目类型是否停用
		/// </summary>
		/// <param name="stypeid">科目类型</param>
		public bool CheckStypeIsStop(string stypeid)
		{
			return this.Invoke<bool>("CheckStypeIsStop", new Carpa.Collections.HashObject(new string[] { "stypeid" }, new object[] { stypeid }));
		}

		/// <summary>
		/// 查看临时凭证是否有通知单辅助项
		/// </summary>
		/// <param name="invokerBillnumberId">invokerBillnumberId</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void CheckAssistItemInvokerTempLimit(string invokerBillnumberId, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Invoke("CheckAssistItemInvokerTempLimit", new Carpa.Collections.HashObject(new string[] { "invokerBillnumberId" }, new object[] { invokerBillnumberId }), onSuccess, null);
		}

		/// <summary>
		/// 查看临时凭证是否有通知单辅助项
		/// </summary>
		/// <param name="invokerBillnumberId">invokerBillnumberId</param>
		public bool CheckAssistItemInvokerTempLimit(string invokerBillnumberId)
		{
			return this.Invoke<bool>("CheckAssistItemInvokerTempLimit", new Carpa.Collections.HashObject(new string[] { "invokerBillnumberId" }, new object[] { invokerBillnumberId }));
		}

		/// <summary>
		/// 判断某类型的上一张或下一张是否存在
		/// </summary>
		/// <param name="param">参数类</param>
		/// <param name="isPrev">是否上一张</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void IsLastOrFirstVoucher(Carpa.Collections.IHashObject param, bool isPrev, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// isPrev is sent alongside param as a separate key. It is not merged into param.
			this.Invoke("IsLastOrFirstVoucher", new Carpa.Collections.HashObject(new string[] { "param", "isPrev" }, new object[] { param, isPrev }), onSuccess, null);
		}

		/// <summary>
		/// 判断某类型的上一张或下一张是否存在
		/// </summary>
		/// <param name="param">参数类</param>
		/// <param name="isPrev">是否上一张</param>
		public bool IsLastOrFirstVoucher(Carpa.Collections.IHashObject param, bool isPrev)
		{
			return this.Invoke<bool>("IsLastOrFirstVoucher", new Carpa.Collections.HashObject(new string[] { "param", "isPrev" }, new object[] { param, isPrev }));
		}

		/// <summary>
		/// 科目日报的凭证调整调用
		/// </summary>
		/// <param name="row">科目日报行</param>
		/// <param name="onSuccess">成功的回叫方法.</param>
		public void adjustaccounts(Carpa.Collections.IHashObject row, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// The row is sent as given under the key "row", and the result comes back as a bool.
			this.Invoke("adjustaccounts", new Carpa.Collections.HashObject(new string[] { "row" }, new object[] { row }), onSuccess, null);
		}

		/// <summary>
		/// 科目日报的凭证调整调用
		/// </summary>
		/// <param name="row">科目日报行</param>
		public bool adjustaccounts(Carpa.Collections.IHashObject row)
		{
			return this.Invoke<bool>("adjustaccounts", new Carpa.Collections.HashObject(new string[] { "row" }, new object[] { row }));
		}

		/// <summary>
		/// Whether the voucher of this vchcode exists.
		/// </summary>
		public void IsHasBill(int vchcode, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Invoke("IsHasBill", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }), onSuccess, null);
		}

		public bool IsHasBill(int vchcode)
		{
			return this.Invoke<bool>("IsHasBill", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
		}

		/// <summary>
		/// Whether the business bill was produced from fixed assets.
		/// </summary>
		public bool IsFixed(int vchtype, int vchcode)
		{
			return this.Invoke<bool>("IsFixed", new Carpa.Collections.HashObject(new string[] { "vchtype", "vchcode" }, new object[] { vchtype, vchcode }));
		}

		/// <summary>
		/// The vouchers made from the business bill (rows with their vchcode).
		/// </summary>
		public void IsHasVoucher(int vchtype, int vchcode, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			this.Invoke("IsHasVoucher", new Carpa.Collections.HashObject(new string[] { "vchtype", "vchcode" }, new object[] { vchtype, vchcode }), onSuccess, null);
		}


		/// <summary>
		/// Audits or posts a voucher ("operatetype"); "result" below 0 fails with "@retmsg".
		/// </summary>
		public Carpa.Collections.IHashObject OperateDocument(Carpa.Collections.IHashObject reqobj)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("OperateDocument", new Carpa.Collections.HashObject(new string[] { "reqobj" }, new object[] { reqobj }));
		}

		/// <summary>
		/// The rows of a voucher data query: kind names it ("FTYPE_INFO_ONE", the account typeid's
		/// record; "VOUCHERTYPE_INFO", the voucher types of the group typeid), with an extra filter
		/// and order clause.
		/// </summary>
		public Carpa.Collections.IHashObjectList GetVoucherTypeData(string kind, string typeid, string filter, string order)
		{
			return this.Invoke<Carpa.Collections.IHashObjectList>("GetVoucherTypeData", new Carpa.Collections.HashObject(new string[] { "kind", "typeid", "filter", "order" }, new object[] { kind, typeid, filter, order }));
		}

		public bool GridExistsCashFtypeid(int vchCode)
		{
			return base.Invoke<bool>("GridExistsCashFtypeid", new Carpa.Collections.HashObject(new string[] { "vchCode" }, new object[] { vchCode }));
		}

		public bool IsExistCashrunFNdx(int vchcode)
		{
			return base.Invoke<bool>("IsExistCashrunFNdx", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
		}

		// The voucher form's calls (AC/HHVoucher, VoucherAssistAction), written from their call sites.

		/// <summary>
		/// The next flow number of a voucher type ("vouchertype") on a date ("date") for the voucher
		/// "vchcode".
		/// </summary>
		public string GetVoucherFlowNo(Carpa.Collections.IHashObject param)
		{
			return this.Invoke<string>("GetVoucherFlowNo", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
		}

		/// <summary>
		/// True when the flow number ("flowno") of the voucher type and date is already used by a
		/// voucher other than "vchcode".
		/// </summary>
		public bool CheckVoucherFlowNo(Carpa.Collections.IHashObject param)
		{
			return this.Invoke<bool>("CheckVoucherFlowNo", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
		}

		/// <summary>
		/// The voucher: its head and its "details".
		/// </summary>
		public Carpa.Collections.IHashObject GetBill(int vchcode)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("GetBill", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
		}

		/// <summary>
		/// Saves the voucher's head and details; the answer holds "ndxresult", "dtlresult" and
		/// "@retvchcode".
		/// </summary>
		public Carpa.Collections.IHashObject SaveDraftData(Carpa.Collections.IHashObject bill)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("SaveDraftData", new Carpa.Collections.HashObject(new string[] { "bill" }, new object[] { bill }));
		}

		/// <summary>
		/// Deletes a voucher whose save did not complete.
		/// </summary>
		public void DeleteSaveBill(int vchcode)
		{
			this.Invoke("DeleteSaveBill", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
		}

		/// <summary>
		/// The source documents ("fromvchcode", "fromvchtype") of the voucher with this unique id.
		/// </summary>
		public System.Collections.IList IsHasSourceBill(string uniqueid)
		{
			return this.Invoke<System.Collections.IList>("IsHasSourceBill", new Carpa.Collections.HashObject(new string[] { "uniqueid" }, new object[] { uniqueid }));
		}

		/// <summary>
		/// The voucher before ("mode" 1) or after ("mode" 0) "vchcode" for the operator, 0 when there
		/// is none.
		/// </summary>
		public int GetLastNextVch(Carpa.Collections.IHashObject param)
		{
			return this.Invoke<int>("GetLastNextVch", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
		}

		/// <summary>
		/// The accounting year and period of the date "data": the server's "year" and "period" are
		/// written into the hash handed in, where the caller reads them.
		/// </summary>
		public void GetYearPeriod(Carpa.Collections.IHashObject data)
		{
			Carpa.Collections.IHashObject result = this.Invoke<Carpa.Collections.IHashObject>("GetYearPeriod", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }));
			if (result == null) return;
			data["year"] = result["year"];
			data["period"] = result["period"];
		}

		/// <summary>
		/// 操作日志: the log of a save (sqllog) with the bill as sent, and the page asked for after it
		/// (save-and-new), for the server to record.
		/// </summary>
		public void OperatingLog(string sqllog, Carpa.Collections.IHashObject bill, Carpa.Collections.IHashObject refreshbill, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			this.Invoke("OperatingLog", new Carpa.Collections.HashObject(new string[] { "sqllog", "bill", "refreshbill" }, new object[] { sqllog, bill, refreshbill }), onSuccess, null);
		}

		/// <summary>
		/// The rows that the query gives.
		/// </summary>
		public System.Collections.IList ExecuteSQL(string sql)
		{
			return this.Invoke<System.Collections.IList>("ExecuteSQL", new Carpa.Collections.HashObject(new string[] { "sql" }, new object[] { sql }));
		}
	}
}
