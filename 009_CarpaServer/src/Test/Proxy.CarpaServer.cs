#pragma warning disable 1591

namespace CarpaServer.Test {
	namespace Proxy {
		
		/// <summary>
		/// Every endpoint string in this file follows one pattern: "CarpaServer/", then the server
		/// class's namespace-qualified name (this proxy's name without the Proxy suffix), then
		/// ".ajax". Nothing derives it from the type, so the literal must be kept in step by hand.
		/// </summary>
		public class DiySystemServiceProxy : Carpa.Net.PageServiceProxy {
			
			public DiySystemServiceProxy() : 
					base("CarpaServer/CarpaServer.Test.DiySystemService.ajax") {
			}
			
			/// <summary>
			/// Callback form: the IList result is handed to onSuccess instead of being returned.
			/// The quoted method name is what Invoke receives, so it must keep its exact spelling
			/// and casing whatever this C# method is called.
			/// </summary>
			public void FindbrandNameByStructName(string structname, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
				this.Invoke<System.Collections.IList>("FindbrandNameByStructName", 
						new Carpa.Collections.HashObject(new string[] {
								"structname"}, new object[] {
								structname}), onSuccess);
			}
			
			/// <summary>
			/// Returning form of the same call, built with an identical one-key HashObject. A
			/// change to the key or to the method name string has to be made in both overloads.
			/// </summary>
			public System.Collections.IList FindbrandNameByStructName(string structname) {
				return this.Invoke<System.Collections.IList>("FindbrandNameByStructName", 
						new Carpa.Collections.HashObject(new string[] {
								"structname"}, new object[] {
								structname}));
			}
			
			/// <summary>
			/// This call has no returning overload. The argument goes under the key "indexid"
			/// exactly as given, null included, because nothing here checks it.
			/// </summary>
			public void FindStructNameandId(string indexid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
				this.Invoke<System.Collections.IList>("FindStructNameandId", 
						new Carpa.Collections.HashObject(new string[] {
								"indexid"}, new object[] {
								indexid}), onSuccess);
			}
			
			/// <summary>
			/// With no arguments, an empty HashObject is passed instead of null. GetPeriodTime and
			/// GetFirstPeriod below do the same.
			/// </summary>
			public void FindNewId(Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
				this.Invoke<string>("FindNewId", 
						new Carpa.Collections.HashObject(), onSuccess);
			}
			
			public string FindNewId() {
				return this.Invoke<string>("FindNewId", 
						new Carpa.Collections.HashObject());
			}
			
			/// <summary>
			/// Invoke is called here without a type argument, and onSuccess is the non-generic
			/// handler, so no typed result reaches the callback. The key "ptypeid" pairs with
			/// ptypeid and "ptypename" with ptypename by array position.
			/// </summary>
			public void CheckPType(string ptypeid, string ptypename, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
				this.Invoke("CheckPType", 
						new Carpa.Collections.HashObject(new string[] {
								"ptypeid", 
								"ptypename"}, new object[] {
								ptypeid, 
								ptypename}), onSuccess);
			}
			
			/// <summary>
			/// No return value and no handler, so nothing the server produces reaches the caller
			/// through this method.
			/// </summary>
			public void CheckPType(string ptypeid, string ptypename) {
				this.Invoke("CheckPType", 
						new Carpa.Collections.HashObject(new string[] {
								"ptypeid", 
								"ptypename"}, new object[] {
								ptypeid, 
								ptypename}));
			}
			
			/// <summary>
			/// Same two-key, untyped shape as CheckPType, with the keys "etypeid" and "etypename"
			/// in that order.
			/// </summary>
			public void CheckEType(string etypeid, string etypename, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
				this.Invoke("CheckEType", 
						new Carpa.Collections.HashObject(new string[] {
								"etypeid", 
								"etypename"}, new object[] {
								etypeid, 
								etypename}), onSuccess);
			}
			
			public void CheckEType(string etypeid, string etypename) {
				this.Invoke("CheckEType", 
						new Carpa.Collections.HashObject(new string[] {
								"etypeid", 
								"etypename"}, new object[] {
								etypeid, 
								etypename}));
			}
			
