/*
 * Client-side proxies that each stand for one server page service and expose its operations as
 * ordinary method calls. Each proxy class passes its service path to the PageServiceProxy base
 * once, in its constructor. Each operation method then builds a HashObject from string keys and
 * argument values and hands the operation name and that object to the base Invoke, typed with the
 * expected result. Most operations come in pairs: one overload takes a success handler and returns
 * void, and the other returns Invoke's typed result directly. None of these classes declares
 * fields, so all per-proxy state is whatever the base keeps from the constructor.
 */
namespace CarpaServer.Tray.Proxy {

	using Carpa.Collections;
	using Carpa.Net;
	
	/// <summary>
	/// Proxy for the account-adding service; every operation below pairs its operation name with
	/// the path set in this class's constructor.
	/// </summary>
	public class AddAccountServiceProxy : PageServiceProxy {

		/// <summary>
		/// The path given to the base is the only setting this constructor makes, so editing it
		/// changes the target of every operation in the class at once.
		/// </summary>
		public AddAccountServiceProxy()
			: base("CarpaServer/CarpaServer.Tray.AddAccountService.ajax") { }

		/// <summary>
		/// Operations without inputs still pass a new, empty HashObject rather than null, so Invoke
		/// always receives an argument container even when there is nothing to send.
		/// </summary>
		public void IsWebHostSepre(WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			base.Invoke<System.Boolean>("IsWebHostSepre", new HashObject(), onSuccess);
		}

		/// <summary>
		/// Same operation name and same empty argument set as the handler overload above; this form
		/// returns the Boolean from Invoke to the caller instead of passing it to a handler.
		/// </summary>
		public System.Boolean IsWebHostSepre() {
			return base.Invoke<System.Boolean>("IsWebHostSepre", new HashObject());
		}

		/// <summary>
		/// The argument goes in under the key string "pdata". That string, not the C# parameter
		/// name, is what the HashObject carries, so renaming the parameter has no effect on the
		/// call but editing the string changes what Invoke receives.
		/// </summary>
		public void AddAccount(IHashObject pdata, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			base.Invoke<System.Boolean>("AddAccount", new HashObject(new [] {"pdata"}, new [] {pdata}), onSuccess);
		}

		public System.Boolean AddAccount(IHashObject pdata) {
			return base.Invoke<System.Boolean>("AddAccount", new HashObject(new [] {"pdata"}, new [] {pdata}));
		}

		/// <summary>
		/// Unlike most checks in this class, IsCorrectDatabase is invoked with a String result
		/// type, so callers get text back rather than a true/false answer.
		/// </summary>
		public void IsCorrectDatabase(System.String database, WebServiceSucceedEventHandler<System.String> onSuccess) {
			base.Invoke<System.String>("IsCorrectDatabase", new HashObject(new [] {"database"}, new [] {database}), onSuccess);
		}

		public System.String IsCorrectDatabase(System.String database) {
			return base.Invoke<System.String>("IsCorrectDatabase", new HashObject(new [] {"database"}, new [] {database}));
		}

		/// <summary>
		/// The single string argument is keyed "path"; null is passed through as-is, since no check
		/// is made here.
		/// </summary>
		public void IsOverLength(System.String path, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			base.Invoke<System.Boolean>("IsOverLength", new HashObject(new [] {"path"}, new [] {path}), onSuccess);
		}

		public System.Boolean IsOverLength(System.String path) {
			return base.Invoke<System.Boolean>("IsOverLength", new HashObject(new [] {"path"}, new [] {path}));
		}

		public void ExistAccount(IHashObject pdata, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			base.Invoke<System.Boolean>("ExistAccount", new HashObject(new [] {"pdata"}, new [] {pdata}), onSuccess);
		}

		public System.Boolean ExistAccount(IHashObject pdata) {
			return base.Invoke<System.Boolean>("ExistAccount", new HashObject(new [] {"pdata"}, new [] {pdata}));
		}

		/// <summary>
		/// getDirectory, getBakPath and getNewBakPath all take no input and differ only in the
		/// operation name sent, each yielding a String.
		/// </summary>
		public void getDirectory(WebServiceSucceedEventHandler<System.String> onSuccess) {
			base.Invoke<System.String>("getDirectory", new HashObject(), onSuccess);
		}

