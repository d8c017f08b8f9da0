/*
 * Client-side proxies that turn local method calls into named remote calls on server page
 * services, with one class per service path. Each constructor passes its base class a fixed
 * service path. Every call method builds two parallel arrays, one of parameter names and one of
 * values, wraps them in a HashObject, and hands that object plus the remote method name to the
 * inherited Invoke. Most calls come in two overloads: one returns nothing and delivers its result
 * to a typed success handler, and the other returns the result to the caller; several calls exist
 * only in the handler form. Classes with only a constructor add no calls and expose just what
 * their base class gives them, and none of the classes declares fields.
 */
namespace CarpaServer.Account.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;


	/// <summary>
	/// Wraps three remote calls on the general ledger query service. GetFyearOrFperiod and
	/// IsSelfVerify each have a handler form and a returning form, while GetCurrentPeroidDate has
	/// only the handler form.
	/// </summary>
	public class QueryGeneralLedgerServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// The path is the only value this class gives its base; nothing else in the class refers
		/// to it again.
		/// </summary>
		public QueryGeneralLedgerServiceProxy()
			: base("CarpaServer/CarpaServer.Account.QueryGeneralLedgerService.ajax")
		{
		}


		public void GetFyearOrFperiod(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// The remote method is named by this string literal, not by the C# method name, so
			// renaming the C# method does not change what is called.
			string methodName = "GetFyearOrFperiod";
			// Names and values are paired by index: slot 0 of parNames labels slot 0 of parValues,
			// so the two arrays are sized alike and filled in the same order.
			string[] parNames = new string[1];
			parNames[0] = "par";
			// parNames_0 is a second reference to the same array, not a copy, so the HashObject
			// receives exactly the names written above.
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = par;
			// This overload returns nothing itself; the result reaches the caller only through
			// onSuccess.
			base.Invoke<IHashObject>(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}

		/// <summary>
		/// Returning twin of the handler overload above: the method name and argument packing are
		/// the same, but the value comes back as the return value instead of through a handler.
		/// </summary>
		public IHashObject GetFyearOrFperiod(IHashObject par)
		{
			string methodName = "GetFyearOrFperiod";
			string[] parNames = new string[1];
			parNames[0] = "par";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = par;
			// The cast gives the Invoke result the declared IHashObject return type.
			return (IHashObject) (base.Invoke<IHashObject>(methodName, new HashObject(parNames_0, parValues)));
		}

		/// <summary>
		/// Sends stypeid under the literal key "stypeid". Changing the key string, not the C#
		/// parameter name, changes what the request carries.
		/// </summary>
		public void IsSelfVerify(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string methodName = "IsSelfVerify";
			string[] parNames = new string[1];
			parNames[0] = "stypeid";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = stypeid;
			// The type argument bool is the same T as the handler's, so the two must be changed
			// together.
			base.Invoke<bool>(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}

		public bool IsSelfVerify(string stypeid)
		{
			string methodName = "IsSelfVerify";
			string[] parNames = new string[1];
			parNames[0] = "stypeid";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = stypeid;
			return (bool) (base.Invoke<bool>(methodName, new HashObject(parNames_0, parValues)));
		}

		/// <summary>
		/// Only a handler form exists for this call, so the period date can reach the caller only
		/// through onSuccess.
		/// </summary>
		public void GetCurrentPeroidDate(string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			string methodName = "GetCurrentPeroidDate";
			string[] parNames = new string[1];
			parNames[0] = "stypeid";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = stypeid;
			base.Invoke<IHashObject>(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}
	}

	/// <summary>
	/// Holds only the constructor; every member callers use on it comes from PageServiceProxy.
	/// </summary>
	public class InnerArQueryListServiceProxy : PageServiceProxy
	{
		public InnerArQueryListServiceProxy()
			: base("CarpaServer/CarpaServer.Account.InnerArQueryListService.ajax")
		{
		}
	}

	/// <summary>
	/// Constructor-only proxy; it differs from its siblings solely by the path string.
	/// </summary>
	public class DepreciationScheduleOfYearServiceProxy : PageServiceProxy
	{
		public DepreciationScheduleOfYearServiceProxy()
			: base("CarpaServer/CarpaServer.Account.DepreciationScheduleOfYearService.ajax")
		{
		}
	}

	/// <summary>
	/// Constructor-only proxy for the department list path.
	/// </summary>
	public class DepartmentHkListServiceProxy : PageServiceProxy
	{
		public DepartmentHkListServiceProxy()
			: base("CarpaServer/CarpaServer.Account.DepartmentHkListService.ajax")
		{
		}
	}

	/// <summary>
	/// Constructor-only proxy; all behaviour is inherited from PageServiceProxy.
	/// </summary>
	public class ArApAuditAccountInputServiceProxy : PageServiceProxy
	{
		public ArApAuditAccountInputServiceProxy()
			: base("CarpaServer/CarpaServer.Account.ArApAuditAccountInputService.ajax")
		{
		}
	}
}

namespace CarpaServer.NavUrl.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;


	/// <summary>
	/// Like the Account shells above, this class adds only a service path, here under the NavUrl
	/// service namespace.
	/// </summary>
	public class A8NavCashBank5SelectorServiceProxy : PageServiceProxy
	{
		public A8NavCashBank5SelectorServiceProxy()
			: base("CarpaServer/CarpaServer.NavUrl.A8NavCashBank5SelectorService.ajax")
		{
		}
	}
}