			/// <summary>
			/// Same untyped two-key shape. The server method name "Checkchecker" is passed with
			/// exactly this casing.
			/// </summary>
			public void Checkchecker(string checktypeid, string checktypename, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
				this.Invoke("Checkchecker", 
						new Carpa.Collections.HashObject(new string[] {
								"checktypeid", 
								"checktypename"}, new object[] {
								checktypeid, 
								checktypename}), onSuccess);
			}
			
			public void Checkchecker(string checktypeid, string checktypename) {
				this.Invoke("Checkchecker", 
						new Carpa.Collections.HashObject(new string[] {
								"checktypeid", 
								"checktypename"}, new object[] {
								checktypeid, 
								checktypename}));
			}
			
			/// <summary>
			/// One key, untyped handler. The value goes out as the string given, with no local
			/// check for null or empty.
			/// </summary>
			public void CheckIfdeleted(string indexorderid, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
				this.Invoke("CheckIfdeleted", 
						new Carpa.Collections.HashObject(new string[] {
								"indexorderid"}, new object[] {
								indexorderid}), onSuccess);
			}
			
			public void CheckIfdeleted(string indexorderid) {
				this.Invoke("CheckIfdeleted", 
						new Carpa.Collections.HashObject(new string[] {
								"indexorderid"}, new object[] {
								indexorderid}));
			}
			
			/// <summary>
			/// The two keys are positional partners of the values array: swapping the order in one
			/// array but not the other would send fullname under "structname".
			/// </summary>
			public void FindAllProductByFullName(string fullname, string structname, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
				this.Invoke<System.Collections.IList>("FindAllProductByFullName", 
						new Carpa.Collections.HashObject(new string[] {
								"fullname", 
								"structname"}, new object[] {
								fullname, 
								structname}), onSuccess);
			}
			
			public System.Collections.IList FindAllProductByFullName(string fullname, string structname) {
				return this.Invoke<System.Collections.IList>("FindAllProductByFullName", 
						new Carpa.Collections.HashObject(new string[] {
								"fullname", 
								"structname"}, new object[] {
								fullname, 
								structname}));
			}
			
			/// <summary>
			/// The string is sent to the server and the int comes back from there. No length is
			/// computed locally.
			/// </summary>
			public void getbytelength(string str, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
				this.Invoke<int>("getbytelength", 
						new Carpa.Collections.HashObject(new string[] {
								"str"}, new object[] {
								str}), onSuccess);
			}
			
			public int getbytelength(string str) {
				return this.Invoke<int>("getbytelength", 
						new Carpa.Collections.HashObject(new string[] {
								"str"}, new object[] {
								str}));
			}
			
			/// <summary>
			/// The caller's IHashObject is not used as the argument set itself. It becomes the
			/// value of the single key "obj" inside a new HashObject, so its own entries sit one
			/// level down.
			/// </summary>
			public void SaveDiyConfigurationIndexandbill(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
				this.Invoke<int>("SaveDiyConfigurationIndexandbill", 
						new Carpa.Collections.HashObject(new string[] {
								"obj"}, new object[] {
								obj}), onSuccess);
			}
			
			/// <summary>
			/// Returning form of the nested "obj" call. Any edit to the key must match the callback
			/// overload above.
			/// </summary>
			public int SaveDiyConfigurationIndexandbill(Carpa.Collections.IHashObject obj) {
				return this.Invoke<int>("SaveDiyConfigurationIndexandbill", 
						new Carpa.Collections.HashObject(new string[] {
								"obj"}, new object[] {
								obj}));
			}
		}
	}
}


namespace CarpaServer.Stock {
	namespace Proxy {
		
		/// <summary>
		/// Both calls in this proxy send one string under the same key "virtualqtysql" and expect
		/// an int back. Only the method name string differs.
		/// </summary>
		public class VirtualStockExpressSetServiceProxy : Carpa.Net.PageServiceProxy {
			
			public VirtualStockExpressSetServiceProxy() : 
					base("CarpaServer/CarpaServer.Stock.VirtualStockExpressSetService.ajax") {
			}
			
			/// <summary>
			/// Callback form of Save. The int result goes to onSuccess.
			/// </summary>
			public void Save(string virtualqtysql, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
				this.Invoke<int>("Save", 
						new Carpa.Collections.HashObject(new string[] {
								"virtualqtysql"}, new object[] {
								virtualqtysql}), onSuccess);
			}
			
