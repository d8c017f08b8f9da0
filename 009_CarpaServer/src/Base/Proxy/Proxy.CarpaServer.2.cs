/*
 * Wraps a set of remote page services in typed client proxies, one class per service, grouped into
 * namespaces by business area. Each constructor gives its base class a fixed path ending in
 * ".ajax". Each method forwards to the inherited Invoke, passing the remote method name as a
 * string and its arguments packed into a HashObject. That HashObject is built from a key array and
 * a value array paired by position. Overloads that take a WebServiceSucceedEventHandler pass the
 * result to that handler, with null as the last argument, while overloads without a handler return
 * Invoke's result directly. No class here declares fields or needs its calls in any order.
 */
using System.Collections;

using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.Base.Proxy
{
	#region CarpaServer.Base

/// <summary>
///类型选择服务代理
///</summary>
public class PtypeUnitsSelectServiceProxy : PageServiceProxy
{
    /// <summary>
    ///类型选择服务代理
    ///</summary>
    public PtypeUnitsSelectServiceProxy() : base("CarpaServer/CarpaServer.Base.PtypeUnitsSelectService.ajax")
    {
    }
    
    
    /// <summary>
    ///类别删除
    ///</summary>
    /// <param name="id">主键ID</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void doDel(int id, WebServiceSucceedEventHandler onSuccess)
    {
        // The int id is boxed into the object array under the key "id", so for id 42 the request
        // carries the single pair id=42. The handler is the non-generic
        // WebServiceSucceedEventHandler, so no result type is declared for the reply, and null
        // fills the argument after the handler.
        this.Invoke("doDel", new HashObject(new string[] {"id"}, new object[] { id }), onSuccess, null);
    }

}

/// <summary>
///类型选择服务代理
///</summary>
public class PtypeLineSelectServiceProxy : PageServiceProxy
{
    /// <summary>
    ///类型选择服务代理
    ///</summary>
    public PtypeLineSelectServiceProxy() : base("CarpaServer/CarpaServer.Base.PtypeLineSelectService.ajax")
    {
    }
    
}

/// <summary>
///管理员列表页服务
///</summary>
public class OM_ManagerListServiceProxy : PageServiceProxy
{
    /// <summary>
    ///管理员列表页服务
    ///</summary>
    public OM_ManagerListServiceProxy() : base("CarpaServer/CarpaServer.Base.OM_ManagerListService.ajax")
    {
    }
    
}

/// <summary>
///OM_BannerUploadPicService服务代理
///</summary>
public class OM_BannerUploadPicServiceProxy : PageServiceProxy
{
    /// <summary>
    ///OM_BannerUploadPicService服务代理
    ///</summary>
    public OM_BannerUploadPicServiceProxy() : base("CarpaServer/CarpaServer.Base.OM_BannerUploadPicService.ajax")
    {
    }
    
    
    /// <summary>
    ///上传图片
    ///</summary>
    /// <param name="fileInfo">fileInfo</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void UploadImg(IHashObject fileInfo, WebServiceSucceedEventHandler<bool> onSuccess)
    {
        // The caller's fileInfo object goes in as given as the only value under "fileInfo", and
        // the reply is typed as bool for the handler. The synchronous overload below uses the same
        // method name and key, so both reach the same remote method.
        this.Invoke<bool>("UploadImg", new HashObject(new string[] {"fileInfo"}, new object[] { fileInfo }), onSuccess, null);
    }

    /// <summary>
    ///上传图片
    ///</summary>
    /// <param name="fileInfo">fileInfo</param>
    public bool UploadImg(IHashObject fileInfo)
    {
        // This overload has no handler: Invoke<bool> gets only the method name and arguments, and
        // its bool result is returned to the caller instead of being passed to a callback. The
        // method name and key must be kept in step with the overload above, because only their
        // spelling ties the two together.
        return this.Invoke<bool>("UploadImg", new HashObject(new string[] {"fileInfo"}, new object[] { fileInfo }));
    }

}

/// <summary>
///LoginUserAddService服务代理
///</summary>
public class LoginUserAddServiceProxy : PageServiceProxy
{
    /// <summary>
    ///LoginUserAddService服务代理
    ///</summary>
    public LoginUserAddServiceProxy() : base("CarpaServer/CarpaServer.Base.LoginUserAddService.ajax")
    {
    }
    
}

/// <summary>
///FixedStockCheckUploadService服务代理
///</summary>
public class FixedStockCheckUploadServiceProxy : PageServiceProxy
{
    /// <summary>
    ///FixedStockCheckUploadService服务代理
    ///</summary>
    public FixedStockCheckUploadServiceProxy() : base("CarpaServer/CarpaServer.Base.FixedStockCheckUploadService.ajax")
    {
    }
    
    
    /// <summary>
    ///保存数据
    ///</summary>
    /// <param name="fileInfo">fileInfo</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void SaveData(IHashObject fileInfo, WebServiceSucceedEventHandler<IList> onSuccess)
    {
        // The reply is typed as the non-generic IList from System.Collections, so element types
        // are not checked here and callers must cast each item. There is only an asynchronous form
        // of this method, so a caller that needs the list has to do its work inside onSuccess.
        this.Invoke<IList>("SaveData", new HashObject(new string[] {"fileInfo"}, new object[] { fileInfo }), onSuccess, null);
    }

}

/// <summary>
///FixedAssetsCardInput服务代理
///</summary>
public class FixedassetscardInputServiceProxy : PageServiceProxy
{
    /// <summary>
    ///FixedAssetsCardInput服务代理
    ///</summary>
    public FixedassetscardInputServiceProxy() : base("CarpaServer/CarpaServer.Base.FixedassetscardInputService.ajax")
    {
    }
    
}

/// <summary>
///Ac_ItemsListLine服务代理
///</summary>
public class Ac_ItemsListLineServiceProxy : PageServiceProxy
{
    /// <summary>
    ///Ac_ItemsListLine服务代理
    ///</summary>
    public Ac_ItemsListLineServiceProxy() : base("CarpaServer/CarpaServer.Base.Ac_ItemsListLineService.ajax")
    {
    }
    
    
    /// <summary>
    ///保存数据
    ///</summary>
    /// <param name="data">选择变化的服务</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void DoUpdate(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
    {
        // The whole data object is sent under the single key "data", placed in the value array as
        // given without inspection, and the reply is typed as IHashObject for the handler.
        this.Invoke<IHashObject>("DoUpdate", new HashObject(new string[] {"data"}, new object[] { data }), onSuccess, null);
    }

}

/// <summary>
///科目选择服务代理
///</summary>
public class AcTypeSelectorServiceProxy : PageServiceProxy
{
    /// <summary>
    ///科目选择服务代理
    ///</summary>
    public AcTypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.Base.AcTypeSelectorService.ajax")
    {
    }
    
    
    /// <summary>
    ///GetSearchDataIdenty
    ///</summary>
    /// <param name="par">par</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void GetSearchDataIdenty(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
    {
        // The method name string "GetSearchDataIdenty" is the only link to the remote operation,
        // so it must match exactly. The IHashObject par goes out under the key "par", and an
        // IHashObject comes back to the handler.
        this.Invoke<IHashObject>("GetSearchDataIdenty", new HashObject(new string[] {"par"}, new object[] { par }), onSuccess, null);
    }

    /// <summary>
    ///GetSearchDataIdenty
    ///</summary>
    /// <param name="par">par</param>
    public IHashObject GetSearchDataIdenty(IHashObject par)
    {
        // Synchronous twin of the overload above: it uses the same name and key, but returns the
        // IHashObject result from the method instead of passing it to onSuccess.
        return this.Invoke<IHashObject>("GetSearchDataIdenty", new HashObject(new string[] {"par"}, new object[] { par }));
    }

}

	#endregion

}