		public System.String getDirectory() {
			return base.Invoke<System.String>("getDirectory", new HashObject());
		}

		public void getBakPath(WebServiceSucceedEventHandler<System.String> onSuccess) {
			base.Invoke<System.String>("getBakPath", new HashObject(), onSuccess);
		}

		public System.String getBakPath() {
			return base.Invoke<System.String>("getBakPath", new HashObject());
		}

		/// <summary>
		/// The int is placed in an explicit object array because an inferred int[] cannot be
		/// treated as an object array, as string and interface arrays can through array covariance.
		/// For example, GetBakFilePath(2) builds keys {"type"} and values {2} with the 2 boxed.
		/// </summary>
		public void GetBakFilePath(System.Int32 type, WebServiceSucceedEventHandler<System.String> onSuccess) {
			base.Invoke<System.String>("GetBakFilePath", new HashObject(new [] {"type"}, new object[] {type}), onSuccess);
		}

		public System.String GetBakFilePath(System.Int32 type) {
			return base.Invoke<System.String>("GetBakFilePath", new HashObject(new [] {"type"}, new object[] {type}));
		}

		public void getNewBakPath(WebServiceSucceedEventHandler<System.String> onSuccess) {
			base.Invoke<System.String>("getNewBakPath", new HashObject(), onSuccess);
		}

		public System.String getNewBakPath() {
			return base.Invoke<System.String>("getNewBakPath", new HashObject());
		}

		/// <summary>
		/// PathExists, DataExists and DirectoryExists all send one value under the same key
		/// "datFileName" and differ only in the operation name passed to Invoke.
		/// </summary>
		public void PathExists(System.String datFileName, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			base.Invoke<System.Boolean>("PathExists", new HashObject(new [] {"datFileName"}, new [] {datFileName}), onSuccess);
		}

		public System.Boolean PathExists(System.String datFileName) {
			return base.Invoke<System.Boolean>("PathExists", new HashObject(new [] {"datFileName"}, new [] {datFileName}));
		}

		public void DataExists(System.String datFileName, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			base.Invoke<System.Boolean>("DataExists", new HashObject(new [] {"datFileName"}, new [] {datFileName}), onSuccess);
		}

		public System.Boolean DataExists(System.String datFileName) {
			return base.Invoke<System.Boolean>("DataExists", new HashObject(new [] {"datFileName"}, new [] {datFileName}));
		}

		public void DirectoryExists(System.String datFileName, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			base.Invoke<System.Boolean>("DirectoryExists", new HashObject(new [] {"datFileName"}, new [] {datFileName}), onSuccess);
		}

		public System.Boolean DirectoryExists(System.String datFileName) {
			return base.Invoke<System.Boolean>("DirectoryExists", new HashObject(new [] {"datFileName"}, new [] {datFileName}));
		}

	}

	/// <summary>
	/// Proxy for the account-management service; its operations carry account data mostly as
	/// IHashObject values under the key "pdata", and their results are Booleans, Int32s, Strings or
	/// lists.
	/// </summary>
	public class accountManageServiceProxy : PageServiceProxy {

		/// <summary>
		/// As with the other proxies, this path is the only configuration, and all operations in
		/// this class are paired with it.
		/// </summary>
		public accountManageServiceProxy()
			: base("CarpaServer/CarpaServer.Tray.accountManageService.ajax") { }

		/// <summary>
		/// Servers and SetReport exist only in handler form, so there is no overload that hands
		/// their result straight back to the caller.
		/// </summary>
		public void Servers(System.String curdb, WebServiceSucceedEventHandler<System.String> onSuccess) {
			base.Invoke<System.String>("Servers", new HashObject(new [] {"curdb"}, new [] {curdb}), onSuccess);
		}

