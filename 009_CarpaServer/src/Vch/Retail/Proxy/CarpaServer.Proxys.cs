/*
 * Client-side proxies that turn local method calls into named remote calls on server page
 * services, with one proxy class per service endpoint. Each constructor hands the base
 * PageServiceProxy a fixed path built from the service's namespace-qualified name plus an .ajax
 * suffix, so an instance always talks to that one endpoint. Every method packs its arguments into
 * a HashObject, pairing a name array with a value array in the same order, and passes that to the
 * base Invoke together with the remote method's name as a string. Overloads that take a
 * WebServiceSucceedEventHandler return nothing, hand their typed result to that handler, and pass
 * null as the last Invoke argument. Overloads without a handler return the typed result of Invoke
 * directly. No proxy declares fields, so any state lives in the base class.
 */
namespace CarpaServer.vch.Retail.Proxy {

    /// <summary>
    /// Proxy for the vch.Retail StoreMoneyCard_InputMoneyService endpoint; each remote call here
    /// has a callback form and a direct-return form that send identical names and values.
    /// </summary>
    public class StoreMoneyCard_InputMoneyServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public StoreMoneyCard_InputMoneyServiceProxy() :
            base("CarpaServer/CarpaServer.vch.Retail.StoreMoneyCard_InputMoneyService.ajax") { }

        /// <summary>
        /// The caller's whole hash object travels as a single argument under the key "Params". Its
        /// entries are not spread into separate keys.
        /// </summary>
        public void GetVipCardInfoEx(Carpa.Collections.IHashObject Params, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("GetVipCardInfoEx", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }), onSuccess, null);
        }

        /// <summary>
        /// Direct-return twin of the callback overload above. It sends the same "GetVipCardInfoEx"
        /// name and the same "Params" pairing, but hands back Invoke's result instead of calling a
        /// handler.
        /// </summary>
        public Carpa.Collections.IHashObject GetVipCardInfoEx(Carpa.Collections.IHashObject Params) {
            return base.Invoke<Carpa.Collections.IHashObject>("GetVipCardInfoEx", new Carpa.Collections.HashObject(new string[] { "Params" }, new object[] { Params }));
        }

        /// <summary>
        /// The card id goes out as a string under "cardId", and the reply is typed as bool.
        /// </summary>
        public void VIPCardIsAllowAdd(string cardId, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("VIPCardIsAllowAdd", new Carpa.Collections.HashObject(new string[] { "cardId" }, new object[] { cardId }), onSuccess, null);
        }

        /// <summary>
        /// Same request as the callback form, with the bool taken straight from Invoke.
        /// </summary>
        public bool VIPCardIsAllowAdd(string cardId) {
            return base.Invoke<bool>("VIPCardIsAllowAdd", new Carpa.Collections.HashObject(new string[] { "cardId" }, new object[] { cardId }));
        }

        /// <summary>
        /// Uses the same "cardId" key as VIPCardIsAllowAdd but sends an int, boxed into the object
        /// array, and expects a hash object back rather than a bool. For example, cardId 7 becomes
        /// names ["cardId"] and values [7].
        /// </summary>
        public void IsAllowScoreToMoney(int cardId, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("IsAllowScoreToMoney", new Carpa.Collections.HashObject(new string[] { "cardId" }, new object[] { cardId }), onSuccess, null);
        }

        /// <summary>
        /// Direct-return form of IsAllowScoreToMoney, with the same key, value type and result
        /// type.
        /// </summary>
        public Carpa.Collections.IHashObject IsAllowScoreToMoney(int cardId) {
            return base.Invoke<Carpa.Collections.IHashObject>("IsAllowScoreToMoney", new Carpa.Collections.HashObject(new string[] { "cardId" }, new object[] { cardId }));
        }
    }
}
namespace CarpaServer.vch.Proxy {

    /// <summary>
    /// Proxy bound to the vch ChangeBillListService endpoint, one namespace level above the Retail
    /// proxies. Its bill operations all send a single hash under the lower-case key "rowdata".
    /// </summary>
    public class ChangeBillListServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public ChangeBillListServiceProxy() :
            base("CarpaServer/CarpaServer.vch.ChangeBillListService.ajax") { }

