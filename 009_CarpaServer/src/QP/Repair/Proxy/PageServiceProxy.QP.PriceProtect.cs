/*
 * Proxies for repair, point-of-sale, yearly-check and price-protection page services, spread over
 * four namespaces in one file. Each constructor gives PageServiceProxy the address
 * CarpaServer/<namespace without .Proxy>.<class name without Proxy>.ajax. Action methods build a
 * HashObject from their parameters and call Invoke with the action name. The overloads that take
 * onSuccess pass the callback and null and return nothing, while the matching overloads without it
 * return the typed result of Invoke directly. None of these classes declares fields.
 */
namespace CarpaServer.QP.Repair.Proxy
{
 
	#region ThreePacketsMxQueryDetailServiceProxy
	
	public class ThreePacketsMxQueryDetailServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public ThreePacketsMxQueryDetailServiceProxy()
			:base("CarpaServer/CarpaServer.QP.Repair.ThreePacketsMxQueryDetailService.ajax")
		{
		}
	
	}
	
	#endregion
	#region RepairInterviewQueryServiceProxy
	
	public class RepairInterviewQueryServiceProxy : global::Carpa.Net.PageServiceProxy
	{
		
		public RepairInterviewQueryServiceProxy()
			:base("CarpaServer/CarpaServer.QP.Repair.RepairInterviewQueryService.ajax")
		{
		}
		
		/// <summary>
		/// The whole data hash is nested under the single key data, so the request has one
		/// parameter whose value is the caller's HashObject. The bool result reaches onSuccess.
		/// </summary>
		public void doDelete(global::Carpa.Collections.IHashObject data,global::Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			
			string action="doDelete";
			global::Carpa.Collections.IHashObject para=new global::Carpa.Collections.HashObject(new string[] { "data" } , new object[] { data });
			
			this.Invoke<bool>(action,para,onSuccess,null);
		}
		
		/// <summary>
		/// Sends the same request as the callback overload, but the bool comes back as the return
		/// value. Both overloads must keep the action string and the key in step.
		/// </summary>
		public bool doDelete(global::Carpa.Collections.IHashObject data)
		{
			
			string action="doDelete";
			global::Carpa.Collections.IHashObject para=new global::Carpa.Collections.HashObject(new string[] { "data" } , new object[] { data });
			
			return this.Invoke<bool>(action,para);
		}
	}
	
	#endregion
	#region BusinessComSynthesisServiceProxy
	
	public class BusinessComSynthesisServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public BusinessComSynthesisServiceProxy()
			:base("CarpaServer/CarpaServer.QP.Repair.BusinessComSynthesisService.ajax")
		{
		}
	
	}
	
	#endregion
	#region BackingOutQueryServiceProxy
	
	public class BackingOutQueryServiceProxy : global::Carpa.Net.PageServiceProxy
	{
		
		public BackingOutQueryServiceProxy()
			:base("CarpaServer/CarpaServer.QP.Repair.BackingOutQueryService.ajax")
		{
		}
		
		/// <summary>
		/// nBillIds is one string sent as is; it is not split into separate ids here. The int
		/// result goes to onSuccess.
		/// </summary>
		public void DelBill(string nBillIds,global::Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			
			string action="DelBill";
			global::Carpa.Collections.IHashObject para=new global::Carpa.Collections.HashObject(new string[] { "nBillIds" } , new object[] { nBillIds });
			
			this.Invoke<int>(action,para,onSuccess,null);
		}
	}
	
	#endregion
	#region BackingOutQueryInputServiceProxy
	
	public class BackingOutQueryInputServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public BackingOutQueryInputServiceProxy()
			:base("CarpaServer/CarpaServer.QP.Repair.BackingOutQueryInputService.ajax")
		{
		}
	
	}
	
	#endregion
}
namespace CarpaServer.QP.Pose.Proxy
{
 
	#region PosStockInventoryQueryServiceProxy
	
	public class PosStockInventoryQueryServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public PosStockInventoryQueryServiceProxy()
			:base("CarpaServer/CarpaServer.QP.Pose.PosStockInventoryQueryService.ajax")
		{
		}
	
	}
	
	#endregion
	#region PosSaleSerialMainServiceProxy
	
	public class PosSaleSerialMainServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public PosSaleSerialMainServiceProxy()
			:base("CarpaServer/CarpaServer.QP.Pose.PosSaleSerialMainService.ajax")
		{
		}
	
	}
	
	#endregion
}
namespace CarpaServer.QP.Base.Proxy
{
 
