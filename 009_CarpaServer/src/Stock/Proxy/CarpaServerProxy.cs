/*
 * Client-side proxy classes, each tied by its constructor to one server service address, that
 * expose that service's remote operations as C# calls. Every address is built the same way: the
 * prefix CarpaServer/, then the proxy's namespace without its trailing .Proxy, then the class name
 * without Proxy, then .ajax. A call passes the operation name as a string, together with a
 * HashObject built from a name array and a value array paired by position, to the inherited
 * Invoke. Overloads that take a WebServiceSucceedEventHandler return nothing and hand the handler
 * to Invoke. Overloads without a handler return whatever Invoke returns, and the generic type
 * given to Invoke matches the handler's type or the return type. Classes with only a constructor
 * add no calls of their own to what PageServiceProxy or GoodsBillServiceProxy provides.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Net;
using Carpa.Collections;
#region CarpaServerProxy

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// 商品条码规则代理
    /// </summary>
    public class BarCodeServiceProxy : PageServiceProxy
    {
		/// <summary>
		/// 实例化
		/// </summary>
        public BarCodeServiceProxy() : base("CarpaServer/CarpaServer.Stock.BarCodeService.ajax") { }

		/// <summary>
		///  启用停用成功后更改按钮的状态
		/// </summary>
		/// <param name="data">data</param>
		/// <param name="a">a</param>
		public void setRuleStatus(Carpa.Collections.IHashObject data
                                , int a
                                , WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// The keys "data" and "a" pair with the values by index, so the two arrays must be
			// reordered or extended together. Otherwise data would be sent under the name a.
			// Invoke<bool> is typed to match the WebServiceSucceedEventHandler<bool> it is given.
			Invoke<bool>("setRuleStatus"
                       , new Carpa.Collections.HashObject(
                         new string[] { "data","a" }
                       , new object[] { data,a })  , onSuccess);
		}

		/// <summary>
		/// 设置默认规则
		/// </summary>
		/// <param name="data">data</param>
		public void setDefaultRule(Carpa.Collections.IHashObject data
                                                             , WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// Same packing as setRuleStatus but with a single key. The first argument names the
			// remote operation, so renaming this C# method does not change what is called.
			Invoke<bool>("setDefaultRule"
                     , new Carpa.Collections.HashObject(
                         new string[] { "data" }
                       , new object[] { data })  , onSuccess);
		}
    }
}
namespace CarpaServer.Stat.Proxy
{
    /// <summary>
    /// Adds no calls. It only fixes the service address, so any operations come from
    /// PageServiceProxy.
    /// </summary>
    public class QueryRuKuDanServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Worked address: namespace CarpaServer.Stat.Proxy without .Proxy gives CarpaServer.Stat,
        /// and the class name without Proxy gives QueryRuKuDanService. Joined under CarpaServer/
        /// with .ajax, they give the string passed here.
        /// </summary>
        public QueryRuKuDanServiceProxy() : base("CarpaServer/CarpaServer.Stat.QueryRuKuDanService.ajax") { }
    }
}
namespace CarpaServer.Service.Proxy
{
    public class ArApBaseDetailServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Same rule: CarpaServer.Service plus ArApBaseDetailService, under CarpaServer/ and ending
        /// in .ajax.
        /// </summary>
        public ArApBaseDetailServiceProxy() : base("CarpaServer/CarpaServer.Service.ArApBaseDetailService.ajax") { }
    }
}
namespace CarpaServer.Serial.Proxy
{
    /// <summary>
    /// Derives from GoodsBillServiceProxy rather than PageServiceProxy, so it inherits that proxy's
    /// calls and adds the two getstate overloads. That base class takes the address string in its
    /// constructor.
    /// </summary>
    public class SerialEdiBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy
    {
        public SerialEdiBillServiceProxy()
            : base("CarpaServer/CarpaServer.Serial.SerialEdiBillService.ajax")
        { }

        /// <summary>
        /// 获取进销存版本,系统版本，如果是ERP,则getstate返回字符串‘ERP’
        /// </summary>
        /// <param name="str">str</param>
        public void getstate(int str , WebServiceSucceedEventHandler<string> onSuccess )
        {
            // Callback form: it returns nothing and passes onSuccess on. The int argument travels
            // under the key "str", and the result is typed as string.
            Invoke<string>("getstate"
                           , new Carpa.Collections.HashObject(
                             new string[] { "str" }
                           , new object[] { str }), onSuccess);
        }

        /// <summary>
        /// 获取进销存版本,系统版本，如果是ERP,则getstate返回字符串‘ERP’
        /// </summary>
        /// <param name="str">str</param>
        public string getstate( int str)
        {
            // Returning form of the same call, using the same operation name and key but no
            // handler. The string Invoke returns goes straight back to the caller, so both
            // overloads must keep the name and key identical.
            return Invoke<string>("getstate"
                           , new Carpa.Collections.HashObject(
                             new string[] { "str" }
                           , new object[] { str }));
        }
    }
}
namespace CarpaServer.QP.Vch.Proxy
{
    /// <summary>
    /// 报修及处理的代理
    /// </summary>
    public class QP_RepairTalkBack_HeadBaseDetailServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public QP_RepairTalkBack_HeadBaseDetailServiceProxy() : base("CarpaServer/CarpaServer.QP.Vch.QP_RepairTalkBack_HeadBaseDetailService.ajax") { }
    }
}
namespace CarpaServer.QP.Vch.Proxy
{
    /// <summary>
    /// 单据上传附件的代理
    /// </summary>
    public class QP_BillUpFileServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public QP_BillUpFileServiceProxy() : base("CarpaServer/CarpaServer.QP.Vch.QP_BillUpFileService.ajax") { }

		/// <summary>
		/// 删除数据
		/// </summary>
		/// <param name="row">行数据</param>
		public void DeleteRowData(Carpa.Collections.IHashObject row , WebServiceSucceedEventHandler<int> onSuccess)
		{
			// The whole row object is sent as one value under "row", not field by field. The int
			// result type matches the handler's type.
			Invoke<int>("DeleteRowData", new Carpa.Collections.HashObject(
													new string[] { "row" }
												  , new object[] { row }), onSuccess);
		}

		/// <summary>
		/// 获取单据附件列表
		/// </summary>
		/// <param name="_params">参数列表</param>
		public void GetBillAttachFiles(Carpa.Collections.IHashObject _params , WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			// _params is nested whole under the key "_params", and the result is typed as
			// IHashObject to match the handler.
			Invoke<Carpa.Collections.IHashObject>("GetBillAttachFiles", new Carpa.Collections.HashObject(
													new string[] { "_params" }
												  , new object[] { _params }), onSuccess);
		}

		/// <summary>
		/// 保存附件的上传信息
		/// </summary>
		/// <param name="fileInfo">文件信息</param>
		public void UpLoadSaveData(Carpa.Collections.IHashObject fileInfo , WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			// fileInfo is sent as one value under "fileInfo". The call uses the same IHashObject
			// result typing as GetBillAttachFiles.
			Invoke<Carpa.Collections.IHashObject>("UpLoadSaveData", new Carpa.Collections.HashObject(
													new string[] { "fileInfo" }
												  , new object[] { fileInfo }), onSuccess);
		}
    }
}
namespace CarpaServer.QP.Stat.Proxy
{
	/// <summary>
	/// 配件捡货单查询
	/// </summary>
    public class PTypePickingBillConditionServiceProxy : PageServiceProxy
    {
		/// <summary>
		/// Address: CarpaServer.QP.Stat plus PTypePickingBillConditionService, under CarpaServer/
		/// with .ajax.
		/// </summary>
		public PTypePickingBillConditionServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.PTypePickingBillConditionService.ajax") { }
    }
}
namespace CarpaServer.QP.Base.Proxy
{
    public class RepairOperationResultServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Address built from CarpaServer.QP.Base and RepairOperationResultService.
        /// </summary>
        public RepairOperationResultServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.RepairOperationResultService.ajax") { }
    }
}
namespace CarpaServer.PriceProtect.Proxy
{
    /// <summary>
    /// 价格法约定差价的设置/删除服务
    /// </summary>
    public class PriceProtectSetDelServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Address built from CarpaServer.PriceProtect and PriceProtectSetDelService. The class
        /// adds a single call, DelPriceProtect.
        /// </summary>
        public PriceProtectSetDelServiceProxy() : base("CarpaServer/CarpaServer.PriceProtect.PriceProtectSetDelService.ajax") { }

		/// <summary>
		/// 删除价格保护数据
		/// </summary>
		/// <param name="obj">变化的参数，与删除时，先标记出来的删除参数不同可能会多余</param>
		public void DelPriceProtect(Carpa.Collections.IHashObject obj , WebServiceSucceedEventHandler<int> onSuccess)
		{
			// obj is sent whole under the key "obj", and the call's result is typed as int to
			// match onSuccess.
			Invoke<int>("DelPriceProtect", new Carpa.Collections.HashObject(
													new string[] { "obj" }
												  , new object[] { obj }), onSuccess);
		}
    }
}
namespace CarpaServer.Help.Proxy
{
    public class MediaMainServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Only fixes the address, built from CarpaServer.Help and MediaMainService.
        /// </summary>
        public MediaMainServiceProxy() : base("CarpaServer/CarpaServer.Help.MediaMainService.ajax") { }
    }
}
namespace CarpaServer.Common.Proxy
{
    public class MultiItemSelectorServiceProxy : PageServiceProxy
    {
		/// <summary>
		/// Only fixes the address, built from CarpaServer.Common and MultiItemSelectorService.
		/// </summary>
		public MultiItemSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.MultiItemSelectorService.ajax") { }
    }
}
namespace CarpaServer.Service.Proxy
{
    public class CheckBillInputServiceProxy : PageServiceProxy
    {
        public CheckBillInputServiceProxy() : base("CarpaServer/CarpaServer.Service.CheckBillInputService.ajax") { }

		/// <summary>
		/// 判断是否有单据
		/// </summary>
		/// <param name="filter">格式化后的数据</param>
		public void IfHaveBill(Carpa.Collections.IHashObject filter , WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// The result is typed as the non-generic IList, so its elements arrive as object and a
			// caller must cast them.
			Invoke<IList>("IfHaveBill", new Carpa.Collections.HashObject(
													new string[] { "filter" }
												  , new object[] { filter }), onSuccess);
		}
	}
}
namespace CarpaServer.QP.Pose.Proxy
{
    public class PosFlowReceiptMainServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Address built from CarpaServer.QP.Pose and PosFlowReceiptMainService.
        /// </summary>
        public PosFlowReceiptMainServiceProxy() : base("CarpaServer/CarpaServer.QP.Pose.PosFlowReceiptMainService.ajax") { }
        
        /// <summary>
        /// 确认已达账
        /// </summary>
        /// <param name="billnumeridlist">单据id</param>
        public void ManualBalanceBill(string billnumeridlist , WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess )
        {
            // The ids travel as one string value under "billnumeridlist". No splitting, formatting
            // or checking happens here, so the caller decides the string's contents.
            Invoke<Carpa.Collections.IHashObject>("ManualBalanceBill"
                          , new Carpa.Collections.HashObject(
                            new string[] { "billnumeridlist" }
                          , new object[] { billnumeridlist }), onSuccess);
        }
    }
}
namespace CarpaServer.Vch.Proxy
{
    public class ExpressModelSelectServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Address built from CarpaServer.Vch and ExpressModelSelectService.
        /// </summary>
        public ExpressModelSelectServiceProxy() : base("CarpaServer/CarpaServer.Vch.ExpressModelSelectService.ajax") { }

		/// <summary>
		/// 获取收件人的详细信息
		/// </summary>
		/// <param name="btypeList">btype列表</param>
		public void GetExpressInfo(IList btypeList , WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// Both the argument and the result are non-generic lists. btypeList is sent as one
			// value under "btypeList" and is not expanded into separate keys.
			Invoke<IList>("GetExpressInfo", new Carpa.Collections.HashObject(
													new string[] { "btypeList" }
												  , new object[] { btypeList }), onSuccess);
		}
    }
    public class CouponOutStockBillServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Only fixes the address, built from CarpaServer.Vch and CouponOutStockBillService.
        /// </summary>
        public CouponOutStockBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.CouponOutStockBillService.ajax") { }
    }
    public class BuyOrderLoadSaleOrderServiceProxy : PageServiceProxy
    {
        public BuyOrderLoadSaleOrderServiceProxy() : base("CarpaServer/CarpaServer.Vch.BuyOrderLoadSaleOrderService.ajax") { }

		/// <summary>
		/// 根据用户名模糊匹配查询
		/// </summary>
		/// <param name="usercodeOrfullname">usercodeOrfullname</param>
		public void Search(string dbname , string usercodeOrfullname , string billtype , WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			// Three keys pair with three values by position: dbname, usercodeOrfullname, billtype.
			// A new parameter must be added at the same index in both arrays, or values land under
			// the wrong names.
			Invoke<Carpa.Collections.IHashObject>("Search", new Carpa.Collections.HashObject(
													new string[] { "dbname", "usercodeOrfullname","billtype" }
												  , new object[] { dbname, usercodeOrfullname,billtype }), onSuccess);
		}
    }
}
namespace CarpaServer.Tray.Proxy
{
    /// <summary>
    /// 物流信息配置单据的服务器代理
    /// </summary>
    public class DDInfoConfigServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Address built from CarpaServer.Tray and DDInfoConfigService.
        /// </summary>
        public DDInfoConfigServiceProxy() : base("CarpaServer/CarpaServer.Tray.DDInfoConfigService.ajax") { }

		/// <summary>
		/// 保存数据
		/// </summary>
		/// <param name="data">格式为{objname:{}
		/// ,{}},表名=底层定义的表名，带主键值的标准列值</param>
		public void doSave(Carpa.Collections.IHashObject data , WebServiceSucceedEventHandler onSuccess)
		{
			// Uses the non-generic Invoke and handler. Unlike the generic calls in this code, it
			// names no result type.
			Invoke("doSave", new Carpa.Collections.HashObject(
													new string[] { "data" }
												  , new object[] { data }), onSuccess);
		}
	}
}
namespace CarpaServer.Tray.Proxy
{
    /// <summary>
    /// 账号管理代理
    /// </summary>
    public class accountYunManageServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Address built from CarpaServer.Tray and accountYunManageService, keeping the lower-case
        /// class name as it stands.
        /// </summary>
        public accountYunManageServiceProxy() : base("CarpaServer/CarpaServer.Tray.accountYunManageService.ajax") { }

		public void getAccountList(WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// An empty HashObject is passed, so the call sends only the operation name and no
			// named arguments. The result is typed as IList.
			Invoke<IList>("getAccountList", new Carpa.Collections.HashObject(), onSuccess);
		}

		public void refreshAccountList(WebServiceSucceedEventHandler onSuccess)
		{
			// Also sends no arguments and, like doSave, uses the non-generic Invoke, so no result
			// type is named.
			Invoke("refreshAccountList", new Carpa.Collections.HashObject(), onSuccess);
		}
	}
}
namespace CarpaServer.Teller.Proxy
{
    /// <summary>
    /// 银行日记账日报表
    /// </summary>
    public class TEMoneyDailyReportServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Address built from CarpaServer.Teller and TEMoneyDailyReportService.
        /// </summary>
        public TEMoneyDailyReportServiceProxy() : base("CarpaServer/CarpaServer.Teller.TEMoneyDailyReportService.ajax") { }
    }
}
namespace CarpaServer.Teller.Proxy
{
    /// <summary>
    /// 银行日记账日报表
    /// </summary>
    public class TEMoneyDailyReportInputServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Shares its summary with TEMoneyDailyReportServiceProxy. It differs only in its address,
        /// which ends in TEMoneyDailyReportInputService.
        /// </summary>
        public TEMoneyDailyReportInputServiceProxy() : base("CarpaServer/CarpaServer.Teller.TEMoneyDailyReportInputService.ajax") { }
    }
}
namespace CarpaServer.Teller.Proxy
{
    /// <summary>
    /// 撤销核销的service
    /// </summary>
    public class TECancelCheckRelevanceServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Address built from CarpaServer.Teller and TECancelCheckRelevanceService.
        /// </summary>
        public TECancelCheckRelevanceServiceProxy() : base("CarpaServer/CarpaServer.Teller.TECancelCheckRelevanceService.ajax") { }

		/// <summary>
		/// 撤销核销
		/// </summary>
		/// <param name="data">data</param>
		public void doCancelCheck(Carpa.Collections.IHashObject data , WebServiceSucceedEventHandler<int> onSuccess)
		{
			// data is sent whole under "data", and the result is typed as int to match onSuccess.
			Invoke<int>("doCancelCheck", new Carpa.Collections.HashObject(
													new string[] { "data" }
												  , new object[] { data }), onSuccess);
		}
	}
}
namespace CarpaServer.SysGongGao.Proxy
{
    /// <summary>
    /// 公告 service代理
    /// </summary>
    public class GongGaoListServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Address built from CarpaServer.SysGongGao and GongGaoListService.
        /// </summary>
        public GongGaoListServiceProxy() : base("CarpaServer/CarpaServer.SysGongGao.GongGaoListService.ajax") { }

		/// <param name="condition">condition</param>
		public void Delete(string condition , WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// condition is a plain string rather than a hash object. The call's bool result type
			// matches the handler.
			Invoke<bool>("Delete", new Carpa.Collections.HashObject(
													new string[] { "condition" }
												  , new object[] { condition }), onSuccess);
		}
    }
}
namespace CarpaServer.SysGongGao.Proxy
{
    /// <summary>
    /// 公告 service代理
    /// </summary>
    public class SearchGongGaoServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// 实例化
        /// </summary>
        public SearchGongGaoServiceProxy() : base("CarpaServer/CarpaServer.SysGongGao.SearchGongGaoService.ajax") { }
    }
}
namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// 实时调拨查询service代理
    /// </summary>
    public class FactStocksDiscLineServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Address built from CarpaServer.Stock and FactStocksDiscLineService.
        /// </summary>
        public FactStocksDiscLineServiceProxy() : base("CarpaServer/CarpaServer.Stock.FactStocksDiscLineService.ajax") { }
    }
}
namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// 实时调拨查询service代理
    /// </summary>
    public class FactStocksDiscDetailServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Shares its summary with FactStocksDiscLineServiceProxy, but its address ends in
        /// FactStocksDiscDetailService.
        /// </summary>
        public FactStocksDiscDetailServiceProxy() : base("CarpaServer/CarpaServer.Stock.FactStocksDiscDetailService.ajax") { }
    }
}
namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// 调拨申请状态查询服务
    /// </summary>
    public class PosAllotApplyStateServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Address built from CarpaServer.Stock and PosAllotApplyStateService.
        /// </summary>
        public PosAllotApplyStateServiceProxy() : base("CarpaServer/CarpaServer.Stock.PosAllotApplyStateService.ajax") { }
    }
}
namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// 通补库存单据
    /// </summary>
    public class DeliveryCheckBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy
    {
        /// <summary>
        /// Like SerialEdiBillServiceProxy, it derives from GoodsBillServiceProxy and passes its own
        /// address up. It adds no calls here.
        /// </summary>
        public DeliveryCheckBillServiceProxy() : base("CarpaServer/CarpaServer.Stock.DeliveryCheckBillService.ajax") { }
    }
}
namespace CarpaServer.Stat.Proxy
{
    public class StatTypePtypeCategoryDetailBaseServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Address built from CarpaServer.Stat and StatTypePtypeCategoryDetailBaseService.
        /// </summary>
        public StatTypePtypeCategoryDetailBaseServiceProxy() : base("CarpaServer/CarpaServer.Stat.StatTypePtypeCategoryDetailBaseService.ajax") { }
    }
}
namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// 盘点单保存
    /// </summary>
    public class PhysicalStockEdit1ServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Exposes three remote operations. Each has a callback overload and a returning overload
        /// that share the operation name and key.
        /// </summary>
        public PhysicalStockEdit1ServiceProxy() : base("CarpaServer/CarpaServer.Service.PhysicalStockEdit1Service.ajax") {}

		/// <param name="ktypeid">ktypeid</param>
		public void Account(string ktypeid , WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// Callback form: ktypeid goes under "ktypeid", and the result is typed as bool.
			Invoke<bool>("Account", new Carpa.Collections.HashObject(
													new string[] { "ktypeid" }
												  , new object[] { ktypeid }), onSuccess);
		}
		/// <param name="ktypeid">ktypeid</param>
		public bool Account(string ktypeid)
		{
			// Returning form of Account: same name and key, and it returns the bool Invoke gives
			// back.
			return Invoke<bool>("Account", new Carpa.Collections.HashObject(
													new string[] { "ktypeid" }
												  , new object[] { ktypeid }));
		}

		/// <param name="ptypeId">商品id</param>
		public void GetFolatRate(string ptypeId , WebServiceSucceedEventHandler<decimal> onSuccess)
		{
			// ptypeId goes under "ptypeId", and the result is typed as decimal to match the
			// handler.
			Invoke<decimal>("GetFolatRate", new Carpa.Collections.HashObject(
													new string[] { "ptypeId" }
												  , new object[] { ptypeId }), onSuccess);
		}
		/// <param name="ptypeId">商品id</param>
		public decimal GetFolatRate(string ptypeId)
		{
			// Returning form: it hands back the decimal from Invoke directly, so the name and key
			// must match the callback overload.
			return Invoke<decimal>("GetFolatRate", new Carpa.Collections.HashObject(
													new string[] { "ptypeId" }
												  , new object[] { ptypeId }));
		}

		/// <param name="data">data</param>
		public void SaveDate(Carpa.Collections.IHashObject data , WebServiceSucceedEventHandler<int> onSuccess)
		{
			// data goes under "data", and the result is typed as int.
			Invoke<int>("SaveDate", new Carpa.Collections.HashObject(
													new string[] { "data" }
												  , new object[] { data }), onSuccess);
		}
		/// <param name="data">data</param>
		public int SaveDate(Carpa.Collections.IHashObject data)
		{
			// Returning form of SaveDate: it returns the int from Invoke directly.
			return Invoke<int>("SaveDate", new Carpa.Collections.HashObject(
													new string[] { "data" }
												  , new object[] { data }));
		}
    }
}
namespace CarpaServer.Service.Proxy
{
    /// <summary>
    /// 自定义列配置服务代理
    /// </summary>
    public class DiyColumnConfigServiceProxy : PageServiceProxy
    {
		/// <summary>
		/// 构造
		/// </summary>
		public DiyColumnConfigServiceProxy() : base("CarpaServer/CarpaServer.Service.DiyColumnConfigService.ajax") {}
		/// <summary>
		/// 取符合条件数据
		/// </summary>
		/// <param name="queryParams">queryParams</param>
		public void GetDate(Carpa.Collections.IHashObject queryParams , WebServiceSucceedEventHandler<IList> onSuccess)
		{
			// Callback form: queryParams is nested whole under "queryParams", and the result is
			// typed as a non-generic IList.
			Invoke<IList>("GetDate", new Carpa.Collections.HashObject(
													new string[] { "queryParams" }
												  , new object[] { queryParams }), onSuccess);
		}
		/// <summary>
		/// 取符合条件数据
		/// </summary>
		/// <param name="queryParams">queryParams</param>
		public IList GetDate(Carpa.Collections.IHashObject queryParams)
		{
			// Returning form: same name and key, and it returns the IList from Invoke directly.
			return Invoke<IList>("GetDate", new Carpa.Collections.HashObject(
													new string[] { "queryParams" }
												  , new object[] { queryParams }));
		}

		/// <summary>
		/// 保存数据
		/// </summary>
		/// <param name="data">data</param>
		public void SaveData(Carpa.Collections.IHashObject data , WebServiceSucceedEventHandler onSuccess)
		{
			// Unlike the two GetDate overloads, this uses the non-generic Invoke and handler, so
			// no result type is named.
			Invoke("SaveData", new Carpa.Collections.HashObject(
													new string[] { "data" }
												  , new object[] { data }), onSuccess);
		}
	}
}
namespace CarpaServer.Serial.Proxy
{
    public class SerialPrintScreenServiceProxy : PageServiceProxy 
    {
        /// <summary>
        /// Address built from CarpaServer.Serial and SerialPrintScreenService.
        /// </summary>
        public SerialPrintScreenServiceProxy() : base("CarpaServer/CarpaServer.Serial.SerialPrintScreenService.ajax") { }
    }
}
namespace CarpaServer.SA.Proxy
{
    /// <summary>
    /// 返回单据信息
    /// </summary>
    public class CountDownAcBalanceServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public CountDownAcBalanceServiceProxy() : base("CarpaServer/CarpaServer.SA.CountDownAcBalanceService.ajax") { }
    }
}
namespace CarpaServer.ReportSelectorBase.Proxy
{
    public class RUSingleServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Address built from CarpaServer.ReportSelectorBase and RUSingleService.
        /// </summary>
        public RUSingleServiceProxy() : base("CarpaServer/CarpaServer.ReportSelectorBase.RUSingleService.ajax") { }
    }
}
namespace CarpaServer.ReportSelectorBase.Proxy
{
    public class PtypeCategorySelectorServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Address built from CarpaServer.ReportSelectorBase and PtypeCategorySelectorService.
        /// </summary>
        public PtypeCategorySelectorServiceProxy() : base("CarpaServer/CarpaServer.ReportSelectorBase.PtypeCategorySelectorService.ajax") { }
    }
}
namespace CarpaServer.QP.Pose.Proxy
{
    /// <summary>
    /// 收银断货登记输入页面service
    /// </summary>
    public class PosStoreSaleInputServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public PosStoreSaleInputServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Pose.PosStoreSaleInputService.ajax")
        { }
    }
}
namespace CarpaServer.Print.Proxy
{
    /// <summary>
    /// 打印记录
    /// </summary>
    public class PrintRecordQueryServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// 实例
        /// </summary>
        public PrintRecordQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Print.PrintRecordQueryService.ajax")
        { }
    }
}
#endregion
