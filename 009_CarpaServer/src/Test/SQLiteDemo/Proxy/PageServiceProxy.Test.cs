/*
 * Proxies for test and SQLite demo page services across three namespaces. Two sale order bill
 * proxies derive from GoodsBillServiceProxy and hand their own addresses up through its
 * constructor; the rest derive from PageServiceProxy. SSaleOrderBillServiceProxy adds a set of
 * parameterless list actions. IM_RecordServiceProxy adds record queries, each with a callback
 * overload and a returning overload. Every action names itself with a string and sends a
 * HashObject of arguments through this.Invoke.
 */
namespace CarpaServer.Test.SQLiteDemo.Proxy
{
 
	#region SSaleOrderBillServiceProxy
	
	/// <summary>
	/// Derives from GoodsBillServiceProxy rather than directly from PageServiceProxy, so its
	/// inherited members come from that class. The constructor passes the SQLite demo service's
	/// address to that base constructor.
	/// </summary>
	public class SSaleOrderBillServiceProxy : global::CarpaServer.Vch.Proxy.GoodsBillServiceProxy
	{
		
		public SSaleOrderBillServiceProxy()
			:base("CarpaServer/CarpaServer.Test.SQLiteDemo.SSaleOrderBillService.ajax")
		{
		}
		
		/// <summary>
		/// Every Get action in this class has the same shape: a fresh empty HashObject, so no
		/// arguments are sent, and an IList result delivered only through onSuccess. None of them
		/// has a returning overload.
		/// </summary>
		public void GetAtypeData(global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			
			// The action string is written inline rather than held in a local, so renaming the
			// method does not change what is sent.
			this.Invoke<global::System.Collections.IList>("GetAtypeData",new global::Carpa.Collections.HashObject(),onSuccess,null);
		}
		
		public void GetBillIndex(global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			
			this.Invoke<global::System.Collections.IList>("GetBillIndex",new global::Carpa.Collections.HashObject(),onSuccess,null);
		}
		
		public void GetBtype(global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			
			this.Invoke<global::System.Collections.IList>("GetBtype",new global::Carpa.Collections.HashObject(),onSuccess,null);
		}
		
		public void GetDepartment(global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			
			this.Invoke<global::System.Collections.IList>("GetDepartment",new global::Carpa.Collections.HashObject(),onSuccess,null);
		}
		
		public void GetEmployee(global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			
			this.Invoke<global::System.Collections.IList>("GetEmployee",new global::Carpa.Collections.HashObject(),onSuccess,null);
		}
		
		public void GetGoodsStocks(global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			
			this.Invoke<global::System.Collections.IList>("GetGoodsStocks",new global::Carpa.Collections.HashObject(),onSuccess,null);
		}
		
		public void GetInOutStocktable(global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			
			this.Invoke<global::System.Collections.IList>("GetInOutStocktable",new global::Carpa.Collections.HashObject(),onSuccess,null);
		}
		
		public void GetOrderBill(global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			
			this.Invoke<global::System.Collections.IList>("GetOrderBill",new global::Carpa.Collections.HashObject(),onSuccess,null);
		}
		
		public void GetOrderIndex(global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			
			this.Invoke<global::System.Collections.IList>("GetOrderIndex",new global::Carpa.Collections.HashObject(),onSuccess,null);
		}
		
		public void GetPtype(global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			
			this.Invoke<global::System.Collections.IList>("GetPtype",new global::Carpa.Collections.HashObject(),onSuccess,null);
		}
		
		public void GetSaleBill(global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			
			this.Invoke<global::System.Collections.IList>("GetSaleBill",new global::Carpa.Collections.HashObject(),onSuccess,null);
		}
		
		public void GetStock(global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			
			this.Invoke<global::System.Collections.IList>("GetStock",new global::Carpa.Collections.HashObject(),onSuccess,null);
		}
		
		public void GetStype(global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			
			this.Invoke<global::System.Collections.IList>("GetStype",new global::Carpa.Collections.HashObject(),onSuccess,null);
		}
	}
	
	#endregion
}
namespace CarpaServer.Test.Proxy
{
 
	#region SQLiteSaleOrderBillServiceProxy
	
	/// <summary>
	/// Address-only counterpart of SSaleOrderBillServiceProxy in CarpaServer.Test.Proxy. It also
	/// derives from GoodsBillServiceProxy but declares no actions of its own.
	/// </summary>
	public class SQLiteSaleOrderBillServiceProxy : global::CarpaServer.Vch.Proxy.GoodsBillServiceProxy
	{
	
		public SQLiteSaleOrderBillServiceProxy()
			:base("CarpaServer/CarpaServer.Test.SQLiteSaleOrderBillService.ajax")
		{
		}
	
	}
	
	#endregion
}
namespace CarpaServer.Test.SQLiteDemo.Proxy
{
 
	#region SKtypeSelectorServiceProxy
	
	/// <summary>
	/// Address-only selector proxy for the SQLite demo namespace.
	/// </summary>
	public class SKtypeSelectorServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public SKtypeSelectorServiceProxy()
			:base("CarpaServer/CarpaServer.Test.SQLiteDemo.SKtypeSelectorService.ajax")
		{
		}
	
	}
	
	#endregion
}
namespace CarpaServer.Test.Proxy
{
 