namespace CarpaServer.Attendance.Proxy
{
	#region CarpaServer.Attendance

/// <summary>
///休假删除审核服务代理
///</summary>
public class VacationEditServiceProxy : PageServiceProxy
{
    /// <summary>
    ///休假删除审核服务代理
    ///</summary>
    public VacationEditServiceProxy() : base("CarpaServer/CarpaServer.Attendance.VacationEditService.ajax")
    {
    }
    
    
    /// <summary>
    ///保存数据
    ///</summary>
    /// <param name="data">服务参数结构</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void SaveData(IHashObject data, WebServiceSucceedEventHandler onSuccess)
    {
        // This uses the non-generic Invoke, so no result type is declared for the reply. The data
        // object is the only argument and is sent under "data".
        this.Invoke("SaveData", new HashObject(new string[] {"data"}, new object[] { data }), onSuccess, null);
    }

}

	#endregion

}



namespace CarpaServer.AdvancedCommission.Proxy
{
	#region CarpaServer.AdvancedCommission

/// <summary>
///emlpoyee
///</summary>
public class AddEtypeCommissionTypeServiceProxy : PageServiceProxy
{
    /// <summary>
    ///emlpoyee
    ///</summary>
    public AddEtypeCommissionTypeServiceProxy() : base("CarpaServer/CarpaServer.AdvancedCommission.AddEtypeCommissionTypeService.ajax")
    {
    }
    
    
    /// <summary>
    ///AddandDel
    ///</summary>
    /// <param name="obj">参数结构</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void AddandDel(IHashObject obj, WebServiceSucceedEventHandler onSuccess)
    {
        // A single request carries the obj structure under "obj" to the remote AddandDel. No typed
        // result is declared, so the caller's handler is the only hook after the call.
        this.Invoke("AddandDel", new HashObject(new string[] {"obj"}, new object[] { obj }), onSuccess, null);
    }