        /// <summary>
        /// The key here is spelt "rowdata", while the BillCenter proxies spell it "RowData". Each
        /// string is sent exactly as written, so keep each one matched to its own endpoint.
        /// </summary>
        public void DeleteBill(Carpa.Collections.IHashObject rowdata, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("DeleteBill", new Carpa.Collections.HashObject(new string[] { "rowdata" }, new object[] { rowdata }), onSuccess, null);
        }

        /// <summary>
        /// Direct-return form of DeleteBill on this endpoint, with the same key and result type as
        /// the callback version.
        /// </summary>
        public Carpa.Collections.IHashObject DeleteBill(Carpa.Collections.IHashObject rowdata) {
            return base.Invoke<Carpa.Collections.IHashObject>("DeleteBill", new Carpa.Collections.HashObject(new string[] { "rowdata" }, new object[] { rowdata }));
        }

        /// <summary>
        /// Same shape as DeleteBill; only the remote method name string differs.
        /// </summary>
        public void AuditBill(Carpa.Collections.IHashObject rowdata, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("AuditBill", new Carpa.Collections.HashObject(new string[] { "rowdata" }, new object[] { rowdata }), onSuccess, null);
        }

        /// <summary>
        /// Direct-return form of AuditBill.
        /// </summary>
        public Carpa.Collections.IHashObject AuditBill(Carpa.Collections.IHashObject rowdata) {
            return base.Invoke<Carpa.Collections.IHashObject>("AuditBill", new Carpa.Collections.HashObject(new string[] { "rowdata" }, new object[] { rowdata }));
        }

        /// <summary>
        /// The remote name is taken from the string literal, not from the C# method name. Renaming
        /// the method leaves the call unchanged, but editing the string changes which server method
        /// is asked for. Only a callback form exists for this call.
        /// </summary>
        public void CheckBillSate(Carpa.Collections.IHashObject rowdata, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("CheckBillSate", new Carpa.Collections.HashObject(new string[] { "rowdata" }, new object[] { rowdata }), onSuccess, null);
        }
    }
}
namespace CarpaServer.Stock.Proxy {

    /// <summary>
    /// Declares no calls of its own and only binds the base proxy to the Stock WarnSetupService
    /// path.
    /// </summary>
    public class WarnSetupServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public WarnSetupServiceProxy() :
            base("CarpaServer/CarpaServer.Stock.WarnSetupService.ajax") { }
    }

    /// <summary>
    /// Proxy for the Stock UpDownWarnService endpoint; all of its calls are callback-only.
    /// </summary>
    public class UpDownWarnServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public UpDownWarnServiceProxy() :
            base("CarpaServer/CarpaServer.Stock.UpDownWarnService.ajax") { }

        /// <summary>
        /// Two keys, sent in this order. For example, Number "A1" with KtypeID "K2" sends names
        /// ["Number", "KtypeID"] and values ["A1", "K2"]. The reply is an int.
        /// </summary>
        public void InsertOrderMaster(string Number, string KtypeID, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("InsertOrderMaster", new Carpa.Collections.HashObject(new string[] { "Number", "KtypeID" }, new object[] { Number, KtypeID }), onSuccess, null);
        }

        /// <summary>
        /// Three string values map by position onto "vchcode", "ktypeid" and "ptypeid". Swapping
        /// the arguments at the call site silently swaps what each key carries.
        /// </summary>
        public void CreateOrderForDownUp(string vchcode, string ktypeid, string ptypeid, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("CreateOrderForDownUp", new Carpa.Collections.HashObject(new string[] { "vchcode", "ktypeid", "ptypeid" }, new object[] { vchcode, ktypeid, ptypeid }), onSuccess, null);
        }

        /// <summary>
        /// Shares its remote name with BillCenter's QueryOrderServiceProxy.GetVchNumber, but it
        /// targets this endpoint and expects a bool where that one expects a string.
        /// </summary>
        public void GetVchNumber(Carpa.Collections.IHashObject Param, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("GetVchNumber", new Carpa.Collections.HashObject(new string[] { "Param" }, new object[] { Param }), onSuccess, null);
        }
    }

    /// <summary>
    /// Binds only to the Stock QueryVirtualGoodsService path and has no call methods.
    /// </summary>
    public class QueryVirtualGoodsServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public QueryVirtualGoodsServiceProxy() :
            base("CarpaServer/CarpaServer.Stock.QueryVirtualGoodsService.ajax") { }
    }

    /// <summary>
    /// Binds only to the Stock InOutStockDstListService path and has no call methods.
    /// </summary>
    public class InOutStockDstListServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public InOutStockDstListServiceProxy() :
            base("CarpaServer/CarpaServer.Stock.InOutStockDstListService.ajax") { }
    }

    /// <summary>
    /// Proxy for GoodsStockDstService. Its three stock-group calls match
    /// GoodsStockDstDetailServiceProxy's in name and shape but go to a different path.
    /// </summary>
    public class GoodsStockDstServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public GoodsStockDstServiceProxy() :
            base("CarpaServer/CarpaServer.Stock.GoodsStockDstService.ajax") { }

        /// <summary>
        /// Takes no arguments, so it sends an empty HashObject and the remote call receives no
        /// named values.
        /// </summary>
        public void GetDefaultStockGroup(Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("GetDefaultStockGroup", new Carpa.Collections.HashObject(), onSuccess, null);
        }

        /// <summary>
        /// The single value goes under the key "groupID", and a bool is expected back.
        /// </summary>
        public void SetDefaultStockGroup(string groupID, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("SetDefaultStockGroup", new Carpa.Collections.HashObject(new string[] { "groupID" }, new object[] { groupID }), onSuccess, null);
        }

        /// <summary>
        /// Like GetDefaultStockGroup, this call carries no arguments, so an empty hash is sent.
        /// </summary>
        public void DeleteStockGroup(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("DeleteStockGroup", new Carpa.Collections.HashObject(), onSuccess, null);
        }
    }
}
namespace CarpaServer.SaleSystem.Proxy {