			public int Save(string virtualqtysql) {
				return this.Invoke<int>("Save", 
						new Carpa.Collections.HashObject(new string[] {
								"virtualqtysql"}, new object[] {
								virtualqtysql}));
			}
			
			/// <summary>
			/// Same argument as Save but named "CheckSql", so a caller can send the same text to
			/// both calls with identical packing.
			/// </summary>
			public void CheckSql(string virtualqtysql, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
				this.Invoke<int>("CheckSql", 
						new Carpa.Collections.HashObject(new string[] {
								"virtualqtysql"}, new object[] {
								virtualqtysql}), onSuccess);
			}
			
			public int CheckSql(string virtualqtysql) {
				return this.Invoke<int>("CheckSql", 
						new Carpa.Collections.HashObject(new string[] {
								"virtualqtysql"}, new object[] {
								virtualqtysql}));
			}
		}
	}
}


namespace CarpaServer.Stock {
	namespace Proxy {
		
		/// <summary>
		/// Fixes only the endpoint. This class declares no calls of its own.
		/// </summary>
		public class StockAgeAnalyseLineServiceProxy : Carpa.Net.PageServiceProxy {
			
			public StockAgeAnalyseLineServiceProxy() : 
					base("CarpaServer/CarpaServer.Stock.StockAgeAnalyseLineService.ajax") {
			}
		}
	}
}


namespace CarpaServer.Stock {
	namespace Proxy {
		
		/// <summary>
		/// Fixes only the endpoint and declares no calls of its own.
		/// </summary>
		public class LoseOverFlowSearchInputServiceProxy : Carpa.Net.PageServiceProxy {
			
			public LoseOverFlowSearchInputServiceProxy() : 
					base("CarpaServer/CarpaServer.Stock.LoseOverFlowSearchInputService.ajax") {
			}
		}
	}
}


namespace CarpaServer.Stock {
	namespace Proxy {
		
		/// <summary>
		/// Both calls send the caller's IHashObject nested under the key "data". SaveModifyData
		/// expects a bool back and checkRuleNames expects an int.
		/// </summary>
		public class BarCodeEditServiceProxy : Carpa.Net.PageServiceProxy {
			
			public BarCodeEditServiceProxy() : 
					base("CarpaServer/CarpaServer.Stock.BarCodeEditService.ajax") {
			}
			
			/// <summary>
			/// Callback form. The bool result is handed to onSuccess.
			/// </summary>
			public void SaveModifyData(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
				this.Invoke<bool>("SaveModifyData", 
						new Carpa.Collections.HashObject(new string[] {
								"data"}, new object[] {
								data}), onSuccess);
			}
			
			public bool SaveModifyData(Carpa.Collections.IHashObject data) {
				return this.Invoke<bool>("SaveModifyData", 
						new Carpa.Collections.HashObject(new string[] {
								"data"}, new object[] {
								data}));
			}
			
			/// <summary>
			/// Same "data" nesting as SaveModifyData, but the result type is int, so a handler
			/// written for one call does not fit the other.
			/// </summary>
			public void checkRuleNames(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
				this.Invoke<int>("checkRuleNames", 
						new Carpa.Collections.HashObject(new string[] {
								"data"}, new object[] {
								data}), onSuccess);
			}
			
			public int checkRuleNames(Carpa.Collections.IHashObject data) {
				return this.Invoke<int>("checkRuleNames", 
						new Carpa.Collections.HashObject(new string[] {
								"data"}, new object[] {
								data}));
			}
		}
	}
}


namespace CarpaServer.Stat {
	namespace Proxy {
		
		/// <summary>
		/// Endpoint only, with no calls declared here.
		/// </summary>
		public class StatPtypeSellBackLineServiceProxy : Carpa.Net.PageServiceProxy {
			
			public StatPtypeSellBackLineServiceProxy() : 
					base("CarpaServer/CarpaServer.Stat.StatPtypeSellBackLineService.ajax") {
			}
		}
	}
}


namespace CarpaServer.Stat {
	namespace Proxy {
		
		/// <summary>
		/// Endpoint only, with no calls declared here.
		/// </summary>
		public class StatChuRuKuDanServiceProxy : Carpa.Net.PageServiceProxy {
			
			public StatChuRuKuDanServiceProxy() : 
					base("CarpaServer/CarpaServer.Stat.StatChuRuKuDanService.ajax") {
			}
		}
	}
}