namespace CarpaServer.Vch.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;


	/// <summary>
	/// Derives from GoodsBillServiceProxy rather than PageServiceProxy, so it gets that base's
	/// members; it declares no calls of its own.
	/// </summary>
	public class StChangePriceBillServiceProxy : GoodsBillServiceProxy
	{
		public StChangePriceBillServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.StChangePriceBillService.ajax")
		{
		}
	}

	/// <summary>
	/// Adds sale order calls on top of GoodsBillServiceProxy. Five of them, CheckIsSysCID,
	/// GetBaseFullName, JudgeCredit, IfStypeCanModify and GetOrderBillState, come in both forms.
	/// getLoadedData, LoadOrderBill and StopOrFreeDetails have only the handler form.
	/// </summary>
	public class SaleOrderBillServiceProxy : GoodsBillServiceProxy
	{
		/// <summary>
		/// Public construction always targets the sale order service path.
		/// </summary>
		public SaleOrderBillServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.SaleOrderBillService.ajax")
		{
		}

		/// <summary>
		/// (written for CombinationOrderBillServiceProxy) the sale order's calls on another page service.
		/// </summary>
		protected SaleOrderBillServiceProxy(string servicePath)
			: base(servicePath)
		{
		}


		/// <summary>
		/// cid is an int and is boxed when it is stored in the object array; it is sent under the
		/// key "cid".
		/// </summary>
		public void CheckIsSysCID(int cid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			string methodName = "CheckIsSysCID";
			string[] parNames = new string[1];
			parNames[0] = "cid";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = cid;
			base.Invoke<IHashObject>(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}

		public IHashObject CheckIsSysCID(int cid)
		{
			string methodName = "CheckIsSysCID";
			string[] parNames = new string[1];
			parNames[0] = "cid";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = cid;
			return (IHashObject) (base.Invoke<IHashObject>(methodName, new HashObject(parNames_0, parValues)));
		}

		/// <summary>
		/// Two-argument calls follow the same pattern with two slots: dbName goes to index 0 and
		/// etypeid to index 1 in both arrays.
		/// </summary>
		public void GetBaseFullName(string dbName, string etypeid, WebServiceSucceedEventHandler<string> onSuccess)
		{
			string methodName = "GetBaseFullName";
			string[] parNames = new string[2];
			parNames[0] = "dbName";
			parNames[1] = "etypeid";
			string[] parNames_0 = parNames;
			object[] parValues = new object[2];
			parValues[0] = dbName;
			parValues[1] = etypeid;
			base.Invoke<string>(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}

		public string GetBaseFullName(string dbName, string etypeid)
		{
			string methodName = "GetBaseFullName";
			string[] parNames = new string[2];
			parNames[0] = "dbName";
			parNames[1] = "etypeid";
			string[] parNames_0 = parNames;
			object[] parValues = new object[2];
			parValues[0] = dbName;
			parValues[1] = etypeid;
			return (string) (base.Invoke<string>(methodName, new HashObject(parNames_0, parValues)));
		}

		/// <summary>
		/// The int result is passed to onSuccess unchanged; this proxy does not inspect it.
		/// </summary>
		public void JudgeCredit(string btypeid, string stypeid, WebServiceSucceedEventHandler<int> onSuccess)
		{
			string methodName = "JudgeCredit";
			string[] parNames = new string[2];
			parNames[0] = "btypeid";
			parNames[1] = "stypeid";
			string[] parNames_0 = parNames;
			object[] parValues = new object[2];
			parValues[0] = btypeid;
			parValues[1] = stypeid;
			base.Invoke<int>(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}

		/// <summary>
		/// Returning form of the same call, with btypeid at index 0 and stypeid at index 1, as in
		/// the handler form.
		/// </summary>
		public int JudgeCredit(string btypeid, string stypeid)
		{
			string methodName = "JudgeCredit";
			string[] parNames = new string[2];
			parNames[0] = "btypeid";
			parNames[1] = "stypeid";
			string[] parNames_0 = parNames;
			object[] parValues = new object[2];
			parValues[0] = btypeid;
			parValues[1] = stypeid;
			return (int) (base.Invoke<int>(methodName, new HashObject(parNames_0, parValues)));
		}

		/// <summary>
		/// Sends no parameters, so it passes an empty HashObject directly. The method name literal
		/// starts with a lower-case letter, and that exact spelling is what is sent. The handler
		/// type is non-generic, so no result type is named.
		/// </summary>
		public void getLoadedData(WebServiceSucceedEventHandler onSuccess)
		{
			base.Invoke("getLoadedData", new HashObject(), onSuccess, null);
		}

		/// <summary>
		/// billnumberid is passed as a string, while LoadOrderBill below takes its bill number as
		/// an int.
		/// </summary>
		public void IfStypeCanModify(string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string methodName = "IfStypeCanModify";
			string[] parNames = new string[1];
			parNames[0] = "billnumberid";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = billnumberid;
			base.Invoke<bool>(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}

		public bool IfStypeCanModify(string billnumberid)
		{
			string methodName = "IfStypeCanModify";
			string[] parNames = new string[1];
			parNames[0] = "billnumberid";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = billnumberid;
			return (bool) (base.Invoke<bool>(methodName, new HashObject(parNames_0, parValues)));
		}

		/// <summary>
		/// Handler-only call; the int bill number is boxed and sent under the key
		/// "orderBillnumberId".
		/// </summary>
		public void LoadOrderBill(int orderBillnumberId, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			string methodName = "LoadOrderBill";
			string[] parNames = new string[1];
			parNames[0] = "orderBillnumberId";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = orderBillnumberId;
			base.Invoke<IHashObject>(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}

		/// <summary>
		/// The key string is spelled "billnumerid", the same as the parameter name; editing that
		/// string changes the key that is sent.
		/// </summary>
		public void GetOrderBillState(string billnumerid, WebServiceSucceedEventHandler<int> onSuccess)
		{
			string methodName = "GetOrderBillState";
			string[] parNames = new string[1];
			parNames[0] = "billnumerid";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = billnumerid;
			base.Invoke<int>(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}

		public int GetOrderBillState(string billnumerid)
		{
			string methodName = "GetOrderBillState";
			string[] parNames = new string[1];
			parNames[0] = "billnumerid";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = billnumerid;
			return (int) (base.Invoke<int>(methodName, new HashObject(parNames_0, parValues)));
		}

		/// <summary>
		/// The hash object and the reason string travel together in one call, at indexes 0 and 1;
		/// the string result reaches only onSuccess.
		/// </summary>
		public void StopOrFreeDetails(IHashObject obj, string stopreason, WebServiceSucceedEventHandler<string> onSuccess)
		{
			string methodName = "StopOrFreeDetails";
			string[] parNames = new string[2];
			parNames[0] = "obj";
			parNames[1] = "stopreason";
			string[] parNames_0 = parNames;
			object[] parValues = new object[2];
			parValues[0] = obj;
			parValues[1] = stopreason;
			base.Invoke<string>(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}
	}

	/// <summary>
	/// Repair get-back bill proxy. Its two calls, each in both forms, match those of
	/// RepairChangeBillServiceProxy, and the two classes differ only in the path the constructor
	/// fixes.
	/// </summary>
	public class RepairGetBackBillServiceProxy : GoodsBillServiceProxy
	{
		public RepairGetBackBillServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.RepairGetBackBillService.ajax")
		{
		}


		/// <summary>
		/// Sends the whole bill hash object as a single value under "bill".
		/// </summary>
		public void LoadReceiveReGetBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			string methodName = "LoadReceiveReGetBillCode";
			string[] parNames = new string[1];
			parNames[0] = "bill";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = bill;
			base.Invoke<IHashObject>(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}

		public IHashObject LoadReceiveReGetBillCode(IHashObject bill)
		{
			string methodName = "LoadReceiveReGetBillCode";
			string[] parNames = new string[1];
			parNames[0] = "bill";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = bill;
			return (IHashObject) (base.Invoke<IHashObject>(methodName, new HashObject(parNames_0, parValues)));
		}

		/// <summary>
		/// Takes no parameters, so it skips the array building and hands Invoke an empty
		/// HashObject.
		/// </summary>
		public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("IfValidateAccount", new HashObject(), onSuccess, null);
		}

		/// <summary>
		/// Returning form of the same parameterless call; the result is cast to bool.
		/// </summary>
		public bool IfValidateAccount()
		{
			return (bool) (base.Invoke<bool>("IfValidateAccount", new HashObject()));
		}
	}

	/// <summary>
	/// Has the same members as RepairGetBackBillServiceProxy but shares no code with it beyond
	/// GoodsBillServiceProxy, so an edit to one class's calls does not reach the other.
	/// </summary>
	public class RepairChangeBillServiceProxy : GoodsBillServiceProxy
	{
		public RepairChangeBillServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.RepairChangeBillService.ajax")
		{
		}


		/// <summary>
		/// Sends the bill under "bill" to this class's own service path, and the result arrives in
		/// onSuccess.
		/// </summary>
		public void LoadReceiveReGetBillCode(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			string methodName = "LoadReceiveReGetBillCode";
			string[] parNames = new string[1];
			parNames[0] = "bill";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = bill;
			base.Invoke<IHashObject>(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}

		public IHashObject LoadReceiveReGetBillCode(IHashObject bill)
		{
			string methodName = "LoadReceiveReGetBillCode";
			string[] parNames = new string[1];
			parNames[0] = "bill";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = bill;
			return (IHashObject) (base.Invoke<IHashObject>(methodName, new HashObject(parNames_0, parValues)));
		}

		/// <summary>
		/// Parameterless handler form; an empty HashObject stands in for the argument set.
		/// </summary>
		public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("IfValidateAccount", new HashObject(), onSuccess, null);
		}

		public bool IfValidateAccount()
		{
			return (bool) (base.Invoke<bool>("IfValidateAccount", new HashObject()));
		}
	}
}

namespace CarpaServer.Stock.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;


	/// <summary>
	/// Constructor-only proxy for the stock distribution path.
	/// </summary>
	public class StockDistributeServiceProxy : PageServiceProxy
	{
		public StockDistributeServiceProxy()
			: base("CarpaServer/CarpaServer.Stock.StockDistributeService.ajax")
		{
		}
	}

	/// <summary>
	/// Stock alarm settings proxy with two calls, both of them handler-only.
	/// </summary>
	public class StockAlermSetServiceProxy : PageServiceProxy
	{
		public StockAlermSetServiceProxy()
			: base("CarpaServer/CarpaServer.Stock.StockAlermSetService.ajax")
		{
		}


		/// <summary>
		/// Five values go in index order ptypeid, sx, xx, kc, ktypeid, and the three decimals are
		/// boxed into the object array. Keeping the name and value indexes aligned is what ties
		/// each value to its key.
		/// </summary>
		public void DealAlerm(string ptypeid, decimal sx, decimal xx, decimal kc, string ktypeid, WebServiceSucceedEventHandler<int> onSuccess)
		{
			string methodName = "DealAlerm";
			string[] parNames = new string[5];
			parNames[0] = "ptypeid";
			parNames[1] = "sx";
			parNames[2] = "xx";
			parNames[3] = "kc";
			parNames[4] = "ktypeid";
			string[] parNames_0 = parNames;
			object[] parValues = new object[5];
			parValues[0] = ptypeid;
			parValues[1] = sx;
			parValues[2] = xx;
			parValues[3] = kc;
			parValues[4] = ktypeid;
			base.Invoke<int>(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}

		/// <summary>
		/// The widest call in this set has fourteen named values: five leading strings, then three
		/// groups each made of two strings and one decimal (d11, d12, d13 and so on). The result
		/// comes back through onSuccess as a non-generic IList.
		/// </summary>
		public void DealAlertPlSet(string usercode, string fullname, string ptypeids, string querytype, string ktypeid, string d11, string d12, decimal d13, string d21, string d22, decimal d23, string d31, string d32, decimal d33, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "DealAlertPlSet";
			// Both arrays have fourteen slots. Adding a parameter means growing both lengths and
			// adding one entry at the same index in each.
			string[] parNames = new string[14];
			parNames[0] = "usercode";
			parNames[1] = "fullname";
			parNames[2] = "ptypeids";
			parNames[3] = "querytype";
			parNames[4] = "ktypeid";
			parNames[5] = "d11";
			parNames[6] = "d12";
			parNames[7] = "d13";
			parNames[8] = "d21";
			parNames[9] = "d22";
			parNames[10] = "d23";
			parNames[11] = "d31";
			parNames[12] = "d32";
			parNames[13] = "d33";
			string[] parNames_0 = parNames;
			object[] parValues = new object[14];
			parValues[0] = usercode;
			parValues[1] = fullname;
			parValues[2] = ptypeids;
			parValues[3] = querytype;
			parValues[4] = ktypeid;
			parValues[5] = d11;
			parValues[6] = d12;
			parValues[7] = d13;
			parValues[8] = d21;
			parValues[9] = d22;
			parValues[10] = d23;
			parValues[11] = d31;
			parValues[12] = d32;
			parValues[13] = d33;
			base.Invoke<System.Collections.IList>(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}
	}

	/// <summary>
	/// Constructor-only proxy for the batch alarm setting path.
	/// </summary>
	public class StockAlermPlSetServiceProxy : PageServiceProxy
	{
		public StockAlermPlSetServiceProxy()
			: base("CarpaServer/CarpaServer.Stock.StockAlermPlSetService.ajax")
		{
		}
	}

	/// <summary>
	/// Constructor-only proxy for the allot detail query path.
	/// </summary>
	public class AllotQueryDetailServiceProxy : PageServiceProxy
	{
		public AllotQueryDetailServiceProxy()
			: base("CarpaServer/CarpaServer.Stock.AllotQueryDetailService.ajax")
		{
		}
	}
}

namespace CarpaServer.Service.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;


	/// <summary>
	/// Constructor-only proxy in the Service namespace.
	/// </summary>
	public class StartOkGuide0ServiceProxy : PageServiceProxy
	{
		public StartOkGuide0ServiceProxy()
			: base("CarpaServer/CarpaServer.Service.StartOkGuide0Service.ajax")
		{
		}
	}
}

namespace CarpaServer.Serial.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;


	/// <summary>
	/// Serial number change proxy exposing a single save call.
	/// </summary>
	public class SerialDealModifyServiceProxy : PageServiceProxy
	{
		public SerialDealModifyServiceProxy()
			: base("CarpaServer/CarpaServer.Serial.SerialDealModifyService.ajax")
		{
		}


		/// <summary>
		/// Handler-only save; the int result is handed to onSuccess and not read here.
		/// </summary>
		public void SaveSerialData(IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
		{
			string methodName = "SaveSerialData";
			string[] parNames = new string[1];
			parNames[0] = "obj";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = obj;
			base.Invoke<int>(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}
	}
}

namespace CarpaServer.Nvip.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;


	/// <summary>
	/// Constructor-only proxy for batch VIP card handling.
	/// </summary>
	public class VipCardSignBatchDealServiceProxy : PageServiceProxy
	{
		public VipCardSignBatchDealServiceProxy()
			: base("CarpaServer/CarpaServer.Nvip.VipCardSignBatchDealService.ajax")
		{
		}
	}
}

namespace CarpaServer.Vch.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;


	/// <summary>
	/// Reopens the Vch proxy namespace for one more constructor-only class.
	/// </summary>
	public class BillSerialDisplayServiceProxy : PageServiceProxy
	{
		public BillSerialDisplayServiceProxy()
			: base("CarpaServer/CarpaServer.Vch.BillSerialDisplayService.ajax")
		{
		}
	}
}

namespace CarpaServer.Stock.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;


	/// <summary>
	/// Constructor-only proxy in the reopened Stock namespace.
	/// </summary>
	public class PTypeJxqCxServiceProxy : PageServiceProxy
	{
		public PTypeJxqCxServiceProxy()
			: base("CarpaServer/CarpaServer.Stock.PTypeJxqCxService.ajax")
		{
		}
	}

	/// <summary>
	/// Stock in/out total configuration proxy with one call that saves user settings.
	/// </summary>
	public class InOutStockTotalConfigServiceProxy : PageServiceProxy
	{
		public InOutStockTotalConfigServiceProxy()
			: base("CarpaServer/CarpaServer.Stock.InOutStockTotalConfigService.ajax")
		{
		}


		/// <summary>
		/// All five settings are sent as strings, including showMoney and nFlag, so callers must
		/// convert any other values before calling.
		/// </summary>
		public void SaveUserConfig(string strBillTypes, string showMoney, string strBdPtype, string strSum, string nFlag, WebServiceSucceedEventHandler onSuccess)
		{
			string methodName = "SaveUserConfig";
			string[] parNames = new string[5];
			parNames[0] = "strBillTypes";
			parNames[1] = "showMoney";
			parNames[2] = "strBdPtype";
			parNames[3] = "strSum";
			parNames[4] = "nFlag";
			string[] parNames_0 = parNames;
			object[] parValues = new object[5];
			parValues[0] = strBillTypes;
			parValues[1] = showMoney;
			parValues[2] = strBdPtype;
			parValues[3] = strSum;
			parValues[4] = nFlag;
			// Uses the non-generic Invoke, which matches the untyped handler; no result type is
			// declared for this call.
			base.Invoke(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}
	}
}

namespace CarpaServer.Stat.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;


	/// <summary>
	/// Constructor-only proxy for the price configuration path.
	/// </summary>
	public class PriceConfigServiceProxy : PageServiceProxy
	{
		public PriceConfigServiceProxy()
			: base("CarpaServer/CarpaServer.Stat.PriceConfigService.ajax")
		{
		}
	}
}

namespace CarpaServer.Service.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;


	/// <summary>
	/// Constructor-only proxy for the login time view path.
	/// </summary>
	public class UserLoginTimeViewServiceProxy : PageServiceProxy
	{
		public UserLoginTimeViewServiceProxy()
			: base("CarpaServer/CarpaServer.Service.UserLoginTimeViewService.ajax")
		{
		}
	}
}

namespace CarpaServer.Selector.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;


	/// <summary>
	/// Constructor-only proxy for the operator selector path.
	/// </summary>
	public class OperatorSelectorServiceProxy : PageServiceProxy
	{
		public OperatorSelectorServiceProxy()
			: base("CarpaServer/CarpaServer.Selector.OperatorSelectorService.ajax")
		{
		}
	}
}

namespace CarpaServer.Repair.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;


	/// <summary>
	/// Repair mode proxy with one update call.
	/// </summary>
	public class WxRepairModeServiceProxy : PageServiceProxy
	{
		public WxRepairModeServiceProxy()
			: base("CarpaServer/CarpaServer.Repair.WxRepairModeService.ajax")
		{
		}


		/// <summary>
		/// The repair mode data goes as one hash object under "data", and the bool result is passed
		/// to onSuccess.
		/// </summary>
		public void UpdateRepairMode(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string methodName = "UpdateRepairMode";
			string[] parNames = new string[1];
			parNames[0] = "data";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = data;
			base.Invoke<bool>(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}
	}
}

namespace CarpaServer.QP.Stat.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;


	/// <summary>
	/// Constructor-only proxy in the QP.Stat namespace.
	/// </summary>
	public class StatSaleInfoFxInputServiceProxy : PageServiceProxy
	{
		public StatSaleInfoFxInputServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Stat.StatSaleInfoFxInputService.ajax")
		{
		}
	}

	/// <summary>
	/// Recycle query proxy whose only call deletes a bill given as one result row.
	/// </summary>
	public class StatRecycleQueryServiceProxy : PageServiceProxy
	{
		public StatRecycleQueryServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Stat.StatRecycleQueryService.ajax")
		{
		}


		/// <summary>
		/// The row is passed whole under "row"; the non-generic handler carries no typed result.
		/// </summary>
		public void DelBill(IHashObject row, WebServiceSucceedEventHandler onSuccess)
		{
			string methodName = "DelBill";
			string[] parNames = new string[1];
			parNames[0] = "row";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = row;
			base.Invoke(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}
	}

	/// <summary>
	/// Constructor-only proxy; everything it exposes comes from PageServiceProxy.
	/// </summary>
	public class StatLoseBtypeAnsiServiceProxy : PageServiceProxy
	{
		public StatLoseBtypeAnsiServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Stat.StatLoseBtypeAnsiService.ajax")
		{
		}
	}

	/// <summary>
	/// Constructor-only proxy for the invoice report input path.
	/// </summary>
	public class ApInvoiceReportInputServiceProxy : PageServiceProxy
	{
		public ApInvoiceReportInputServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Stat.ApInvoiceReportInputService.ajax")
		{
		}
	}
}

namespace CarpaServer.QP.Repair.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;


	/// <summary>
	/// Constructor-only proxy in the QP.Repair namespace.
	/// </summary>
	public class RepairEmployeeAnsiInputServiceProxy : PageServiceProxy
	{
		public RepairEmployeeAnsiInputServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Repair.RepairEmployeeAnsiInputService.ajax")
		{
		}
	}

	/// <summary>
	/// Constructor-only proxy for the first repair detail path.
	/// </summary>
	public class FirstRepairDetailServiceProxy : PageServiceProxy
	{
		public FirstRepairDetailServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Repair.FirstRepairDetailService.ajax")
		{
		}
	}
}