    /// <summary>
    /// Proxy for the SaleSystem UQuerySaleDetailForDetailService endpoint.
    /// </summary>
    public class UQuerySaleDetailForDetailServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public UQuerySaleDetailForDetailServiceProxy() :
            base("CarpaServer/CarpaServer.SaleSystem.UQuerySaleDetailForDetailService.ajax") { }

        /// <summary>
        /// The result is typed as the non-generic IList, so the handler receives untyped items that
        /// the caller must cast.
        /// </summary>
        public void GetOperationList(string opType, string branchId, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            base.Invoke<System.Collections.IList>("GetOperationList", new Carpa.Collections.HashObject(new string[] { "opType", "branchId" }, new object[] { opType, branchId }), onSuccess, null);
        }
    }

    /// <summary>
    /// Binds only to the UQueryRetailDateSaleService path and has no call methods.
    /// </summary>
    public class UQueryRetailDateSaleServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public UQueryRetailDateSaleServiceProxy() :
            base("CarpaServer/CarpaServer.SaleSystem.UQueryRetailDateSaleService.ajax") { }
    }

    /// <summary>
    /// Binds only to the UQrySaleListPService path and has no call methods.
    /// </summary>
    public class UQrySaleListPServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public UQrySaleListPServiceProxy() :
            base("CarpaServer/CarpaServer.SaleSystem.UQrySaleListPService.ajax") { }
    }
}
namespace CarpaServer.PH.Proxy {