namespace CarpaServer.Stat {
	namespace Proxy {
		
		public class SelectBuyOrSaleBillServiceProxy : Carpa.Net.PageServiceProxy {
			
			public SelectBuyOrSaleBillServiceProxy() : 
					base("CarpaServer/CarpaServer.Stat.SelectBuyOrSaleBillService.ajax") {
			}
			
			/// <summary>
			/// Five string arguments packed by position, each under a key spelled like its
			/// parameter. The untyped handler receives no result value, and this call has no
			/// returning overload.
			/// </summary>
			public void SaveUserConfigData(string url, string loadbilltype, string begindate, string loadbillstate, string nflag, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
				this.Invoke("SaveUserConfigData", 
						new Carpa.Collections.HashObject(new string[] {
								"url", 
								"loadbilltype", 
								"begindate", 
								"loadbillstate", 
								"nflag"}, new object[] {
								url, 
								loadbilltype, 
								begindate, 
								loadbillstate, 
								nflag}), onSuccess);
			}
		}
	}
}


namespace CarpaServer.Service {
	namespace Proxy {
		
		public class PrintRecordServiceProxy : Carpa.Net.PageServiceProxy {
			
			public PrintRecordServiceProxy() : 
					base("CarpaServer/CarpaServer.Service.PrintRecordService.ajax") {
			}
			
			/// <summary>
			/// Three keys in the order inBilltype, inBillnumberid, inBillState, with an int handed
			/// to the callback. Only the callback form exists here.
			/// </summary>
			public void selectRecord(string inBilltype, string inBillnumberid, string inBillState, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
				this.Invoke<int>("selectRecord", 
						new Carpa.Collections.HashObject(new string[] {
								"inBilltype", 
								"inBillnumberid", 
								"inBillState"}, new object[] {
								inBilltype, 
								inBillnumberid, 
								inBillState}), onSuccess);
			}
		}
	}
}


namespace CarpaServer.Service {
	namespace Proxy {
		
		/// <summary>
		/// Mixes paired calls (GetPeriodTime, GetFirstPeriod, GetGrid, IsStypeModify) with
		/// callback-only ones (Save, GetExchange, IsSelfVerify). Code that needs a direct return
		/// value can use only the paired ones.
		/// </summary>
		public class AdminStartUsingTopServiceProxy : Carpa.Net.PageServiceProxy {
			
			public AdminStartUsingTopServiceProxy() : 
					base("CarpaServer/CarpaServer.Service.AdminStartUsingTopService.ajax") {
			}
			
			/// <summary>
			/// An empty argument set and an IHashObject result, delivered to onSuccess.
			/// </summary>
			public void GetPeriodTime(Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
				this.Invoke<Carpa.Collections.IHashObject>("GetPeriodTime", 
						new Carpa.Collections.HashObject(), onSuccess);
			}
			
			public Carpa.Collections.IHashObject GetPeriodTime() {
				return this.Invoke<Carpa.Collections.IHashObject>("GetPeriodTime", 
						new Carpa.Collections.HashObject());
			}
			
			/// <summary>
			/// An empty argument set and a bool result, delivered to onSuccess.
			/// </summary>
			public void GetFirstPeriod(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
				this.Invoke<bool>("GetFirstPeriod", 
						new Carpa.Collections.HashObject(), onSuccess);
			}
			
			public bool GetFirstPeriod() {
				return this.Invoke<bool>("GetFirstPeriod", 
						new Carpa.Collections.HashObject());
			}
			
			/// <summary>
			/// cid is an int, so it is boxed when it is placed in the object[] next to the string
			/// stypeid. The value sent under "cid" is therefore a boxed integer, not text.
			/// </summary>
			public void GetGrid(int cid, string stypeid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
				this.Invoke<System.Collections.IList>("GetGrid", 
						new Carpa.Collections.HashObject(new string[] {
								"cid", 
								"stypeid"}, new object[] {
								cid, 
								stypeid}), onSuccess);
			}
			
			public System.Collections.IList GetGrid(int cid, string stypeid) {
				return this.Invoke<System.Collections.IList>("GetGrid", 
						new Carpa.Collections.HashObject(new string[] {
								"cid", 
								"stypeid"}, new object[] {
								cid, 
								stypeid}));
			}
			