    /// <summary>
    ///DoShow
    ///</summary>
    /// <param name="parid">parid</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void DoShow(string parid, WebServiceSucceedEventHandler<string> onSuccess)
    {
        // The parid string goes into the value array as it is, so a null parid becomes a null
        // value under the "parid" key rather than being rejected here. The reply is typed as
        // string.
        this.Invoke<string>("DoShow", new HashObject(new string[] {"parid"}, new object[] { parid }), onSuccess, null);
    }

    /// <summary>
    ///DoShow
    ///</summary>
    /// <param name="parid">parid</param>
    public string DoShow(string parid)
    {
        // Returns the string from Invoke<string> directly. Use this overload when the caller wants
        // the value in hand rather than through a handler.
        return this.Invoke<string>("DoShow", new HashObject(new string[] {"parid"}, new object[] { parid }));
    }

    /// <summary>
    ///DoShowEtypeName
    ///</summary>
    /// <param name="etypeid">etypeid</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void DoShowEtypeName(string etypeid, WebServiceSucceedEventHandler<string> onSuccess)
    {
        // Follows the same pattern as DoShow but is keyed by "etypeid". For etypeid "E01" the
        // packed arguments are the single pair etypeid=E01, and the string reply goes to
        // onSuccess.
        this.Invoke<string>("DoShowEtypeName", new HashObject(new string[] {"etypeid"}, new object[] { etypeid }), onSuccess, null);
    }

    /// <summary>
    ///DoShowEtypeName
    ///</summary>
    /// <param name="etypeid">etypeid</param>
    public string DoShowEtypeName(string etypeid)
    {
        // Synchronous form that returns the string reply. It builds the same HashObject as the
        // overload above, so the two reach the same remote method only while both strings match.
        return this.Invoke<string>("DoShowEtypeName", new HashObject(new string[] {"etypeid"}, new object[] { etypeid }));
    }

}

	#endregion

}



namespace CarpaServer.AC.Proxy
{
	#region CarpaServer.AC

/// <summary>
/// Proxy with no methods of its own; all it offers comes from PageServiceProxy, bound to the
/// ThreeFinancialSummaryListService path in the constructor below.
/// </summary>
public class ThreeFinancialSummaryListServiceProxy : PageServiceProxy
{
    /// <summary>
    /// The path passed to the base constructor is the only value this class supplies.
    /// </summary>
    public ThreeFinancialSummaryListServiceProxy() : base("CarpaServer/CarpaServer.AC.ThreeFinancialSummaryListService.ajax")
    {
    }
    
}

	#endregion

}