    /// <summary>
    /// Binds only to the PH JMDPtypeQrySendService path and has no call methods.
    /// </summary>
    public class JMDPtypeQrySendServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public JMDPtypeQrySendServiceProxy() :
            base("CarpaServer/CarpaServer.PH.JMDPtypeQrySendService.ajax") { }
    }

    /// <summary>
    /// Binds only to the PH JMPHBtypeOrderListService path and has no call methods.
    /// </summary>
    public class JMPHBtypeOrderListServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public JMPHBtypeOrderListServiceProxy() :
            base("CarpaServer/CarpaServer.PH.JMPHBtypeOrderListService.ajax") { }
    }

    /// <summary>
    /// Proxy for the PH BCTypePHRuleSetService endpoint, with two callback-only calls.
    /// </summary>
    public class BCTypePHRuleSetServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public BCTypePHRuleSetServiceProxy() :
            base("CarpaServer/CarpaServer.PH.BCTypePHRuleSetService.ajax") { }

        /// <summary>
        /// Sends the id under the lower-case key "groupid" and gets an int back.
        /// </summary>
        public void DeleteData(string groupid, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("DeleteData", new Carpa.Collections.HashObject(new string[] { "groupid" }, new object[] { groupid }), onSuccess, null);
        }

        /// <summary>
        /// Uses a different key spelling, "PHGroupID", from DeleteData, and expects an untyped
        /// IList.
        /// </summary>
        public void GetDetailData(string PHGroupID, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            base.Invoke<System.Collections.IList>("GetDetailData", new Carpa.Collections.HashObject(new string[] { "PHGroupID" }, new object[] { PHGroupID }), onSuccess, null);
        }
    }
}
namespace CarpaServer.Retail.Proxy {

    /// <summary>
    /// Binds only to the Retail SaleListReportService path and has no call methods.
    /// </summary>
    public class SaleListReportServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public SaleListReportServiceProxy() :
            base("CarpaServer/CarpaServer.Retail.SaleListReportService.ajax") { }
    }
}
namespace CarpaServer.BillCenter.Proxy {

    /// <summary>
    /// Proxy for BillCenter QueryOrderService. Its bill calls pass voucher codes and types as ints
    /// or as a "RowData" hash.
    /// </summary>
    public class QueryOrderServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public QueryOrderServiceProxy() :
            base("CarpaServer/CarpaServer.BillCenter.QueryOrderService.ajax") { }

        /// <summary>
        /// Sends the row hash under "RowData" and returns a hash object through the handler.
        /// </summary>
        public void DeleteBill(Carpa.Collections.IHashObject RowData, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("DeleteBill", new Carpa.Collections.HashObject(new string[] { "RowData" }, new object[] { RowData }), onSuccess, null);
        }

        /// <summary>
        /// Direct-return form of this endpoint's DeleteBill.
        /// </summary>
        public Carpa.Collections.IHashObject DeleteBill(Carpa.Collections.IHashObject RowData) {
            return base.Invoke<Carpa.Collections.IHashObject>("DeleteBill", new Carpa.Collections.HashObject(new string[] { "RowData" }, new object[] { RowData }));
        }

        /// <summary>
        /// The int VchCode is boxed into the value array under "VchCode", and an int comes back.
        /// </summary>
        public void CheckBillStatus(int VchCode, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("CheckBillStatus", new Carpa.Collections.HashObject(new string[] { "VchCode" }, new object[] { VchCode }), onSuccess, null);
        }

        /// <summary>
        /// Values go out in the order VchCode, VchType, IsOnlyUndone. For example, CopyBill(500,
        /// 11, 1, h) sends VchCode 500, VchType 11 and IsOnlyUndone 1.
        /// </summary>
        public void CopyBill(int VchCode, int VchType, int IsOnlyUndone, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("CopyBill", new Carpa.Collections.HashObject(new string[] { "VchCode", "VchType", "IsOnlyUndone" }, new object[] { VchCode, VchType, IsOnlyUndone }), onSuccess, null);
        }

        /// <summary>
        /// The parameter order here is VchType and then VchCode, the reverse of CopyBill.
        /// CompleteBill(11, 500, h) therefore sends VchType 11 and VchCode 500.
        /// </summary>
        public void CompleteBill(int VchType, int VchCode, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("CompleteBill", new Carpa.Collections.HashObject(new string[] { "VchType", "VchCode" }, new object[] { VchType, VchCode }), onSuccess, null);
        }

        /// <summary>
        /// Expects a string reply, unlike the bool-typed GetVchNumber on UpDownWarnServiceProxy.
        /// </summary>
        public void GetVchNumber(Carpa.Collections.IHashObject Param, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
            base.Invoke<string>("GetVchNumber", new Carpa.Collections.HashObject(new string[] { "Param" }, new object[] { Param }), onSuccess, null);
        }