	#region IM_RecordServiceProxy
	
	/// <summary>
	/// Record queries: every action exists as a callback overload and a returning overload that
	/// share the same action name and keys. An edit to one of a pair must be repeated in the other.
	/// </summary>
	public class IM_RecordServiceProxy : global::Carpa.Net.PageServiceProxy
	{
		
		public IM_RecordServiceProxy()
			:base("CarpaServer/CarpaServer.Test.IM_RecordService.ajax")
		{
		}
		
		/// <summary>
		/// Keys senderid, receiveid and date are paired with the values by position. This action
		/// spells the second key receiveid, while GetAllRecord and GetSomeDaysRecord send
		/// receiverid, and each key is sent as written. date is passed as a plain string, with no
		/// parsing or format check here.
		/// </summary>
		public void GetCurDayRecord(string senderid,string receiveid,string date,global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			
			string action="GetCurDayRecord";
			global::Carpa.Collections.IHashObject para=new global::Carpa.Collections.HashObject(new string[] { "senderid","receiveid","date" } , new object[] { senderid,receiveid,date });
			
			this.Invoke<global::System.Collections.IList>(action,para,onSuccess,null);
		}
		
		/// <summary>
		/// Returning twin of GetCurDayRecord; the IList comes back directly instead of through
		/// onSuccess.
		/// </summary>
		public global::System.Collections.IList GetCurDayRecord(string senderid,string receiveid,string date)
		{
			
			string action="GetCurDayRecord";
			global::Carpa.Collections.IHashObject para=new global::Carpa.Collections.HashObject(new string[] { "senderid","receiveid","date" } , new object[] { senderid,receiveid,date });
			
			return this.Invoke<global::System.Collections.IList>(action,para);
		}
		
		/// <summary>
		/// Sends only the two ids, under senderid and receiverid, with no date key, and delivers an
		/// IList to onSuccess.
		/// </summary>
		public void GetAllRecord(string senderid,string receiverid,global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			
			string action="GetAllRecord";
			global::Carpa.Collections.IHashObject para=new global::Carpa.Collections.HashObject(new string[] { "senderid","receiverid" } , new object[] { senderid,receiverid });
			
			this.Invoke<global::System.Collections.IList>(action,para,onSuccess,null);
		}
		
		public global::System.Collections.IList GetAllRecord(string senderid,string receiverid)
		{
			
			string action="GetAllRecord";
			global::Carpa.Collections.IHashObject para=new global::Carpa.Collections.HashObject(new string[] { "senderid","receiverid" } , new object[] { senderid,receiverid });
			
			return this.Invoke<global::System.Collections.IList>(action,para);
		}
		
		/// <summary>
		/// For GetSomeDaysRecord("a", "b", "d1", "d2", cb) the hash holds senderid=a, receiverid=b,
		/// begindate=d1 and enddate=d2. The two date strings are neither compared nor checked
		/// before sending.
		/// </summary>
		public void GetSomeDaysRecord(string senderid,string receiverid,string begindate,string enddate,global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			
			string action="GetSomeDaysRecord";
			global::Carpa.Collections.IHashObject para=new global::Carpa.Collections.HashObject(new string[] { "senderid","receiverid","begindate","enddate" } , new object[] { senderid,receiverid,begindate,enddate });
			
			this.Invoke<global::System.Collections.IList>(action,para,onSuccess,null);
		}
		
		/// <summary>
		/// Returning twin of the overload above, with the same action and the same four keys.
		/// </summary>
		public global::System.Collections.IList GetSomeDaysRecord(string senderid,string receiverid,string begindate,string enddate)
		{
			
			string action="GetSomeDaysRecord";
			global::Carpa.Collections.IHashObject para=new global::Carpa.Collections.HashObject(new string[] { "senderid","receiverid","begindate","enddate" } , new object[] { senderid,receiverid,begindate,enddate });
			
			return this.Invoke<global::System.Collections.IList>(action,para);
		}
	}
	
	#endregion
}
namespace CarpaServer.Test.SQLiteDemo.Proxy
{
 
	#region DtypeSelectorServiceProxy
	
	/// <summary>
	/// Address-only selector proxy for the SQLite demo namespace.
	/// </summary>
	public class DtypeSelectorServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public DtypeSelectorServiceProxy()
			:base("CarpaServer/CarpaServer.Test.SQLiteDemo.DtypeSelectorService.ajax")
		{
		}
	
	}
	
	#endregion
}
namespace CarpaServer.Test.DIYsys.Proxy
{
 
	#region DiyHistoryServiceProxy
	
	/// <summary>
	/// Address-only proxy for the DIY history service in CarpaServer.Test.DIYsys.
	/// </summary>
	public class DiyHistoryServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public DiyHistoryServiceProxy()
			:base("CarpaServer/CarpaServer.Test.DIYsys.DiyHistoryService.ajax")
		{
		}
	
	}
	
	#endregion
}