		/// <summary>
		/// curdb, rid and sid mix a string with two ints, so the values are written as an explicit
		/// object array and the ints are boxed. The keys and values are listed in the same order,
		/// so SetReport("x", 1, 2) sends curdb "x", rid 1 and sid 2; reordering one array without
		/// the other would mismatch them.
		/// </summary>
		public void SetReport(System.String curdb, System.Int32 rid, System.Int32 sid, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			base.Invoke<System.Boolean>("SetReport", new HashObject(new [] {"curdb", "rid", "sid"}, new object[] {curdb, rid, sid}), onSuccess);
		}

		public void GetIsNewVerison(IHashObject data, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			base.Invoke<System.Boolean>("GetIsNewVerison", new HashObject(new [] {"data"}, new [] {data}), onSuccess);
		}

		public System.Boolean GetIsNewVerison(IHashObject data) {
			return base.Invoke<System.Boolean>("GetIsNewVerison", new HashObject(new [] {"data"}, new [] {data}));
		}

		/// <summary>
		/// GetAccount is invoked with the non-generic IList as its result type, so elements come
		/// back untyped and callers must cast them.
		/// </summary>
		public void GetAccount(System.String type, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			base.Invoke<System.Collections.IList>("GetAccount", new HashObject(new [] {"type"}, new [] {type}), onSuccess);
		}

		public System.Collections.IList GetAccount(System.String type) {
			return base.Invoke<System.Collections.IList>("GetAccount", new HashObject(new [] {"type"}, new [] {type}));
		}

		public void delAccount(IHashObject pdata, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			base.Invoke<System.Boolean>("delAccount", new HashObject(new [] {"pdata"}, new [] {pdata}), onSuccess);
		}

		public System.Boolean delAccount(IHashObject pdata) {
			return base.Invoke<System.Boolean>("delAccount", new HashObject(new [] {"pdata"}, new [] {pdata}));
		}

		public void ModflyActived(IHashObject pdata, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			base.Invoke<System.Boolean>("ModflyActived", new HashObject(new [] {"pdata"}, new [] {pdata}), onSuccess);
		}

		public System.Boolean ModflyActived(IHashObject pdata) {
			return base.Invoke<System.Boolean>("ModflyActived", new HashObject(new [] {"pdata"}, new [] {pdata}));
		}

		public void DisplayAccount(IHashObject pdata, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			base.Invoke<System.Boolean>("DisplayAccount", new HashObject(new [] {"pdata"}, new [] {pdata}), onSuccess);
		}

		public System.Boolean DisplayAccount(IHashObject pdata) {
			return base.Invoke<System.Boolean>("DisplayAccount", new HashObject(new [] {"pdata"}, new [] {pdata}));
		}

		/// <summary>
		/// ExistAccount has the same name and key as the operation in AddAccountServiceProxy, but
		/// here it is paired with this class's service path.
		/// </summary>
		public void ExistAccount(IHashObject pdata, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			base.Invoke<System.Boolean>("ExistAccount", new HashObject(new [] {"pdata"}, new [] {pdata}), onSuccess);
		}

		public System.Boolean ExistAccount(IHashObject pdata) {
			return base.Invoke<System.Boolean>("ExistAccount", new HashObject(new [] {"pdata"}, new [] {pdata}));
		}

		/// <summary>
		/// UpRemove and DownRemove each send two objects in one HashObject under separate keys,
		/// "pdata" and "tdata", in that order.
		/// </summary>
		public void UpRemove(IHashObject pdata, IHashObject tdata, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			base.Invoke<System.Boolean>("UpRemove", new HashObject(new [] {"pdata", "tdata"}, new [] {pdata, tdata}), onSuccess);
		}

		public System.Boolean UpRemove(IHashObject pdata, IHashObject tdata) {
			return base.Invoke<System.Boolean>("UpRemove", new HashObject(new [] {"pdata", "tdata"}, new [] {pdata, tdata}));
		}

		public void DownRemove(IHashObject pdata, IHashObject tdata, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			base.Invoke<System.Boolean>("DownRemove", new HashObject(new [] {"pdata", "tdata"}, new [] {pdata, tdata}), onSuccess);
		}

		public System.Boolean DownRemove(IHashObject pdata, IHashObject tdata) {
			return base.Invoke<System.Boolean>("DownRemove", new HashObject(new [] {"pdata", "tdata"}, new [] {pdata, tdata}));
		}