			/// <summary>
			/// The IList param is nested whole under the key "param", and the int cid sits beside
			/// it. There is no returning overload for this Save.
			/// </summary>
			public void Save(System.Collections.IList param, int cid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
				this.Invoke<bool>("Save", 
						new Carpa.Collections.HashObject(new string[] {
								"param", 
								"cid"}, new object[] {
								param, 
								cid}), onSuccess);
			}
			
			/// <summary>
			/// The key is "cId" with a capital I, unlike the "cid" used by GetGrid and Save. Keys
			/// go out exactly as written here.
			/// </summary>
			public void GetExchange(int cId, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
				this.Invoke<Carpa.Collections.IHashObject>("GetExchange", 
						new Carpa.Collections.HashObject(new string[] {
								"cId"}, new object[] {
								cId}), onSuccess);
			}
			
			/// <summary>
			/// One key, "stypeid", and a bool result through the callback.
			/// </summary>
			public void IsStypeModify(string stypeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
				this.Invoke<bool>("IsStypeModify", 
						new Carpa.Collections.HashObject(new string[] {
								"stypeid"}, new object[] {
								stypeid}), onSuccess);
			}
			
			public bool IsStypeModify(string stypeid) {
				return this.Invoke<bool>("IsStypeModify", 
						new Carpa.Collections.HashObject(new string[] {
								"stypeid"}, new object[] {
								stypeid}));
			}
			
			/// <summary>
			/// Same key and result type as IsStypeModify, but only the callback form exists.
			/// </summary>
			public void IsSelfVerify(string stypeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
				this.Invoke<bool>("IsSelfVerify", 
						new Carpa.Collections.HashObject(new string[] {
								"stypeid"}, new object[] {
								stypeid}), onSuccess);
			}
		}
	}
}


namespace CarpaServer.Sale {
	namespace Proxy {
		
		/// <summary>
		/// Endpoint only, with no calls declared here.
		/// </summary>
		public class SaleOrderNotCompleteQueryServiceProxy : Carpa.Net.PageServiceProxy {
			
			public SaleOrderNotCompleteQueryServiceProxy() : 
					base("CarpaServer/CarpaServer.Sale.SaleOrderNotCompleteQueryService.ajax") {
			}
		}
	}
}


namespace CarpaServer.Sale {
	namespace Proxy {
		
		/// <summary>
		/// Endpoint only, with no calls declared here.
		/// </summary>
		public class GoodsSaletypeAnalysisDisplay_ListServiceProxy : Carpa.Net.PageServiceProxy {
			
			public GoodsSaletypeAnalysisDisplay_ListServiceProxy() : 
					base("CarpaServer/CarpaServer.Sale.GoodsSaletypeAnalysisDisplay_ListService.ajax") {
			}
		}
	}
}


namespace CarpaServer.SalePlan {
	namespace Proxy {
		
		/// <summary>
		/// A different endpoint from EtypeSalePlanEditServiceProxy below, although both proxies
		/// declare a getPlanTimeDetial call. Here that call takes one key, and there it takes two.
		/// </summary>
		public class EtypeSalePlanServiceProxy : Carpa.Net.PageServiceProxy {
			
			public EtypeSalePlanServiceProxy() : 
					base("CarpaServer/CarpaServer.SalePlan.EtypeSalePlanService.ajax") {
			}
			
			/// <summary>
			/// The single key "planid" and an IHashObject result through the callback.
			/// </summary>
			public void getPlanTimeDetial(string planid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
				this.Invoke<Carpa.Collections.IHashObject>("getPlanTimeDetial", 
						new Carpa.Collections.HashObject(new string[] {
								"planid"}, new object[] {
								planid}), onSuccess);
			}
			
			/// <summary>
			/// Three string keys, and the untyped handler gets no result value. The "id" value is a
			/// string here, not an int.
			/// </summary>
			public void updateIfuse(string ifuse, string id, string fullname, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
				this.Invoke("updateIfuse", 
						new Carpa.Collections.HashObject(new string[] {
								"ifuse", 
								"id", 
								"fullname"}, new object[] {
								ifuse, 
								id, 
								fullname}), onSuccess);
			}
			