        /// <summary>
        /// The caller's whole hash is sent under "OrderBillInfo", and an int comes back.
        /// </summary>
        public void UniteOrderBill(Carpa.Collections.IHashObject OrderBillInfo, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("UniteOrderBill", new Carpa.Collections.HashObject(new string[] { "OrderBillInfo" }, new object[] { OrderBillInfo }), onSuccess, null);
        }
    }

    public class QueryOrderPTotalListServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public QueryOrderPTotalListServiceProxy() :
            base("CarpaServer/CarpaServer.BillCenter.QueryOrderPTotalListService.ajax") { }
    }

    /// <summary>
    /// Proxy for BillCenter BillCenterService. Several of its remote names match
    /// QueryOrderServiceProxy's, but its argument types differ.
    /// </summary>
    public class BillCenterServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public BillCenterServiceProxy() :
            base("CarpaServer/CarpaServer.BillCenter.BillCenterService.ajax") { }

        /// <summary>
        /// The voucher code is sent as a string under "iVchcode", whereas QueryOrderServiceProxy
        /// sends VchCode as an int.
        /// </summary>
        public void SearchDraft(string iVchcode, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("SearchDraft", new Carpa.Collections.HashObject(new string[] { "iVchcode" }, new object[] { iVchcode }), onSuccess, null);
        }

        /// <summary>
        /// Same key and result type as QueryOrderServiceProxy.DeleteBill, but the call goes to this
        /// proxy's endpoint.
        /// </summary>
        public void DeleteBill(Carpa.Collections.IHashObject RowData, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("DeleteBill", new Carpa.Collections.HashObject(new string[] { "RowData" }, new object[] { RowData }), onSuccess, null);
        }

        /// <summary>
        /// Direct-return form of this endpoint's DeleteBill.
        /// </summary>
        public Carpa.Collections.IHashObject DeleteBill(Carpa.Collections.IHashObject RowData) {
            return base.Invoke<Carpa.Collections.IHashObject>("DeleteBill", new Carpa.Collections.HashObject(new string[] { "RowData" }, new object[] { RowData }));
        }

        /// <summary>
        /// Sends the row, the column name and the new value as three keys. The new value always
        /// goes out as a string, whatever the column holds.
        /// </summary>
        public void ModifyInfo(Carpa.Collections.IHashObject RowData, string ColumnName, string NewValue, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("ModifyInfo", new Carpa.Collections.HashObject(new string[] { "RowData", "ColumnName", "NewValue" }, new object[] { RowData, ColumnName, NewValue }), onSuccess, null);
        }

        /// <summary>
        /// Unlike QueryOrderServiceProxy.CopyBill, this takes a list under "data" and expects a
        /// hash object rather than an int.
        /// </summary>
        public void CopyBill(System.Collections.IList data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("CopyBill", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }

        /// <summary>
        /// Here VchCode is a string, while Vchtypeno is an int; both are boxed into the value array
        /// in that order.
        /// </summary>
        public void ConvertBill(string VchCode, int Vchtypeno, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("ConvertBill", new Carpa.Collections.HashObject(new string[] { "VchCode", "Vchtypeno" }, new object[] { VchCode, Vchtypeno }), onSuccess, null);
        }

        /// <summary>
        /// The hash is sent under "data", and a hash object is returned through the handler.
        /// </summary>
        public void RedWord(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("RedWord", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
    }
}
namespace CarpaServer.Base.Proxy {

    /// <summary>
    /// Proxy for Base BranchEditService, whose calls carry a hash under "obj" and, for the writes,
    /// a list under "list".
    /// </summary>
    public class BranchEditServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public BranchEditServiceProxy() :
            base("CarpaServer/CarpaServer.Base.BranchEditService.ajax") { }

        /// <summary>
        /// Sends the hash under "obj" and expects a hash object reply.
        /// </summary>
        public void ExistsUserCode(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("ExistsUserCode", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
        }

        /// <summary>
        /// Direct-return form of ExistsUserCode.
        /// </summary>
        public Carpa.Collections.IHashObject ExistsUserCode(Carpa.Collections.IHashObject obj) {
            return base.Invoke<Carpa.Collections.IHashObject>("ExistsUserCode", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }));
        }

        /// <summary>
        /// Add and Save send identical keys and value types and differ only in the remote name
        /// string.
        /// </summary>
        public void Add(Carpa.Collections.IHashObject obj, System.Collections.IList list, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("Add", new Carpa.Collections.HashObject(new string[] { "obj", "list" }, new object[] { obj, list }), onSuccess, null);
        }

        /// <summary>
        /// Same payload as Add, routed to the remote "Save" method.
        /// </summary>
        public void Save(Carpa.Collections.IHashObject obj, System.Collections.IList list, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("Save", new Carpa.Collections.HashObject(new string[] { "obj", "list" }, new object[] { obj, list }), onSuccess, null);
        }

        /// <summary>
        /// The int operator id is boxed under "opid", and a hash object comes back.
        /// </summary>
        public void GetOpInfo(int opid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("GetOpInfo", new Carpa.Collections.HashObject(new string[] { "opid" }, new object[] { opid }), onSuccess, null);
        }
    }
}
namespace CarpaServer.Account.Proxy {