		/// <summary>
		/// UpDateDatabase expects an Int32 result, and its single argument is sent under the key
		/// "has".
		/// </summary>
		public void UpDateDatabase(IHashObject has, WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			base.Invoke<System.Int32>("UpDateDatabase", new HashObject(new [] {"has"}, new [] {has}), onSuccess);
		}

		public System.Int32 UpDateDatabase(IHashObject has) {
			return base.Invoke<System.Int32>("UpDateDatabase", new HashObject(new [] {"has"}, new [] {has}));
		}

		/// <summary>
		/// Same operation name and empty argument set as in AddAccountServiceProxy, but sent
		/// together with this class's own path.
		/// </summary>
		public void IsWebHostSepre(WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			base.Invoke<System.Boolean>("IsWebHostSepre", new HashObject(), onSuccess);
		}

		public System.Boolean IsWebHostSepre() {
			return base.Invoke<System.Boolean>("IsWebHostSepre", new HashObject());
		}

		/// <summary>
		/// backupData and UpDatesysdata both send the string under the key "basename"; the first
		/// yields a String, the second a Boolean.
		/// </summary>
		public void backupData(System.String basename, WebServiceSucceedEventHandler<System.String> onSuccess) {
			base.Invoke<System.String>("backupData", new HashObject(new [] {"basename"}, new [] {basename}), onSuccess);
		}

		public System.String backupData(System.String basename) {
			return base.Invoke<System.String>("backupData", new HashObject(new [] {"basename"}, new [] {basename}));
		}

		public void UpDatesysdata(System.String basename, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			base.Invoke<System.Boolean>("UpDatesysdata", new HashObject(new [] {"basename"}, new [] {basename}), onSuccess);
		}

		public System.Boolean UpDatesysdata(System.String basename) {
			return base.Invoke<System.Boolean>("UpDatesysdata", new HashObject(new [] {"basename"}, new [] {basename}));
		}

		/// <summary>
		/// deletesql uses the non-generic Invoke and handler, so neither overload produces a result
		/// value for the caller.
		/// </summary>
		public void deletesql(WebServiceSucceedEventHandler onSuccess) {
			base.Invoke("deletesql", new HashObject(), onSuccess);
		}

		public void deletesql() {
			base.Invoke("deletesql", new HashObject());
		}

		/// <summary>
		/// IHashObject is spelled out with its namespace here, but it is the same interface used
		/// elsewhere, and the argument is keyed "data".
		/// </summary>
		public void doInvocation(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			base.Invoke<System.Int32>("doInvocation", new HashObject(new [] {"data"}, new [] {data}), onSuccess);
		}

		public System.Int32 doInvocation(Carpa.Collections.IHashObject data) {
			return base.Invoke<System.Int32>("doInvocation", new HashObject(new [] {"data"}, new [] {data}));
		}

	}

}

namespace CarpaServer.Test.Proxy {

	using Carpa.Collections;
	using Carpa.Net;
	
	/// <summary>
	/// Proxy for a test page service; both of its operations exist only in handler form.
	/// </summary>
	public class MyTestServiceProxy : PageServiceProxy {

		public MyTestServiceProxy()
			: base("CarpaServer/CarpaServer.Test.MyTestService.ajax") { }

		/// <summary>
		/// No input is sent, and the handler receives an IHashObject result.
		/// </summary>
		public void FindAllPoint(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("FindAllPoint", new HashObject(), onSuccess);
		}

		/// <summary>
		/// PoinsSave passes its string under the key "points", and its non-generic handler receives
		/// no typed result.
		/// </summary>
		public void PoinsSave(System.String points, WebServiceSucceedEventHandler onSuccess) {
			base.Invoke("PoinsSave", new HashObject(new [] {"points"}, new [] {points}), onSuccess);
		}

	}

}

namespace CarpaServer.Stock.Proxy {

	using Carpa.Collections;
	using Carpa.Net;
	
	/// <summary>
	/// Proxies like this one declare only a constructor, so apart from the service path they add
	/// nothing to what PageServiceProxy already provides.
	/// </summary>
	public class StypeMoveQueryInputServiceProxy : PageServiceProxy {