namespace CarpaServer.Account.Proxy
{
	#region CarpaServer.Account

/// <summary>
///服务代理类
///</summary>
public class YsYfCxInputServiceProxy : PageServiceProxy
{
    /// <summary>
    ///服务代理类
    ///</summary>
    public YsYfCxInputServiceProxy() : base("CarpaServer/CarpaServer.Account.YsYfCxInputService.ajax")
    {
    }
    
}

/// <summary>
///服务代理类
///</summary>
public class YsYfCxDetailInputServiceProxy : PageServiceProxy
{
    /// <summary>
    ///服务代理类
    ///</summary>
    public YsYfCxDetailInputServiceProxy() : base("CarpaServer/CarpaServer.Account.YsYfCxDetailInputService.ajax")
    {
    }
    
}

/// <summary>
///承包费核定查询页服务
///</summary>
public class PerformanceDistributionCXServiceProxy : PageServiceProxy
{
    /// <summary>
    ///承包费核定查询页服务
    ///</summary>
    public PerformanceDistributionCXServiceProxy() : base("CarpaServer/CarpaServer.Account.PerformanceDistributionCXService.ajax")
    {
    }
    
}

/// <summary>
///绩效分配单录入服务
///</summary>
public class PerformanceDistributionBillInputServiceProxy : PageServiceProxy
{
    /// <summary>
    ///绩效分配单录入服务
    ///</summary>
    public PerformanceDistributionBillInputServiceProxy() : base("CarpaServer/CarpaServer.Account.PerformanceDistributionBillInputService.ajax")
    {
    }
    
}

/// <summary>
///会计科目明细账_信息录入
///</summary>
public class CheckReportCommonServiceProxy : PageServiceProxy
{
    /// <summary>
    ///会计科目明细账_信息录入
    ///</summary>
    public CheckReportCommonServiceProxy() : base("CarpaServer/CarpaServer.Account.CheckReportCommonService.ajax")
    {
    }
    
    
    /// <summary>
    ///上传自定义报表文本
    ///</summary>
    /// <param name="txt">字符串</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void UploadText(string txt, string typename, WebServiceSucceedEventHandler<string> onSuccess)
    {
        // Two values are sent, keyed "txt" and "typename" in that order. Because keys and values
        // are paired by position, reordering one array without the other would send txt under the
        // typename key. For txt "abc" and typename "r1" the pairs are txt=abc and typename=r1, and
        // a string reply goes to onSuccess.
        this.Invoke<string>("UploadText", new HashObject(new string[] {"txt","typename"}, new object[] { txt,typename }), onSuccess, null);
    }

}

/// <summary>
///明细帐信息录入服务代理
///</summary>
public class ArapAuditAccountDetailConditionServiceProxy : PageServiceProxy
{
    /// <summary>
    ///明细帐信息录入服务代理
    ///</summary>
    public ArapAuditAccountDetailConditionServiceProxy() : base("CarpaServer/CarpaServer.Account.ArapAuditAccountDetailConditionService.ajax")
    {
    }
    
}

/// <summary>
///应收应付默认加载页面
///</summary>
public class ArApAnsiDetailServiceProxy : PageServiceProxy
{
    /// <summary>
    ///应收应付默认加载页面
    ///</summary>
    public ArApAnsiDetailServiceProxy() : base("CarpaServer/CarpaServer.Account.ArApAnsiDetailService.ajax")
    {
    }
    
    
    /// <summary>
    ///上期汇总
    ///</summary>
    /// <param name="queryParams">queryParams</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void GetPreTotal(IHashObject queryParams, WebServiceSucceedEventHandler<IHashObject> onSuccess)
    {
        // The caller's query parameters are passed as one nested object under "queryParams" rather
        // than spread into separate keys. The reply is an IHashObject passed to the handler.
        this.Invoke<IHashObject>("GetPreTotal", new HashObject(new string[] {"queryParams"}, new object[] { queryParams }), onSuccess, null);
    }

}

/// <summary>
///备注类型录入修改页服务代理
///</summary>
public class AccountStypeDtypeInputServiceProxy : PageServiceProxy
{
    /// <summary>
    ///备注类型录入修改页服务代理
    ///</summary>
    public AccountStypeDtypeInputServiceProxy() : base("CarpaServer/CarpaServer.Account.AccountStypeDtypeInputService.ajax")
    {
    }
    
}

/// <summary>
///会计科目录入页服务
///</summary>
public class AcCheckItemsServiceProxy : PageServiceProxy
{
    /// <summary>
    ///会计科目录入页服务
    ///</summary>
    public AcCheckItemsServiceProxy() : base("CarpaServer/CarpaServer.Account.AcCheckItemsService.ajax")
    {
    }
    
}

	#endregion

}



namespace CarpaServer.Vch.Proxy
{
	#region CarpaServer.Vch

/// <summary>
///领用出库单录入服务
///</summary>
public class RepairAllotInBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy
{
    /// <summary>
    ///领用出库单录入服务
    ///</summary>
    public RepairAllotInBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.RepairAllotInBillService.ajax")
    {
    }
    
    
    /// <summary>
    ///获取成本单价
    ///</summary>
    /// <param name="ktypeid">仓库内码</param>
    /// <param name="details">表身集合</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void GetCostPrice(string ktypeid, IList details, WebServiceSucceedEventHandler<IList> onSuccess)
    {
        // This class derives from GoodsBillServiceProxy rather than PageServiceProxy, so it also
        // carries whatever that base offers. Two arguments are sent, the ktypeid string and the
        // details list, keyed "ktypeid" and "details" in matching order. The reply is an untyped
        // IList.
        this.Invoke<IList>("GetCostPrice", new HashObject(new string[] {"ktypeid","details"}, new object[] { ktypeid,details }), onSuccess, null);
    }

    /// <summary>
    ///GetStockPrintInfo
    ///</summary>
    /// <param name="stockInfo">stockInfo</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void GetStockPrintInfo(IHashObject stockInfo, WebServiceSucceedEventHandler<IHashObject> onSuccess)
    {
        // The stockInfo object goes out under "stockInfo" and an IHashObject comes back to
        // onSuccess. There is no synchronous overload for this call.
        this.Invoke<IHashObject>("GetStockPrintInfo", new HashObject(new string[] {"stockInfo"}, new object[] { stockInfo }), onSuccess, null);
    }

}

/// <summary>
///付款核销单录入页面读取keyValue字典服务
///</summary>
public class PayReduceBillServiceProxy : CarpaServer.Vch.Proxy.MoneyBillServiceProxy
{
    /// <summary>
    ///付款核销单录入页面读取keyValue字典服务
    ///</summary>
    public PayReduceBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.PayReduceBillService.ajax")
    {
    }
    
    
    /// <summary>
    ///IfValidateAccount
    ///</summary>
    /// <param name="onSuccess">成功响应函数</param>
    public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess)
    {
        // Takes no arguments, so an empty HashObject is sent. Every Invoke call in these proxies
        // passes an argument object, empty or not. The bool reply goes to onSuccess.
        this.Invoke<bool>("IfValidateAccount", new HashObject(), onSuccess, null);
    }