	#region YearCheckServiceProxy
	
	public class YearCheckServiceProxy : global::Carpa.Net.PageServiceProxy
	{
		
		public YearCheckServiceProxy()
			:base("CarpaServer/CarpaServer.QP.Base.YearCheckService.ajax")
		{
		}
		
		/// <summary>
		/// Wraps the caller's hash under the key data, as doDelete does, and reports an int through
		/// onSuccess.
		/// </summary>
		public void DelData(global::Carpa.Collections.IHashObject data,global::Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			
			string action="DelData";
			global::Carpa.Collections.IHashObject para=new global::Carpa.Collections.HashObject(new string[] { "data" } , new object[] { data });
			
			this.Invoke<int>(action,para,onSuccess,null);
		}
	}
	
	#endregion
	#region YearCheckEditServiceProxy
	
	public class YearCheckEditServiceProxy : global::Carpa.Net.PageServiceProxy
	{
		
		public YearCheckEditServiceProxy()
			:base("CarpaServer/CarpaServer.QP.Base.YearCheckEditService.ajax")
		{
		}
		
		/// <summary>
		/// Uses the same packing as DelData, but under the action SaveData on the edit service's
		/// address.
		/// </summary>
		public void SaveData(global::Carpa.Collections.IHashObject data,global::Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			
			string action="SaveData";
			global::Carpa.Collections.IHashObject para=new global::Carpa.Collections.HashObject(new string[] { "data" } , new object[] { data });
			
			this.Invoke<int>(action,para,onSuccess,null);
		}
		
		/// <summary>
		/// PlateNumber is sent under a key with its capital P exactly as written. The result is a
		/// HashObject handed to onSuccess.
		/// </summary>
		public void GetBTypeInfo(string PlateNumber,global::Carpa.Net.WebServiceSucceedEventHandler<global::Carpa.Collections.IHashObject> onSuccess)
		{
			
			string action="GetBTypeInfo";
			global::Carpa.Collections.IHashObject para=new global::Carpa.Collections.HashObject(new string[] { "PlateNumber" } , new object[] { PlateNumber });
			
			this.Invoke<global::Carpa.Collections.IHashObject>(action,para,onSuccess,null);
		}
		
		/// <summary>
		/// Returning twin of the callback overload above: it uses the same action and key, and the
		/// HashObject comes back directly.
		/// </summary>
		public global::Carpa.Collections.IHashObject GetBTypeInfo(string PlateNumber)
		{
			
			string action="GetBTypeInfo";
			global::Carpa.Collections.IHashObject para=new global::Carpa.Collections.HashObject(new string[] { "PlateNumber" } , new object[] { PlateNumber });
			
			return this.Invoke<global::Carpa.Collections.IHashObject>(action,para);
		}
		
		/// <summary>
		/// The lowercase action name getBase is sent exactly as written, and pdata is nested under
		/// the key pdata.
		/// </summary>
		public void getBase(global::Carpa.Collections.IHashObject pdata,global::Carpa.Net.WebServiceSucceedEventHandler<global::Carpa.Collections.IHashObject> onSuccess)
		{
			
			string action="getBase";
			global::Carpa.Collections.IHashObject para=new global::Carpa.Collections.HashObject(new string[] { "pdata" } , new object[] { pdata });
			
			this.Invoke<global::Carpa.Collections.IHashObject>(action,para,onSuccess,null);
		}
		
		/// <summary>
		/// Returning twin of getBase; its action string and key must stay identical to the callback
		/// overload.
		/// </summary>
		public global::Carpa.Collections.IHashObject getBase(global::Carpa.Collections.IHashObject pdata)
		{
			
			string action="getBase";
			global::Carpa.Collections.IHashObject para=new global::Carpa.Collections.HashObject(new string[] { "pdata" } , new object[] { pdata });
			
			return this.Invoke<global::Carpa.Collections.IHashObject>(action,para);
		}
	}
	
	#endregion
}
namespace CarpaServer.PriceProtect.Proxy
{
 
	#region PriceProtectCxServiceProxy
	
	/// <summary>
	/// Address-only proxy; its address uses the PriceProtect namespace rather than QP.
	/// </summary>
	public class PriceProtectCxServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		public PriceProtectCxServiceProxy()
			:base("CarpaServer/CarpaServer.PriceProtect.PriceProtectCxService.ajax")
		{
		}
	
	}
	
	#endregion
}