		public StypeMoveQueryInputServiceProxy()
			: base("CarpaServer/CarpaServer.Stock.StypeMoveQueryInputService.ajax") { }
	}
}

namespace CarpaServer.Stock.Proxy {

	using Carpa.Collections;
	using Carpa.Net;
	
	/// <summary>
	/// Constructor-only proxy; the path is its sole contribution.
	/// </summary>
	public class StypeMovePtypeDetailServiceProxy : PageServiceProxy {

		public StypeMovePtypeDetailServiceProxy()
			: base("CarpaServer/CarpaServer.Stock.StypeMovePtypeDetailService.ajax") { }
	}
}

namespace CarpaServer.Stock.Proxy {

	using Carpa.Collections;
	using Carpa.Net;
	
	/// <summary>
	/// Constructor-only proxy; the path is its sole contribution.
	/// </summary>
	public class StockDistributingQueryListServiceProxy : PageServiceProxy {

		public StockDistributingQueryListServiceProxy()
			: base("CarpaServer/CarpaServer.Stock.StockDistributingQueryListService.ajax") { }
	}
}

namespace CarpaServer.Stock.Proxy {

	using Carpa.Collections;
	using Carpa.Net;
	
	/// <summary>
	/// Constructor-only proxy; the path is its sole contribution.
	/// </summary>
	public class CargoDistributeinputLineServiceProxy : PageServiceProxy {

		public CargoDistributeinputLineServiceProxy()
			: base("CarpaServer/CarpaServer.Stock.CargoDistributeinputLineService.ajax") { }
	}
}

namespace CarpaServer.Stock.Proxy {

	using Carpa.Collections;
	using Carpa.Net;
	
	/// <summary>
	/// Proxy for the bar code adding service, with two operations that each send one IHashObject
	/// under the key "data".
	/// </summary>
	public class BarCodeAddServiceProxy : PageServiceProxy {

		public BarCodeAddServiceProxy()
			: base("CarpaServer/CarpaServer.Stock.BarCodeAddService.ajax") { }

		public void SaveAddData(IHashObject data, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			base.Invoke<System.Boolean>("SaveAddData", new HashObject(new [] {"data"}, new [] {data}), onSuccess);
		}

		public System.Boolean SaveAddData(IHashObject data) {
			return base.Invoke<System.Boolean>("SaveAddData", new HashObject(new [] {"data"}, new [] {data}));
		}

		/// <summary>
		/// checkRuleNames uses the same "data" key as SaveAddData but expects an Int32 rather than
		/// a Boolean.
		/// </summary>
		public void checkRuleNames(IHashObject data, WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			base.Invoke<System.Int32>("checkRuleNames", new HashObject(new [] {"data"}, new [] {data}), onSuccess);
		}

		public System.Int32 checkRuleNames(IHashObject data) {
			return base.Invoke<System.Int32>("checkRuleNames", new HashObject(new [] {"data"}, new [] {data}));
		}

	}

}

namespace CarpaServer.Stat.Proxy {

	using Carpa.Collections;
	using Carpa.Net;
	
	/// <summary>
	/// Constructor-only proxy; the path is its sole contribution.
	/// </summary>
	public class StatBossInputServiceProxy : PageServiceProxy {

		public StatBossInputServiceProxy()
			: base("CarpaServer/CarpaServer.Stat.StatBossInputService.ajax") { }
	}
}

namespace CarpaServer.Stat.Proxy {

	using Carpa.Collections;
	using Carpa.Net;
	
	/// <summary>
	/// Constructor-only proxy; the path is its sole contribution.
	/// </summary>
	public class BuySummaryDetailedServiceProxy : PageServiceProxy {

		public BuySummaryDetailedServiceProxy()
			: base("CarpaServer/CarpaServer.Stat.BuySummaryDetailedService.ajax") { }
	}
}

namespace CarpaServer.Proxy {

	using Carpa.Collections;
	using Carpa.Net;
	
	/// <summary>
	/// Proxy for the StartOk service at the top-level CarpaServer path. It mixes paired operations
	/// with handler-only ones: SaveData, SaveIscheck and GetIscheck have no overload that returns
	/// directly.
	/// </summary>
	public class StartOkServiceProxy : PageServiceProxy {

