/*
 * Client-side proxies that turn local method calls into calls on remote server services. Each
 * class is bound to one service by the path string it hands to its base constructor. Every method
 * packs its arguments into a new HashObject, built from an array of key strings and a parallel
 * array of values. It then passes the remote method name and that object to the inherited Invoke.
 * Most operations come as a pair: a void overload that takes a success handler typed to the
 * result, and an overload that returns the typed result directly. Classes with no methods of their
 * own add nothing beyond their path.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Stat.Proxy {
    /// <summary>
    /// Declares only the service path, so any calls made through this proxy use members inherited
    /// from PageServiceProxy.
    /// </summary>
    public class PTypePickingBillTreeServiceProxy : Carpa.Net.PageServiceProxy {
        /// <summary>
        /// The path is the prefix CarpaServer/ followed by a dotted type name and .ajax. If the
        /// matching server service moves to another name, this string must change with it, or calls
        /// from this proxy go to a path that no longer answers.
        /// </summary>
        public PTypePickingBillTreeServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.PTypePickingBillTreeService.ajax") { }
    }
}



namespace CarpaServer.QP.Pose.Proxy {
    public class PosStockInventoryMainServiceProxy : Carpa.Net.PageServiceProxy {
        public PosStockInventoryMainServiceProxy() : base("CarpaServer/CarpaServer.QP.Pose.PosStockInventoryMainService.ajax") { }
        
        /// <summary>
        /// Handler form: the bool result is given to onSuccess rather than returned. The key
        /// "posvchid" is the name the argument is sent under, independent of the C# parameter name.
        /// </summary>
        public void CheckBaseInfoIsWrong(string posvchid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool> ("CheckBaseInfoIsWrong", new Carpa.Collections.HashObject( new string[]{"posvchid"}, new object[]{posvchid}), onSuccess, null);
        }
        /// <summary>
        /// Returning form of the same remote call. It builds an identical argument object, so the
        /// two overloads have to be edited together whenever the parameter list changes.
        /// </summary>
        public bool CheckBaseInfoIsWrong(string posvchid) {
            return base.Invoke<bool> ("CheckBaseInfoIsWrong", new Carpa.Collections.HashObject( new string[]{"posvchid"}, new object[]{posvchid}));
        }

        /// <summary>
        /// The result is an int, not a bool. The proxy passes on whatever number the service
        /// returns without interpreting it.
        /// </summary>
        public void CheckPassDate(string posvchid, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int> ("CheckPassDate", new Carpa.Collections.HashObject( new string[]{"posvchid"}, new object[]{posvchid}), onSuccess, null);
        }
        public int CheckPassDate(string posvchid) {
            return base.Invoke<int> ("CheckPassDate", new Carpa.Collections.HashObject( new string[]{"posvchid"}, new object[]{posvchid}));
        }

        /// <summary>
        /// The whole bill object travels nested under the single key "bill". The reply is typed as
        /// IHashObject, and its fields are set by the service.
        /// </summary>
        public void ReturnPosToSaleBill(Carpa.Collections.IHashObject bill, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject> ("ReturnPosToSaleBill", new Carpa.Collections.HashObject( new string[]{"bill"}, new object[]{bill}), onSuccess, null);
        }
        public Carpa.Collections.IHashObject ReturnPosToSaleBill(Carpa.Collections.IHashObject bill) {
            return base.Invoke<Carpa.Collections.IHashObject> ("ReturnPosToSaleBill", new Carpa.Collections.HashObject( new string[]{"bill"}, new object[]{bill}));
        }
    }
}

namespace CarpaServer.QP.Pose.Proxy {
    /// <summary>
    /// No methods of its own; it only fixes the service path for the base class.
    /// </summary>
    public class PosStockInventoryDetailQueryServiceProxy : Carpa.Net.PageServiceProxy {
        public PosStockInventoryDetailQueryServiceProxy() : base("CarpaServer/CarpaServer.QP.Pose.PosStockInventoryDetailQueryService.ajax") { }
    }
}
namespace CarpaServer.QP.Pose.Proxy {
    public class PosRetailCashEditServiceProxy : Carpa.Net.PageServiceProxy {
        public PosRetailCashEditServiceProxy() : base("CarpaServer/CarpaServer.QP.Pose.PosRetailCashEditService.ajax") { }
        
        /// <summary>
        /// Takes no arguments, so an empty HashObject is sent. The reply is an untyped IList whose
        /// element shape the proxy does not check.
        /// </summary>
        public void GetBankInfo(Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess) {
            base.Invoke<IList> ("GetBankInfo", new Carpa.Collections.HashObject(), onSuccess, null);
        }
        public IList GetBankInfo() {
            return base.Invoke<IList> ("GetBankInfo", new Carpa.Collections.HashObject());
        }


        /// <summary>
        /// Sends stypeid under the key "stypeid" and expects a bool back.
        /// </summary>
        public void CheckPosSaleSet(string stypeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool> ("CheckPosSaleSet", new Carpa.Collections.HashObject( new string[]{"stypeid"}, new object[]{stypeid}), onSuccess, null);
        }
        public bool CheckPosSaleSet(string stypeid) {
            return base.Invoke<bool> ("CheckPosSaleSet", new Carpa.Collections.HashObject( new string[]{"stypeid"}, new object[]{stypeid}));
        }

        /// <summary>
        /// The remote method is selected by the string "Sava" as spelled here, not by the C# method
        /// name. Renaming one without the other breaks the link between them.
        /// </summary>
        public void Sava(Carpa.Collections.IHashObject pdata, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool> ("Sava", new Carpa.Collections.HashObject( new string[]{"pdata"}, new object[]{pdata}), onSuccess, null);
        }
        public bool Sava(Carpa.Collections.IHashObject pdata) {
            return base.Invoke<bool> ("Sava", new Carpa.Collections.HashObject( new string[]{"pdata"}, new object[]{pdata}));
        }
    }
}

namespace CarpaServer.QP.Pose.Proxy {
    /// <summary>
    /// Carries a Sava pair with the same shape as PosRetailCashEditServiceProxy. Because the path
    /// differs, the two classes reach different services.
    /// </summary>
    public class PoseRegisterEditServiceProxy : Carpa.Net.PageServiceProxy {
        public PoseRegisterEditServiceProxy() : base("CarpaServer/CarpaServer.QP.Pose.PoseRegisterEditService.ajax") { }

        /// <summary>
        /// Sends usercode under "usercode" and expects a bool.
        /// </summary>
        public void CheckUserCode(string usercode, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool> ("CheckUserCode", new Carpa.Collections.HashObject( new string[]{"usercode"}, new object[]{usercode}), onSuccess, null);
        }
        public bool CheckUserCode(string usercode) {
            return base.Invoke<bool> ("CheckUserCode", new Carpa.Collections.HashObject( new string[]{"usercode"}, new object[]{usercode}));
        }

        /// <summary>
        /// Returns an untyped IList for the given stypeid. The element shape is not checked here.
        /// </summary>
        public void GetStockInfo(string stypeid, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess) {
            base.Invoke<IList> ("GetStockInfo", new Carpa.Collections.HashObject( new string[]{"stypeid"}, new object[]{stypeid}), onSuccess, null);
        }
        public IList GetStockInfo(string stypeid) {
            return base.Invoke<IList> ("GetStockInfo", new Carpa.Collections.HashObject( new string[]{"stypeid"}, new object[]{stypeid}));
        }

        /// <summary>
        /// The two arrays pair up by position: "stypeid" goes with stypeid and "ktypeid" with
        /// ktypeid. Reordering only one of the arrays would send each id under the other's name.
        /// </summary>
        public void CheckStockIsStype(string stypeid, string ktypeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool> ("CheckStockIsStype", new Carpa.Collections.HashObject( new string[]{"stypeid", "ktypeid"}, new object[]{stypeid, ktypeid}), onSuccess, null);
        }
        public bool CheckStockIsStype(string stypeid, string ktypeid) {
            return base.Invoke<bool> ("CheckStockIsStype", new Carpa.Collections.HashObject( new string[]{"stypeid", "ktypeid"}, new object[]{stypeid, ktypeid}));
        }

        public void Sava(Carpa.Collections.IHashObject pdata, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool> ("Sava", new Carpa.Collections.HashObject( new string[]{"pdata"}, new object[]{pdata}), onSuccess, null);
        }
        public bool Sava(Carpa.Collections.IHashObject pdata) {
            return base.Invoke<bool> ("Sava", new Carpa.Collections.HashObject( new string[]{"pdata"}, new object[]{pdata}));
        }
    }
}

namespace CarpaServer.Proxy {
    /// <summary>
    /// Path and method names use the spelling Modfly as it stands. Those strings are what reach the
    /// server.
    /// </summary>
    public class ModflyOperatorPasswordServiceProxy : Carpa.Net.PageServiceProxy {
        public ModflyOperatorPasswordServiceProxy() : base("CarpaServer/CarpaServer.ModflyOperatorPasswordService.ajax") { }

        /// <summary>
        /// Offers only the handler form. There is no returning overload, so callers must take the
        /// IHashObject result inside onSuccess.
        /// </summary>
        public void ModflyPassword(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject> ("ModflyPassword", new Carpa.Collections.HashObject( new string[]{"data"}, new object[]{data}), onSuccess, null);
        }
    }
}

namespace CarpaServer.PriceProtect.Proxy {
    /// <summary>
    /// Handler-only proxy with a single operation.
    /// </summary>
    public class PTypeDbmSetServiceProxy : Carpa.Net.PageServiceProxy {
        public PTypeDbmSetServiceProxy() : base("CarpaServer/CarpaServer.PriceProtect.PTypeDbmSetService.ajax") { }
        
        /// <summary>
        /// The argument object is nested under "obj", and the int result arrives only through
        /// onSuccess.
        /// </summary>
        public void DelData(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int> ("DelData", new Carpa.Collections.HashObject( new string[]{"obj"}, new object[]{obj}), onSuccess, null);
        }
    }
}




namespace CarpaServer.PriceInfo.Proxy {
    public class ProductPriceUpdateServiceProxy : Carpa.Net.PageServiceProxy {
        public ProductPriceUpdateServiceProxy() : base("CarpaServer/CarpaServer.PriceInfo.ProductPriceUpdateService.ajax") { }

        /// <summary>
        /// Sends the data object under "data" and expects a bool through the handler.
        /// </summary>
        public void Save(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool> ("Save", new Carpa.Collections.HashObject( new string[]{"data"}, new object[]{data}), onSuccess, null);
        }
        /// <summary>
        /// Returning form of Save, with the same key and the same remote name.
        /// </summary>
        public bool Save(Carpa.Collections.IHashObject data) {
            return base.Invoke<bool> ("Save", new Carpa.Collections.HashObject( new string[]{"data"}, new object[]{data}));
        }
    }
}

namespace CarpaServer.OtherInOutBill.Proxy {
    /// <summary>
    /// Path-only proxy; it has no methods of its own.
    /// </summary>
    public class OtherInOutlineServiceProxy : Carpa.Net.PageServiceProxy {
        public OtherInOutlineServiceProxy() : base("CarpaServer/CarpaServer.OtherInOutBill.OtherInOutlineService.ajax") { }
    }
}
namespace CarpaServer.OtherInOutBill.Proxy {
    /// <summary>
    /// Derives from GoodsBillServiceProxy rather than PageServiceProxy and hands its own path to
    /// that base's constructor.
    /// </summary>
    public class OtherInBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy {
        public OtherInBillServiceProxy() : base("CarpaServer/CarpaServer.OtherInOutBill.OtherInBillService.ajax") { }
    }
}

namespace CarpaServer.NewOA.Proxy {
    /// <summary>
    /// Builds on OAUtilsClientServiceProxy, passing this class's path to its constructor. It adds
    /// no members.
    /// </summary>
    public class BBS_PersonalLeftMenuServiceProxy : OAUtilsClientServiceProxy {
        public BBS_PersonalLeftMenuServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_PersonalLeftMenuService.ajax") { }
    }
}

namespace CarpaServer.Help.Proxy {
    public class NotePadServiceProxy : Carpa.Net.PageServiceProxy {
        public NotePadServiceProxy() : base("CarpaServer/CarpaServer.Help.NotePadService.ajax") { }
        
        /// <summary>
        /// The DateTime is boxed into the value array as is. How it is serialised, including its
        /// time part, is left to Invoke.
        /// </summary>
        public void GetNotes(DateTime date, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess) {
            base.Invoke<IList> ("GetNotes", new Carpa.Collections.HashObject( new string[]{"date"}, new object[]{date}), onSuccess, null);
        }
        public IList GetNotes(DateTime date) {
            return base.Invoke<IList> ("GetNotes", new Carpa.Collections.HashObject( new string[]{"date"}, new object[]{date}));
        }

        /// <summary>
        /// Uses the non-generic Invoke and handler, so no typed result is read back for this call.
        /// </summary>
        public void SaveData(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            base.Invoke ("SaveData", new Carpa.Collections.HashObject( new string[]{"data"}, new object[]{data}), onSuccess, null);
        }
    }
}

namespace CarpaServer.DocManagement.Proxy {
    public class DocShowServiceProxy : Carpa.Net.PageServiceProxy {
        public DocShowServiceProxy() : base("CarpaServer/CarpaServer.DocManagement.DocShowService.ajax") { }

        /// <summary>
        /// The int id is boxed under "id", and the reply is a string. The remote name includes the
        /// trailing 1 exactly as written.
        /// </summary>
        public void GetXpsFileName1(int id, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
            base.Invoke<string> ("GetXpsFileName1", new Carpa.Collections.HashObject( new string[]{"id"}, new object[]{id}), onSuccess, null);
        }
        public string GetXpsFileName1(int id) {
            return base.Invoke<string> ("GetXpsFileName1", new Carpa.Collections.HashObject( new string[]{"id"}, new object[]{id}));
        }
    }
}

namespace CarpaServer.Common.Proxy {
    public class SelectUnitEditServiceProxy : Carpa.Net.PageServiceProxy {
        public SelectUnitEditServiceProxy() : base("CarpaServer/CarpaServer.Common.SelectUnitEditService.ajax") { }
        
        /// <summary>
        /// The remote name "selectUnitEdit" starts in lower case, unlike most names here. The
        /// string must stay spelled this way to reach the same operation.
        /// </summary>
        public void selectUnitEdit(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            base.Invoke<int> ("selectUnitEdit", new Carpa.Collections.HashObject( new string[]{"data"}, new object[]{data}), onSuccess, null);
        }
    }
}

namespace CarpaServer.Common.Proxy {
    /// <summary>
    /// Path-only proxy.
    /// </summary>
    public class NewAtypeSelectorServiceProxy : Carpa.Net.PageServiceProxy {
        public NewAtypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.NewAtypeSelectorService.ajax") { }
    }
}

namespace CarpaServer.Commission.Proxy {
    public class CommissionInitEditGridServiceProxy : Carpa.Net.PageServiceProxy {
        public CommissionInitEditGridServiceProxy() : base("CarpaServer/CarpaServer.Commission.CommissionInitEditGridService.ajax") { }
        
        /// <summary>
        /// The five keys map to the arguments by position. For example, calling with ("P1", "B1",
        /// "T", "S1", 0) sends ptypeid=P1, btypeid=B1, type=T, stypeid=S1, state=0.
        /// </summary>
        public void QueryCommissionInitPtypeBaseInfo(string ptypeid, string btypeid, string type, string stypeid, int state, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject> ("QueryCommissionInitPtypeBaseInfo", new Carpa.Collections.HashObject( new string[]{"ptypeid", "btypeid", "type", "stypeid", "state"}, new object[]{ptypeid, btypeid, type, stypeid, state}), onSuccess, null);
        }
        /// <summary>
        /// Returning form; it must keep the same key order as the handler form above.
        /// </summary>
        public Carpa.Collections.IHashObject QueryCommissionInitPtypeBaseInfo(string ptypeid, string btypeid, string type, string stypeid, int state) {
            return base.Invoke<Carpa.Collections.IHashObject> ("QueryCommissionInitPtypeBaseInfo", new Carpa.Collections.HashObject( new string[]{"ptypeid", "btypeid", "type", "stypeid", "state"}, new object[]{ptypeid, btypeid, type, stypeid, state}));
        }

        /// <summary>
        /// Unlike the previous method, the keys here are camel-cased (pTypeId, bTypeId, sTypeId)
        /// and put sTypeId before type. Callers must not reuse the argument order of
        /// QueryCommissionInitPtypeBaseInfo, or the "type" and stypeid values land under the wrong
        /// keys.
        /// </summary>
        public void QueryCommissionInitDetail(string pTypeId, string bTypeId, string sTypeId, string type, int state, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess) {
            base.Invoke<IList> ("QueryCommissionInitDetail", new Carpa.Collections.HashObject( new string[]{"pTypeId", "bTypeId", "sTypeId", "type", "state"}, new object[]{pTypeId, bTypeId, sTypeId, type, state}), onSuccess, null);
        }
        public IList QueryCommissionInitDetail(string pTypeId, string bTypeId, string sTypeId, string type, int state) {
            return base.Invoke<IList> ("QueryCommissionInitDetail", new Carpa.Collections.HashObject( new string[]{"pTypeId", "bTypeId", "sTypeId", "type", "state"}, new object[]{pTypeId, bTypeId, sTypeId, type, state}));
        }

        /// <summary>
        /// Sends a single id under "ktypeId" and returns an IHashObject.
        /// </summary>
        public void QueryDefaultCargo(string ktypeId, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject> ("QueryDefaultCargo", new Carpa.Collections.HashObject( new string[]{"ktypeId"}, new object[]{ktypeId}), onSuccess, null);
        }
        public Carpa.Collections.IHashObject QueryDefaultCargo(string ktypeId) {
            return base.Invoke<Carpa.Collections.IHashObject> ("QueryDefaultCargo", new Carpa.Collections.HashObject( new string[]{"ktypeId"}, new object[]{ktypeId}));
        }

        /// <summary>
        /// The two keys are "data" and "isGridVisible", with the bool boxed beside the data object.
        /// Only the handler form exists.
        /// </summary>
        public void Save(Carpa.Collections.IHashObject data, bool isGridVisible, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool> ("Save", new Carpa.Collections.HashObject( new string[]{"data", "isGridVisible"}, new object[]{data, isGridVisible}), onSuccess, null);
        }
    }
}


namespace CarpaServer.CarMgr.Proxy {
    /// <summary>
    /// Like OtherInBillServiceProxy, it derives from GoodsBillServiceProxy and passes its own path
    /// up. It also adds two operations of its own.
    /// </summary>
    public class CarUseRegisterServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy { 
        public CarUseRegisterServiceProxy() : base("CarpaServer/CarpaServer.CarMgr.CarUseRegisterService.ajax") { }
        
        /// <summary>
        /// The int typeid is boxed under "typeid", and an IHashObject comes back.
        /// </summary>
        public void DoSql(int typeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject> ("DoSql", new Carpa.Collections.HashObject( new string[]{"typeid"}, new object[]{typeid}), onSuccess, null);
        }
        public Carpa.Collections.IHashObject DoSql(int typeid) {
            return base.Invoke<Carpa.Collections.IHashObject> ("DoSql", new Carpa.Collections.HashObject( new string[]{"typeid"}, new object[]{typeid}));
        }

        /// <summary>
        /// Sends the plate number string under "platenumber" and returns an untyped IList.
        /// </summary>
        public void SelectCar(string platenumber, Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess) {
            base.Invoke<IList> ("SelectCar", new Carpa.Collections.HashObject( new string[]{"platenumber"}, new object[]{platenumber}), onSuccess, null);
        }
        public IList SelectCar(string platenumber) {
            return base.Invoke<IList> ("SelectCar", new Carpa.Collections.HashObject( new string[]{"platenumber"}, new object[]{platenumber}));
        }
    }
}


namespace CarpaServer.Buy.Proxy {
    public class BuyRequestProduceBillServiceProxy : Carpa.Net.PageServiceProxy {
        public BuyRequestProduceBillServiceProxy() : base("CarpaServer/CarpaServer.Buy.BuyRequestProduceBillService.ajax") { }
        
        /// <summary>
        /// The id list travels as one string under "Idlists". The proxy neither splits nor checks
        /// it, and the non-generic handler carries no result.
        /// </summary>
        public void AutoCompare(string Idlists, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            base.Invoke ("AutoCompare", new Carpa.Collections.HashObject( new string[]{"Idlists"}, new object[]{Idlists}), onSuccess, null);
        }

        /// <summary>
        /// Sends the data object and the same Idlists string as two keys, and returns a string
        /// through the handler.
        /// </summary>
        public void ProduceOrderBill(Carpa.Collections.IHashObject data, string Idlists, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
            base.Invoke<string> ("ProduceOrderBill", new Carpa.Collections.HashObject( new string[]{"data", "Idlists"}, new object[]{data, Idlists}), onSuccess, null);
        }

        /// <summary>
        /// Same argument shape as AutoCompare, but aimed at "ClearRequestBill".
        /// </summary>
        public void ClearRequestBill(string Idlists, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            base.Invoke ("ClearRequestBill", new Carpa.Collections.HashObject( new string[]{"Idlists"}, new object[]{Idlists}), onSuccess, null);
        }

        /// <summary>
        /// Accepts the id list as a single string under "ptypeidlist" and expects a bool.
        /// </summary>
        public void PtypeIsStopBuy(string ptypeidlist, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool> ("PtypeIsStopBuy", new Carpa.Collections.HashObject( new string[]{"ptypeidlist"}, new object[]{ptypeidlist}), onSuccess, null);
        }
        public bool PtypeIsStopBuy(string ptypeidlist) {
            return base.Invoke<bool> ("PtypeIsStopBuy", new Carpa.Collections.HashObject( new string[]{"ptypeidlist"}, new object[]{ptypeidlist}));
        }
    }
}

namespace CarpaServer.Base.Proxy {
    /// <summary>
    /// Path-only proxy.
    /// </summary>
    public class SearchPtypeItemServiceProxy : Carpa.Net.PageServiceProxy {
        public SearchPtypeItemServiceProxy() : base("CarpaServer/CarpaServer.Base.SearchPtypeItemService.ajax") { }
    }
}
namespace CarpaServer.Base.Proxy {
    /// <summary>
    /// Path-only proxy.
    /// </summary>
    public class SearchCustomItemServiceProxy : Carpa.Net.PageServiceProxy {
        public SearchCustomItemServiceProxy() : base("CarpaServer/CarpaServer.Base.SearchCustomItemService.ajax") { }
    }
}
namespace CarpaServer.QP.Pose.Proxy {
    public class PosFlowReceiptQueryServiceProxy : Carpa.Net.PageServiceProxy {
        public PosFlowReceiptQueryServiceProxy() : base("CarpaServer/CarpaServer.QP.Pose.PosFlowReceiptQueryService.ajax") { }
        
        /// <summary>
        /// The whole IList is sent under the key "List" as one value, not expanded into separate
        /// keys.
        /// </summary>
        public void CombineBill(IList List, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            base.Invoke ("CombineBill", new Carpa.Collections.HashObject( new string[]{"List"}, new object[]{List}), onSuccess, null);
        }
    }
}
namespace CarpaServer.Vch.Proxy {
    /// <summary>
    /// Path-only proxy.
    /// </summary>
    public class ExpressPrintAllSelectShowServiceProxy : Carpa.Net.PageServiceProxy {
        public ExpressPrintAllSelectShowServiceProxy() : base("CarpaServer/CarpaServer.Vch.ExpressPrintAllSelectShowService.ajax") { }
    }
}
namespace CarpaServer.Vch.Proxy {
    /// <summary>
    /// Path-only proxy.
    /// </summary>
    public class CouponManageInputServiceProxy : Carpa.Net.PageServiceProxy {
        public CouponManageInputServiceProxy() : base("CarpaServer/CarpaServer.Vch.CouponManageInputService.ajax") { }
    }
}

namespace CarpaServer.Vch.Combination.Proxy {
    /// <summary>
    /// Path-only proxy.
    /// </summary>
    public class CombinationStockInputServiceProxy : Carpa.Net.PageServiceProxy {
        public CombinationStockInputServiceProxy() : base("CarpaServer/CarpaServer.Vch.Combination.CombinationStockInputService.ajax") { }
    }
}
namespace CarpaServer.Tray.Proxy {
    public class ShrinkFileLogServiceProxy : Carpa.Net.PageServiceProxy {
        public ShrinkFileLogServiceProxy() : base("CarpaServer/CarpaServer.Tray.ShrinkFileLogService.ajax") { }
        
        /// <summary>
        /// No arguments, so an empty HashObject is sent. The list of databases comes back as an
        /// untyped IList.
        /// </summary>
        public void GetDataBases(Carpa.Net.WebServiceSucceedEventHandler<IList> onSuccess) {
            base.Invoke<IList> ("GetDataBases", new Carpa.Collections.HashObject(), onSuccess, null);
        }
        public IList GetDataBases() {
            return base.Invoke<IList> ("GetDataBases", new Carpa.Collections.HashObject());
        }

        /// <summary>
        /// Handler form of a call with no result; dbName is sent under "dbName".
        /// </summary>
        public void ShrinkLog(string dbName, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
            base.Invoke ("ShrinkLog", new Carpa.Collections.HashObject( new string[]{"dbName"}, new object[]{dbName}), onSuccess, null);
        }
        /// <summary>
        /// Returning form of a call with no result. It uses the two-argument Invoke and returns
        /// nothing, differing from the handler form only in dropping the handler and the trailing
        /// null.
        /// </summary>
        public void ShrinkLog(string dbName) {
            base.Invoke ("ShrinkLog", new Carpa.Collections.HashObject( new string[]{"dbName"}, new object[]{dbName}));
        }
    }
}