namespace CarpaServer.QP.Nvip.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;


	/// <summary>
	/// VIP card proxy covering card deletion, batch and single processing, password clearing, a
	/// name lookup and card reading. Only GetBfullNameByBtypeID and ReadVipCardInfo offer a
	/// returning overload.
	/// </summary>
	public class QpVipCardSignServiceProxy : PageServiceProxy
	{
		public QpVipCardSignServiceProxy()
			: base("CarpaServer/CarpaServer.QP.Nvip.QpVipCardSignService.ajax")
		{
		}


		/// <summary>
		/// The card id is sent under "nid", the server's parameter name; the int that comes back is
		/// the delete procedure's return value.
		/// </summary>
		public void DelVipCard(string nid, WebServiceSucceedEventHandler<int> onSuccess)
		{
			string methodName = "DelVipCard";
			string[] parNames = new string[1];
			parNames[0] = "nid";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = nid;
			base.Invoke<int>(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}

		/// <summary>
		/// The three strings go in order ntype, lx, zt; the untyped handler and non-generic Invoke
		/// mean no result type is declared.
		/// </summary>
		public void BatchDealVipCard(string ntype, string lx, string zt, WebServiceSucceedEventHandler onSuccess)
		{
			string methodName = "BatchDealVipCard";
			string[] parNames = new string[3];
			parNames[0] = "ntype";
			parNames[1] = "lx";
			parNames[2] = "zt";
			string[] parNames_0 = parNames;
			object[] parValues = new object[3];
			parValues[0] = ntype;
			parValues[1] = lx;
			parValues[2] = zt;
			base.Invoke(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}

		/// <summary>
		/// Looks up by btypeid; this form delivers the string to onSuccess, and the overload below
		/// returns it instead.
		/// </summary>
		public void GetBfullNameByBtypeID(string btypeid, WebServiceSucceedEventHandler<string> onSuccess)
		{
			string methodName = "GetBfullNameByBtypeID";
			string[] parNames = new string[1];
			parNames[0] = "btypeid";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = btypeid;
			base.Invoke<string>(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}

		public string GetBfullNameByBtypeID(string btypeid)
		{
			string methodName = "GetBfullNameByBtypeID";
			string[] parNames = new string[1];
			parNames[0] = "btypeid";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = btypeid;
			return (string) (base.Invoke<string>(methodName, new HashObject(parNames_0, parValues)));
		}

		/// <summary>
		/// flag is an int boxed into the value array next to the card id string.
		/// </summary>
		public void DealVipCard(string vipcardid, int flag, WebServiceSucceedEventHandler<string> onSuccess)
		{
			string methodName = "DealVipCard";
			string[] parNames = new string[2];
			parNames[0] = "vipcardid";
			parNames[1] = "flag";
			string[] parNames_0 = parNames;
			object[] parValues = new object[2];
			parValues[0] = vipcardid;
			parValues[1] = flag;
			base.Invoke<string>(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}

		/// <summary>
		/// Sends the single argument under the key "vipcardtypeid", and the string result reaches
		/// only onSuccess.
		/// </summary>
		public void ClearPassWord(string vipcardtypeid, WebServiceSucceedEventHandler<string> onSuccess)
		{
			string methodName = "ClearPassWord";
			string[] parNames = new string[1];
			parNames[0] = "vipcardtypeid";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = vipcardtypeid;
			base.Invoke<string>(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}

		/// <summary>
		/// Sends the card id under "vipcardid"; the card data arrives as a hash object in
		/// onSuccess.
		/// </summary>
		public void ReadVipCardInfo(string vipcardid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			string methodName = "ReadVipCardInfo";
			string[] parNames = new string[1];
			parNames[0] = "vipcardid";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = vipcardid;
			base.Invoke<IHashObject>(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}

		/// <summary>
		/// Returning form of the card read, with the same key and packing.
		/// </summary>
		public IHashObject ReadVipCardInfo(string vipcardid)
		{
			string methodName = "ReadVipCardInfo";
			string[] parNames = new string[1];
			parNames[0] = "vipcardid";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = vipcardid;
			return (IHashObject) (base.Invoke<IHashObject>(methodName, new HashObject(parNames_0, parValues)));
		}
	}
}

namespace CarpaServer.NewOA.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;


	/// <summary>
	/// Unlike its namespace siblings, this class derives from OAUtilsClientServiceProxy, so it
	/// exposes that base's members and adds none of its own.
	/// </summary>
	public class BBS_SetupSelectColumnServiceProxy : OAUtilsClientServiceProxy
	{
		public BBS_SetupSelectColumnServiceProxy()
			: base("CarpaServer/CarpaServer.NewOA.BBS_SetupSelectColumnService.ajax")
		{
		}
	}

	/// <summary>
	/// Constructor-only proxy for the online user view path.
	/// </summary>
	public class BBS_PersonalOnlineUserServiceProxy : PageServiceProxy
	{
		public BBS_PersonalOnlineUserServiceProxy()
			: base("CarpaServer/CarpaServer.NewOA.BBS_PersonalOnlineUserService.ajax")
		{
		}
	}

	/// <summary>
	/// Forum list proxy with a single column check call.
	/// </summary>
	public class BBS_ListServiceProxy : PageServiceProxy
	{
		public BBS_ListServiceProxy()
			: base("CarpaServer/CarpaServer.NewOA.BBS_ListService.ajax")
		{
		}


		/// <summary>
		/// The column data goes as one hash object under "data", and the bool result reaches only
		/// onSuccess.
		/// </summary>
		public void CheckCol(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string methodName = "CheckCol";
			string[] parNames = new string[1];
			parNames[0] = "data";
			string[] parNames_0 = parNames;
			object[] parValues = new object[1];
			parValues[0] = data;
			base.Invoke<bool>(methodName, new HashObject(parNames_0, parValues), onSuccess, null);
		}
	}
}