		public StartOkServiceProxy()
			: base("CarpaServer/CarpaServer.StartOkService.ajax") { }

		/// <summary>
		/// getSysSettings sends no input and is invoked with IHashObject as the result type.
		/// </summary>
		public void getSysSettings(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("getSysSettings", new HashObject(), onSuccess);
		}

		public IHashObject getSysSettings() {
			return base.Invoke<IHashObject>("getSysSettings", new HashObject());
		}

		/// <summary>
		/// The single string is sent under the key "namecode", and the result comes back as a
		/// non-generic IList.
		/// </summary>
		public void GetStartOkItems(System.String namecode, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			base.Invoke<System.Collections.IList>("GetStartOkItems", new HashObject(new [] {"namecode"}, new [] {namecode}), onSuccess);
		}

		public System.Collections.IList GetStartOkItems(System.String namecode) {
			return base.Invoke<System.Collections.IList>("GetStartOkItems", new HashObject(new [] {"namecode"}, new [] {namecode}));
		}

		public void GetIniSflag(System.String stypeid, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			base.Invoke<System.Boolean>("GetIniSflag", new HashObject(new [] {"stypeid"}, new [] {stypeid}), onSuccess);
		}

		public System.Boolean GetIniSflag(System.String stypeid) {
			return base.Invoke<System.Boolean>("GetIniSflag", new HashObject(new [] {"stypeid"}, new [] {stypeid}));
		}

		/// <summary>
		/// SaveData uses the non-generic Invoke, so its handler gets no typed result.
		/// </summary>
		public void SaveData(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
			base.Invoke("SaveData", new HashObject(new [] {"data"}, new [] {data}), onSuccess);
		}

		/// <summary>
		/// As with other int arguments, ischeck is boxed into an explicit object array, because an
		/// int[] would not convert the way reference-type arrays do.
		/// </summary>
		public void SaveIscheck(System.Int32 ischeck, WebServiceSucceedEventHandler onSuccess) {
			base.Invoke("SaveIscheck", new HashObject(new [] {"ischeck"}, new object[] {ischeck}), onSuccess);
		}

		/// <summary>
		/// GetIscheck takes no input, and its handler receives an IHashObject.
		/// </summary>
		public void GetIscheck(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			base.Invoke<IHashObject>("GetIscheck", new HashObject(), onSuccess);
		}

	}

}

namespace CarpaServer.SelectScheme.Proxy {

	using Carpa.Collections;
	using Carpa.Net;
	
	/// <summary>
	/// Proxy for the select scheme service, exposing one handler-only operation.
	/// </summary>
	public class SelectSchemeServiceProxy : PageServiceProxy {

		public SelectSchemeServiceProxy()
			: base("CarpaServer/CarpaServer.SelectScheme.SelectSchemeService.ajax") { }

		/// <summary>
		/// DelData sends its IHashObject under the key "data" through the non-generic Invoke, so no
		/// result value is produced.
		/// </summary>
		public void DelData(IHashObject data, WebServiceSucceedEventHandler onSuccess) {
			base.Invoke("DelData", new HashObject(new [] {"data"}, new [] {data}), onSuccess);
		}

	}

}

namespace CarpaServer.SalePlan.Proxy {

	using Carpa.Collections;
	using Carpa.Net;
	
	/// <summary>
	/// Constructor-only proxy; the path is its sole contribution.
	/// </summary>
	public class SalePlanExecuteStatusServiceProxy : PageServiceProxy {

		public SalePlanExecuteStatusServiceProxy()
			: base("CarpaServer/CarpaServer.SalePlan.SalePlanExecuteStatusService.ajax") { }
	}
}

namespace CarpaServer.QP.Vch.Proxy {

	using Carpa.Collections;
	using Carpa.Net;
	
	/// <summary>
	/// Constructor-only proxy; the path under the QP.Vch namespace is its sole contribution.
	/// </summary>
	public class SelectMaterialAuditBillServiceProxy : PageServiceProxy {

		public SelectMaterialAuditBillServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Vch.SelectMaterialAuditBillService.ajax") { }
	}
}