			/// <summary>
			/// The single key "id" and a bool result through the callback.
			/// </summary>
			public void ifexistsPlan(string id, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
				this.Invoke<bool>("ifexistsPlan", 
						new Carpa.Collections.HashObject(new string[] {
								"id"}, new object[] {
								id}), onSuccess);
			}
			
			/// <summary>
			/// Two keys, "id" and "fullname", and the untyped handler gets no result value.
			/// </summary>
			public void DelPlan(string id, string fullname, Carpa.Net.WebServiceSucceedEventHandler onSuccess) {
				this.Invoke("DelPlan", 
						new Carpa.Collections.HashObject(new string[] {
								"id", 
								"fullname"}, new object[] {
								id, 
								fullname}), onSuccess);
			}
			
			/// <summary>
			/// Same two keys as DelPlan, but the handler is typed to receive a bool.
			/// </summary>
			public void saleplanifused(string id, string fullname, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
				this.Invoke<bool>("saleplanifused", 
						new Carpa.Collections.HashObject(new string[] {
								"id", 
								"fullname"}, new object[] {
								id, 
								fullname}), onSuccess);
			}
		}
	}
}


namespace CarpaServer.SalePlan {
	namespace Proxy {
		
		/// <summary>
		/// Only Search has a returning overload here. Every other call in this class works through
		/// a callback.
		/// </summary>
		public class EtypeSalePlanEditServiceProxy : Carpa.Net.PageServiceProxy {
			
			public EtypeSalePlanEditServiceProxy() : 
					base("CarpaServer/CarpaServer.SalePlan.EtypeSalePlanEditService.ajax") {
			}
			
			/// <summary>
			/// The single key "dtypeid" and an IList result through the callback.
			/// </summary>
			public void getPlanTime(string dtypeid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
				this.Invoke<System.Collections.IList>("getPlanTime", 
						new Carpa.Collections.HashObject(new string[] {
								"dtypeid"}, new object[] {
								dtypeid}), onSuccess);
			}
			
			/// <summary>
			/// The single key "timeid" and an IList result through the callback.
			/// </summary>
			public void getTimeDetial(string timeid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
				this.Invoke<System.Collections.IList>("getTimeDetial", 
						new Carpa.Collections.HashObject(new string[] {
								"timeid"}, new object[] {
								timeid}), onSuccess);
			}
			
			/// <summary>
			/// Three strings in the order usercodeOrfullname, dbtype, exp. The keys and values must
			/// stay aligned across both Search overloads.
			/// </summary>
			public void Search(string usercodeOrfullname, string dbtype, string exp, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
				this.Invoke<Carpa.Collections.IHashObject>("Search", 
						new Carpa.Collections.HashObject(new string[] {
								"usercodeOrfullname", 
								"dbtype", 
								"exp"}, new object[] {
								usercodeOrfullname, 
								dbtype, 
								exp}), onSuccess);
			}
			
			/// <summary>
			/// Returning form of Search. It builds the same three-key HashObject as the callback
			/// form.
			/// </summary>
			public Carpa.Collections.IHashObject Search(string usercodeOrfullname, string dbtype, string exp) {
				return this.Invoke<Carpa.Collections.IHashObject>("Search", 
						new Carpa.Collections.HashObject(new string[] {
								"usercodeOrfullname", 
								"dbtype", 
								"exp"}, new object[] {
								usercodeOrfullname, 
								dbtype, 
								exp}));
			}
			
			/// <summary>
			/// The caller's IHashObject is nested under "data". The result comes back as an IList,
			/// not a flag or count.
			/// </summary>
			public void doSaveData(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
				this.Invoke<System.Collections.IList>("doSaveData", 
						new Carpa.Collections.HashObject(new string[] {
								"data"}, new object[] {
								data}), onSuccess);
			}
			
			/// <summary>
			/// Two keys, planid then dtypeid, sent to this proxy's own endpoint. Compare the
			/// one-key call of the same name in EtypeSalePlanServiceProxy.
			/// </summary>
			public void getPlanTimeDetial(string planid, string dtypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
				this.Invoke<Carpa.Collections.IHashObject>("getPlanTimeDetial", 
						new Carpa.Collections.HashObject(new string[] {
								"planid", 
								"dtypeid"}, new object[] {
								planid, 
								dtypeid}), onSuccess);
			}
		}
	}
}


namespace CarpaServer.QP.Vch {
	namespace Proxy {
		