    /// <summary>
    ///IfValidateAccount
    ///</summary>
    public bool IfValidateAccount()
    {
        // Synchronous form that sends the same empty HashObject and returns the bool result. This
        // class derives from MoneyBillServiceProxy, unlike the goods-bill proxies in this
        // namespace, which derive from GoodsBillServiceProxy.
        return this.Invoke<bool>("IfValidateAccount", new HashObject());
    }

}

/// <summary>
///LendBillService服务代理
///</summary>
public class LendBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy
{
    /// <summary>
    ///LendBillService服务代理
    ///</summary>
    public LendBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.LendBillService.ajax")
    {
    }
    
}

/// <summary>
///DraftBillSelectStockService服务代理
///</summary>
public class DraftBillSelectStockServiceProxy : PageServiceProxy
{
    /// <summary>
    ///DraftBillSelectStockService服务代理
    ///</summary>
    public DraftBillSelectStockServiceProxy() : base("CarpaServer/CarpaServer.Vch.DraftBillSelectStockService.ajax")
    {
    }
    
}

/// <summary>
///BillIndexStatReportLine服务代理
///</summary>
public class BillIndexStatReportLineServiceProxy : PageServiceProxy
{
    /// <summary>
    ///BillIndexStatReportLine服务代理
    ///</summary>
    public BillIndexStatReportLineServiceProxy() : base("CarpaServer/CarpaServer.Vch.BillIndexStatReportLineService.ajax")
    {
    }
    
}

	#endregion

}



namespace CarpaServer.Stat.Proxy
{
	#region CarpaServer.Stat

/// <summary>
///员工提成查询详细页
///</summary>
public class EmployeeLiftBillDetailBaseServiceProxy : PageServiceProxy
{
    /// <summary>
    ///员工提成查询详细页
    ///</summary>
    public EmployeeLiftBillDetailBaseServiceProxy() : base("CarpaServer/CarpaServer.Stat.EmployeeLiftBillDetailBaseService.ajax")
    {
    }
    
}

	#endregion

}



namespace CarpaServer.Service.Proxy
{
	#region CarpaServer.Service

/// <summary>
///服务代理
///</summary>
public class AtypeStartEdit1ServiceProxy : PageServiceProxy
{
    /// <summary>
    ///服务代理
    ///</summary>
    public AtypeStartEdit1ServiceProxy() : base("CarpaServer/CarpaServer.Service.AtypeStartEdit1Service.ajax")
    {
    }
    
    
    /// <summary>
    ///AtypeStartEdit1Save
    ///</summary>
    /// <param name="obj">参数</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void AtypeStartEdit1Save(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
    {
        // The reply is typed as int and passed to onSuccess. The single obj argument is sent under
        // "obj".
        this.Invoke<int>("AtypeStartEdit1Save", new HashObject(new string[] {"obj"}, new object[] { obj }), onSuccess, null);
    }

}

/// <summary>
///ArApStartBaseService服务代理
///</summary>
public class ArApStartBaseServiceProxy : PageServiceProxy
{
    /// <summary>
    ///ArApStartBaseService服务代理
    ///</summary>
    public ArApStartBaseServiceProxy() : base("CarpaServer/CarpaServer.Service.ArApStartBaseService.ajax")
    {
    }
    
    
    /// <summary>
    ///IsNotSon
    ///</summary>
    /// <param name="stypeid">应收应付类别</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void IsNotSon(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess)
    {
        // The stypeid string is sent under "stypeid" to the remote IsNotSon, and the reply comes
        // to the handler as a bool.
        this.Invoke<bool>("IsNotSon", new HashObject(new string[] {"stypeid"}, new object[] { stypeid }), onSuccess, null);
    }

    /// <summary>
    ///IsNotSon
    ///</summary>
    /// <param name="stypeid">应收应付类别</param>
    public bool IsNotSon(string stypeid)
    {
        // Returns the bool directly. Both overloads build the same one-pair HashObject; for
        // stypeid "S1" that pair is stypeid=S1.
        return this.Invoke<bool>("IsNotSon", new HashObject(new string[] {"stypeid"}, new object[] { stypeid }));
    }

    /// <summary>
    ///IsbtypeExits
    ///</summary>
    /// <param name="btypeid">btypeid</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void IsbtypeExits(string btypeid, WebServiceSucceedEventHandler<bool> onSuccess)
    {
        // The remote method name "IsbtypeExits" must be kept exactly as written for the call to
        // reach its target. The btypeid value is sent under "btypeid", and a bool comes back to
        // the handler.
        this.Invoke<bool>("IsbtypeExits", new HashObject(new string[] {"btypeid"}, new object[] { btypeid }), onSuccess, null);
    }