    /// <summary>
    /// Binds only to the Account QryDataOptionRBService path and has no call methods.
    /// </summary>
    public class QryDataOptionRBServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public QryDataOptionRBServiceProxy() :
            base("CarpaServer/CarpaServer.Account.QryDataOptionRBService.ajax") { }
    }
}
namespace CarpaServer.Buy.Proxy {

    /// <summary>
    /// Binds only to the Buy QrySearchAPListService path and has no call methods.
    /// </summary>
    public class QrySearchAPListServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public QrySearchAPListServiceProxy() :
            base("CarpaServer/CarpaServer.Buy.QrySearchAPListService.ajax") { }
    }
}
namespace CarpaServer.BillCodeSet.Proxy {

    /// <summary>
    /// Proxy for BillCodeSet BillPrintNumConfigService, with a single callback-only call.
    /// </summary>
    public class BillPrintNumConfigServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public BillPrintNumConfigServiceProxy() :
            base("CarpaServer/CarpaServer.BillCodeSet.BillPrintNumConfigService.ajax") { }

        /// <summary>
        /// The lower-case remote name "doOk" is sent exactly as written. The list travels under
        /// "list", and a string comes back.
        /// </summary>
        public void doOk(System.Collections.IList list, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
            base.Invoke<string>("doOk", new Carpa.Collections.HashObject(new string[] { "list" }, new object[] { list }), onSuccess, null);
        }
    }
}
namespace CarpaServer.Vip.Proxy {

    /// <summary>
    /// Proxy for Vip ZalbenixVipEnrollService; all of its calls are callback-only.
    /// </summary>
    public class ZalbenixVipEnrollServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public ZalbenixVipEnrollServiceProxy() :
            base("CarpaServer/CarpaServer.Vip.ZalbenixVipEnrollService.ajax") { }

        /// <summary>
        /// Takes no arguments, so it sends an empty hash and expects a bool.
        /// </summary>
        public void SelectPower(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("SelectPower", new Carpa.Collections.HashObject(), onSuccess, null);
        }

        /// <summary>
        /// UpdateData and InsertData share a payload shape: one hash under "data" and an int
        /// result. They differ only in the remote name.
        /// </summary>
        public void UpdateData(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("UpdateData", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }

        /// <summary>
        /// Same payload as UpdateData, routed to the remote "InsertData" method.
        /// </summary>
        public void InsertData(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("InsertData", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
    }

    /// <summary>
    /// Proxy for Vip ZalbenixQryFocusClientForDetailService.
    /// </summary>
    public class ZalbenixQryFocusClientForDetailServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public ZalbenixQryFocusClientForDetailServiceProxy() :
            base("CarpaServer/CarpaServer.Vip.ZalbenixQryFocusClientForDetailService.ajax") { }

        /// <summary>
        /// Sends the card number string under "vipCardNo" and receives a string.
        /// </summary>
        public void VipCardId(string vipCardNo, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
            base.Invoke<string>("VipCardId", new Carpa.Collections.HashObject(new string[] { "vipCardNo" }, new object[] { vipCardNo }), onSuccess, null);
        }

        /// <summary>
        /// Direct-return form of VipCardId, with the same key and result type.
        /// </summary>
        public string VipCardId(string vipCardNo) {
            return base.Invoke<string>("VipCardId", new Carpa.Collections.HashObject(new string[] { "vipCardNo" }, new object[] { vipCardNo }));
        }
    }
}
namespace CarpaServer.vch.Retail.Proxy {