		public class QP_RepairAutoInfoServiceProxy : Carpa.Net.PageServiceProxy {
			
			public QP_RepairAutoInfoServiceProxy() : 
					base("CarpaServer/CarpaServer.QP.Vch.QP_RepairAutoInfoService.ajax") {
			}
			
			/// <summary>
			/// The single key "billnumberId" and an IHashObject result through the callback.
			/// </summary>
			public void GetBillInfo(string billnumberId, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
				this.Invoke<Carpa.Collections.IHashObject>("GetBillInfo", 
						new Carpa.Collections.HashObject(new string[] {
								"billnumberId"}, new object[] {
								billnumberId}), onSuccess);
			}
			
			/// <summary>
			/// Returning form with the same single key "billnumberId".
			/// </summary>
			public Carpa.Collections.IHashObject GetBillInfo(string billnumberId) {
				return this.Invoke<Carpa.Collections.IHashObject>("GetBillInfo", 
						new Carpa.Collections.HashObject(new string[] {
								"billnumberId"}, new object[] {
								billnumberId}));
			}
		}
	}
}


namespace CarpaServer.QP.Stat {
	namespace Proxy {
		
		public class StatRecepationServiceProxy : Carpa.Net.PageServiceProxy {
			
			public StatRecepationServiceProxy() : 
					base("CarpaServer/CarpaServer.QP.Stat.StatRecepationService.ajax") {
			}
			
			/// <summary>
			/// Several bill ids travel as one string under the key "BillNumberIdList". Their
			/// separator or format is set by the caller and the server, not here, and an int comes
			/// back through the callback.
			/// </summary>
			public void DelBill(string BillNumberIdList, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
				this.Invoke<int>("DelBill", 
						new Carpa.Collections.HashObject(new string[] {
								"BillNumberIdList"}, new object[] {
								BillNumberIdList}), onSuccess);
			}
		}
	}
}


namespace CarpaServer.QP.Repair {
	namespace Proxy {
		
		/// <summary>
		/// Endpoint only, with no calls declared here.
		/// </summary>
		public class RepairOperationTypeQueryInputServiceProxy : Carpa.Net.PageServiceProxy {
			
			public RepairOperationTypeQueryInputServiceProxy() : 
					base("CarpaServer/CarpaServer.QP.Repair.RepairOperationTypeQueryInputService.ajax") {
			}
		}
	}
}


namespace CarpaServer.QP.Repair {
	namespace Proxy {
		
		/// <summary>
		/// Endpoint only, with no calls declared here.
		/// </summary>
		public class RepairInterviewConditionServiceProxy : Carpa.Net.PageServiceProxy {
			
			public RepairInterviewConditionServiceProxy() : 
					base("CarpaServer/CarpaServer.QP.Repair.RepairInterviewConditionService.ajax") {
			}
		}
	}
}


namespace CarpaServer.QP.Pose {
	namespace Proxy {
		
		/// <summary>
		/// Endpoint only, with no calls declared here.
		/// </summary>
		public class PosStockInventoryDetailServiceProxy : Carpa.Net.PageServiceProxy {
			
			public PosStockInventoryDetailServiceProxy() : 
					base("CarpaServer/CarpaServer.QP.Pose.PosStockInventoryDetailService.ajax") {
			}
		}
	}
}


namespace CarpaServer.PtypeSaleAnalysis {
	namespace Proxy {
		
		/// <summary>
		/// Endpoint only, with no calls declared here.
		/// </summary>
		public class PtypeSaleAnalysisInputServiceProxy : Carpa.Net.PageServiceProxy {
			
			public PtypeSaleAnalysisInputServiceProxy() : 
					base("CarpaServer/CarpaServer.PtypeSaleAnalysis.PtypeSaleAnalysisInputService.ajax") {
			}
		}
	}
}


namespace CarpaServer.PtypeBuyAnalysis {
	namespace Proxy {
		
		public class PtypeBuyAnalysisInputServiceProxy : Carpa.Net.PageServiceProxy {
			
			public PtypeBuyAnalysisInputServiceProxy() : 
					base("CarpaServer/CarpaServer.PtypeBuyAnalysis.PtypeBuyAnalysisInputService.ajax") {
			}
		}
	}
}

#pragma warning restore 1591