    /// <summary>
    ///IsbtypeExits
    ///</summary>
    /// <param name="btypeid">btypeid</param>
    public bool IsbtypeExits(string btypeid)
    {
        // Synchronous form of the same call, returning the bool instead of using a handler.
        return this.Invoke<bool>("IsbtypeExits", new HashObject(new string[] {"btypeid"}, new object[] { btypeid }));
    }

    /// <summary>
    ///GetIniFlag
    ///</summary>
    /// <param name="stypeid">明细账类别</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void GetIniFlag(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess)
    {
        // This method has only an asynchronous form, so a caller that needs the bool must continue
        // its work inside onSuccess.
        this.Invoke<bool>("GetIniFlag", new HashObject(new string[] {"stypeid"}, new object[] { stypeid }), onSuccess, null);
    }

    /// <summary>
    ///BillToArapIni
    ///</summary>
    /// <param name="stypeid">应收应付类别</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void BillToArapIni(string stypeid, WebServiceSucceedEventHandler onSuccess)
    {
        // Uses the non-generic Invoke with stypeid under "stypeid". No result type is declared, so
        // onSuccess receives no typed value.
        this.Invoke("BillToArapIni", new HashObject(new string[] {"stypeid"}, new object[] { stypeid }), onSuccess, null);
    }

}

	#endregion

}



namespace CarpaServer.Serial.Proxy
{
	#region CarpaServer.Serial

/// <summary>
///商品编码筛选服务
///</summary>
public class SerialDealFilterServiceProxy : PageServiceProxy
{
    /// <summary>
    ///商品编码筛选服务
    ///</summary>
    public SerialDealFilterServiceProxy() : base("CarpaServer/CarpaServer.Serial.SerialDealFilterService.ajax")
    {
    }
    
    
    /// <summary>
    ///AddMuiSerial
    ///</summary>
    /// <param name="obj">参数结构</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void AddMuiSerial(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess)
    {
        // Sends obj under "obj" to AddMuiSerial and types the reply as string for the handler.
        this.Invoke<string>("AddMuiSerial", new HashObject(new string[] {"obj"}, new object[] { obj }), onSuccess, null);
    }

}

	#endregion

}



namespace CarpaServer.Nvip.Proxy
{
	#region CarpaServer.Nvip

/// <summary>
///会员消费明细表日期筛选条件选择
///</summary>
public class VipConsumeMxFilterServiceProxy : PageServiceProxy
{
    /// <summary>
    ///会员消费明细表日期筛选条件选择
    ///</summary>
    public VipConsumeMxFilterServiceProxy() : base("CarpaServer/CarpaServer.Nvip.VipConsumeMxFilterService.ajax")
    {
    }
    
}

	#endregion

}



namespace CarpaServer.Vch.Proxy
{
	#region CarpaServer.Vch

/// <summary>
///BalanceGoodsBillService服务代理
///</summary>
public class BalanceGoodsBillServiceProxy : PageServiceProxy
{
    /// <summary>
    ///BalanceGoodsBillService服务代理
    ///</summary>
    public BalanceGoodsBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.BalanceGoodsBillService.ajax")
    {
    }
    
    
    /// <summary>
    ///删除全额核销
    ///</summary>
    /// <param name="data">请求对象</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void DeleteCompleteGoodTotal(IHashObject data, WebServiceSucceedEventHandler onSuccess)
    {
        // This DeleteCompleteGoodTotal sends one IHashObject under "data", while the method of the
        // same name on BalanceBillServiceProxy below sends three separate int keys. The two use
        // different service paths, so their argument shapes are not interchangeable.
        this.Invoke("DeleteCompleteGoodTotal", new HashObject(new string[] {"data"}, new object[] { data }), onSuccess, null);
    }

}

/// <summary>
///代金卡销帐单录入服务
///</summary>
public class BalanceDoubleGoodsBillServiceProxy : PageServiceProxy
{
    /// <summary>
    ///代金卡销帐单录入服务
    ///</summary>
    public BalanceDoubleGoodsBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.BalanceDoubleGoodsBillService.ajax")
    {
    }
    
}

/// <summary>
///BalanceBillService服务代理
///</summary>
public class BalanceBillServiceProxy : PageServiceProxy
{
    /// <summary>
    ///BalanceBillService服务代理
    ///</summary>
    public BalanceBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.BalanceBillService.ajax")
    {
    }
    
    
    /// <summary>
    ///刷新查询
    ///</summary>
    /// <param name="PageParams">页面上的查询条件参数</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void RefreshQuery(IHashObject PageParams, WebServiceSucceedEventHandler<IList> onSuccess)
    {
        // The page's query conditions are sent as one object under "PageParams", with the key
        // spelled exactly like the parameter. The reply is an untyped IList for the handler.
        this.Invoke<IList>("RefreshQuery", new HashObject(new string[] {"PageParams"}, new object[] { PageParams }), onSuccess, null);
    }