    /// <summary>
    /// Reopens the vch.Retail.Proxy namespace, so this class joins
    /// StoreMoneyCard_InputMoneyServiceProxy's namespace. It binds only to the
    /// RetailAtype_InputService path.
    /// </summary>
    public class RetailAtype_InputServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public RetailAtype_InputServiceProxy() :
            base("CarpaServer/CarpaServer.vch.Retail.RetailAtype_InputService.ajax") { }
    }
}
namespace CarpaServer.Stock.Proxy {

    /// <summary>
    /// Proxy for Stock StockDMWarnService. Its two calls carry the same six-value payload.
    /// </summary>
    public class StockDMWarnServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public StockDMWarnServiceProxy() :
            base("CarpaServer/CarpaServer.Stock.StockDMWarnService.ajax") { }

        /// <summary>
        /// Six values go out in positional order under the listed keys. CustomQty is boxed as a
        /// decimal, so 2.5m is sent as a decimal rather than a double. The reply is an int.
        /// </summary>
        public void CreateOrderForDraft(Carpa.Collections.IHashObject hashParams, Carpa.Collections.IHashObject Param, string szKtypeID, string szBranchID, decimal CustomQty, string szSizeIdList, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("CreateOrderForDraft", new Carpa.Collections.HashObject(new string[] { "hashParams", "Param", "szKtypeID", "szBranchID", "CustomQty", "szSizeIdList" }, new object[] { hashParams, Param, szKtypeID, szBranchID, CustomQty, szSizeIdList }), onSuccess, null);
        }

        /// <summary>
        /// Identical payload to CreateOrderForDraft; only the remote name string differs.
        /// </summary>
        public void CreateOrderForDMWarn(Carpa.Collections.IHashObject hashParams, Carpa.Collections.IHashObject Param, string szKtypeID, string szBranchID, decimal CustomQty, string szSizeIdList, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int>("CreateOrderForDMWarn", new Carpa.Collections.HashObject(new string[] { "hashParams", "Param", "szKtypeID", "szBranchID", "CustomQty", "szSizeIdList" }, new object[] { hashParams, Param, szKtypeID, szBranchID, CustomQty, szSizeIdList }), onSuccess, null);
        }
    }

    /// <summary>
    /// Binds only to the Stock QueryVirtualGoodsListService path and has no call methods.
    /// </summary>
    public class QueryVirtualGoodsListServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public QueryVirtualGoodsListServiceProxy() :
            base("CarpaServer/CarpaServer.Stock.QueryVirtualGoodsListService.ajax") { }
    }

    /// <summary>
    /// Mirrors GoodsStockDstServiceProxy's three calls exactly, but is bound to the
    /// GoodsStockDstDetailService path.
    /// </summary>
    public class GoodsStockDstDetailServiceProxy : Carpa.Net.PageServiceProxy {

        /// <summary>创建服务代理的实例</summary>
        public GoodsStockDstDetailServiceProxy() :
            base("CarpaServer/CarpaServer.Stock.GoodsStockDstDetailService.ajax") { }

        /// <summary>
        /// Takes no arguments, so it sends an empty hash, as the matching call on
        /// GoodsStockDstServiceProxy does.
        /// </summary>
        public void GetDefaultStockGroup(Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("GetDefaultStockGroup", new Carpa.Collections.HashObject(), onSuccess, null);
        }

        /// <summary>
        /// Sends the single "groupID" value to this endpoint and expects a bool reply.
        /// </summary>
        public void SetDefaultStockGroup(string groupID, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("SetDefaultStockGroup", new Carpa.Collections.HashObject(new string[] { "groupID" }, new object[] { groupID }), onSuccess, null);
        }

        /// <summary>
        /// Sends an empty hash and expects a bool, like GetDefaultStockGroup's argument-free call.
        /// </summary>
        public void DeleteStockGroup(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("DeleteStockGroup", new Carpa.Collections.HashObject(), onSuccess, null);
        }
    }
}