    /// <summary>
    ///重新核销处理
    ///</summary>
    /// <param name="paramObject">参数的结构对象</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void ReBalance(IHashObject paramObject, WebServiceSucceedEventHandler onSuccess)
    {
        // Sends paramObject under "paramObject" using the non-generic Invoke, so no typed result
        // is declared for the reply.
        this.Invoke("ReBalance", new HashObject(new string[] {"paramObject"}, new object[] { paramObject }), onSuccess, null);
    }

    /// <summary>
    ///删除核销
    ///</summary>
    /// <param name="billNumberId">单据主表内码</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void DeleteBalance(int billNumberId, WebServiceSucceedEventHandler onSuccess)
    {
        // The int billNumberId is boxed into the value array; for 1001 the single pair is
        // billNumberId=1001.
        this.Invoke("DeleteBalance", new HashObject(new string[] {"billNumberId"}, new object[] { billNumberId }), onSuccess, null);
    }

    /// <summary>
    ///DeleteCompleteGoodTotal
    ///</summary>
    /// <param name="billNumberId">billNumberId</param>
    /// <param name="moneyBillNumberID">moneyBillNumberID</param>
    /// <param name="billtype">billtype</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void DeleteCompleteGoodTotal(int billNumberId, int moneyBillNumberID, int billtype, WebServiceSucceedEventHandler onSuccess)
    {
        // Sends three ints in one request, paired by position with "billNumberId",
        // "moneyBillNumberID" and "billtype". For arguments 5, 9 and 2 the pairs are
        // billNumberId=5, moneyBillNumberID=9 and billtype=2. The key names are sent with their
        // casing exactly as written.
        this.Invoke("DeleteCompleteGoodTotal", new HashObject(new string[] {"billNumberId","moneyBillNumberID","billtype"}, new object[] { billNumberId,moneyBillNumberID,billtype }), onSuccess, null);
    }

    /// <summary>
    ///DeleteCompleteGoodTotal
    ///</summary>
    /// <param name="billNumberId">billNumberId</param>
    /// <param name="moneyBillNumberID">moneyBillNumberID</param>
    /// <param name="billtype">billtype</param>
    public void DeleteCompleteGoodTotal(int billNumberId, int moneyBillNumberID, int billtype)
    {
        // This form has no handler: it builds the same three-pair HashObject and calls the
        // two-argument Invoke, the same form the value-returning overloads use. Unlike those
        // overloads, it returns nothing to its caller.
        this.Invoke("DeleteCompleteGoodTotal", new HashObject(new string[] {"billNumberId","moneyBillNumberID","billtype"}, new object[] { billNumberId,moneyBillNumberID,billtype }));
    }

}

	#endregion

}



namespace CarpaServer.Service.Proxy
{
	#region CarpaServer.Service

/// <summary>
///CopyRightBaseService服务代理
///</summary>
public class CopyRightBaseServiceProxy : PageServiceProxy
{
    /// <summary>
    ///CopyRightBaseService服务代理
    ///</summary>
    public CopyRightBaseServiceProxy() : base("CarpaServer/CarpaServer.Service.CopyRightBaseService.ajax")
    {
    }
    
    
    /// <summary>
    ///保存数据
    ///</summary>
    /// <param name="data">参数对象</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void Save(IHashObject data, WebServiceSucceedEventHandler onSuccess)
    {
        // Sends data under "data" to the remote Save. Because the handler is non-generic, no typed
        // result is declared.
        this.Invoke("Save", new HashObject(new string[] {"data"}, new object[] { data }), onSuccess, null);
    }

}

/// <summary>
///授权地址添加
///</summary>
public class AddIpAllAddrBaseServiceProxy : PageServiceProxy
{
    /// <summary>
    ///授权地址添加
    ///</summary>
    public AddIpAllAddrBaseServiceProxy() : base("CarpaServer/CarpaServer.Service.AddIpAllAddrBaseService.ajax")
    {
    }
    
    
    /// <summary>
    ///Save
    ///</summary>
    /// <param name="data">data</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void Save(IList data, WebServiceSucceedEventHandler onSuccess)
    {
        // Unlike the Save above, this one takes an IList and sends it whole under the single key
        // "data". The list is therefore one value in the request, not one key per element.
        this.Invoke("Save", new HashObject(new string[] {"data"}, new object[] { data }), onSuccess, null);
    }

}

	#endregion

}



namespace CarpaServer.Sale.Proxy
{
	#region CarpaServer.Sale

/// <summary>
///实际成本价查询
///</summary>
public class SaleCostCxServiceProxy : PageServiceProxy
{
    /// <summary>
    ///实际成本价查询
    ///</summary>
    public SaleCostCxServiceProxy() : base("CarpaServer/CarpaServer.Sale.SaleCostCxService.ajax")
    {
    }
    
}

	#endregion

}



namespace CarpaServer.Repair.Proxy
{
	#region CarpaServer.Repair

/// <summary>
///员工领用明细表查询页业务逻辑
///</summary>
public class InOutStockTotalDetailServiceProxy : PageServiceProxy
{
    /// <summary>
    ///员工领用明细表查询页业务逻辑
    ///</summary>
    public InOutStockTotalDetailServiceProxy() : base("CarpaServer/CarpaServer.Repair.InOutStockTotalDetailService.ajax")
    {
    }
    
}

	#endregion

}



namespace CarpaServer.QP.Vch.Proxy
{
	#region CarpaServer.QP.Vch

/// <summary>
///添加工位
///</summary>
public class WorkGroupServiceProxy : PageServiceProxy
{
    /// <summary>
    ///添加工位
    ///</summary>
    public WorkGroupServiceProxy() : base("CarpaServer/CarpaServer.QP.Vch.WorkGroupService.ajax")
    {
    }
    
}

/// <summary>
///领用收回收单录入服务
///</summary>
public class RecycleBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy
{
    /// <summary>
    ///领用收回收单录入服务
    ///</summary>
    public RecycleBillServiceProxy() : base("CarpaServer/CarpaServer.QP.Vch.RecycleBillService.ajax")
    {
    }
    
}

/// <summary>
///产品换购单服务
///</summary>
public class QP_CentChange_BillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy
{
    /// <summary>
    ///产品换购单服务
    ///</summary>
    public QP_CentChange_BillServiceProxy() : base("CarpaServer/CarpaServer.QP.Vch.QP_CentChange_BillService.ajax")
    {
    }
    
    
    /// <summary>
    ///获取商品换购积分
    ///</summary>
    /// <param name="ptypeid">商品类型内码</param>
    /// <param name="onSuccess">成功响应函数</param>
    public void GetPtypeChangeCent(string ptypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
    {
        // This class derives from GoodsBillServiceProxy. The ptypeid string goes out under
        // "ptypeid", and an IHashObject reply goes to onSuccess.
        this.Invoke<IHashObject>("GetPtypeChangeCent", new HashObject(new string[] {"ptypeid"}, new object[] { ptypeid }), onSuccess, null);
    }

    /// <summary>
    ///获取商品换购积分
    ///</summary>
    /// <param name="ptypeid">商品类型内码</param>
    public IHashObject GetPtypeChangeCent(string ptypeid)
    {
        // Synchronous form that returns the IHashObject directly from Invoke, using the same
        // method name and key as the overload above.
        return this.Invoke<IHashObject>("GetPtypeChangeCent", new HashObject(new string[] {"ptypeid"}, new object[] { ptypeid }));
    }

}

/// <summary>
///员工洗车详细记录
///</summary>
public class carWashDetailServiceProxy : PageServiceProxy
{
    /// <summary>
    ///员工洗车详细记录
    ///</summary>
    public carWashDetailServiceProxy() : base("CarpaServer/CarpaServer.QP.Vch.carWashDetailService.ajax")
    {
    }
    
}

	#endregion

}



namespace CarpaServer.QP.Stat.Proxy
{
	#region CarpaServer.QP.Stat

/// <summary>
///商品采购统计表录入页面
///</summary>
public class StockPtypeBuyInputServiceProxy : PageServiceProxy
{
    /// <summary>
    ///商品采购统计表录入页面
    ///</summary>
    public StockPtypeBuyInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.StockPtypeBuyInputService.ajax")
    {
    }
    
}

/// <summary>
///老板信息录入服务代理
///</summary>
public class StatBossListServiceProxy : PageServiceProxy
{
    /// <summary>
    ///老板信息录入服务代理
    ///</summary>
    public StatBossListServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.StatBossListService.ajax")
    {
    }
    
}

/// <summary>
///服务代理类
///</summary>
public class StatSaleInfoFxChartServiceProxy : PageServiceProxy
{
    /// <summary>
    ///服务代理类
    ///</summary>
    public StatSaleInfoFxChartServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.StatSaleInfoFxChartService.ajax")
    {
    }
    
}

/// <summary>
///历史缸内销价查询
///</summary>
public class HistoryBjKcXjServiceProxy : PageServiceProxy
{
    /// <summary>
    ///历史缸内销价查询
    ///</summary>
    public HistoryBjKcXjServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.HistoryBjKcXjService.ajax")
    {
    }
    
}

	#endregion

}
