/*
 * Forwards BarcodePlanDetailService calls to the endpoint fixed in the constructor. Every call has
 * two forms: a handler form that passes onSuccess to Invoke and returns nothing, and a returning
 * form that yields Invoke's result directly. Both forms send the same method-name string and
 * argument table. Method names travel as string literals, so a C# member name and the string it
 * sends are linked only by hand. Results come back typed by Invoke's type argument: bool, int,
 * string[], IHashObject or a non-generic IList.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{	
	/// <summary>
	/// Service Fascade of BarcodePlanDetailService.
	/// </summary>
	public class BarcodePlanDetailServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// Create a PageServiceProxy of BarcodePlanDetailService.
		/// </summary>
		public BarcodePlanDetailServiceProxy():base("CarpaServer/CarpaServer.Base.BarcodePlanDetailService.ajax"){}

		/// <summary>
		/// Invoke BarcodePlanDetailService.GetBarPlanUsed(planid).
		/// </summary>
		public void GetBarPlanUsed(string planid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// The argument table is built from two parallel arrays, names first and values second.
			// Adding a parameter means appending to both arrays in the same position.
			Invoke<bool>("GetBarPlanUsed", new HashObject(//IHashObject
				new string[]{"planid"},
				new object[]{planid}
				) , onSuccess);
		}

		/// <summary>
		/// Sends the same request as the overload above, but the bool comes back as the return
		/// value instead of through onSuccess.
		/// </summary>
		public bool GetBarPlanUsed(string planid)
		{
			return Invoke<bool>("GetBarPlanUsed", new HashObject(//IHashObject
				new string[]{"planid"},
				new object[]{planid}
				) );
		}

		/// <summary>
		/// Invoke BarcodePlanDetailService.SetDropDownList().
		/// </summary>
		public void SetDropDownList(WebServiceSucceedEventHandler<string[]> onSuccess)
		{
			// Calls without parameters still send an empty HashObject. The string[] result goes to
			// onSuccess.
			Invoke<string[]>("SetDropDownList", new HashObject(//IHashObject
				) , onSuccess);
		}

		public string[] SetDropDownList()
		{
			return Invoke<string[]>("SetDropDownList", new HashObject(//IHashObject
				) );
		}

		/// <summary>
		/// Invoke BarcodePlanDetailService.ReturnPlanCount().
		/// </summary>
		public void ReturnPlanCount(WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("ReturnPlanCount", new HashObject(//IHashObject
				) , onSuccess);
		}

		public int ReturnPlanCount()
		{
			return Invoke<int>("ReturnPlanCount", new HashObject(//IHashObject
				) );
		}

		/// <summary>
		/// Invoke BarcodePlanDetailService.AddingBarcodePlan(data).
		/// </summary>
		public void AddingBarcodePlan(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			// data is wrapped as one entry under the key "data". The server therefore receives the
			// whole IHashObject as a single argument, not its fields.
			Invoke<int>("AddingBarcodePlan", new HashObject(//IHashObject
				new string[]{"data"},
				new object[]{data}
				) , onSuccess);
		}

		public int AddingBarcodePlan(IHashObject data)
		{
			return Invoke<int>("AddingBarcodePlan", new HashObject(//IHashObject
				new string[]{"data"},
				new object[]{data}
				) );
		}

		/// <summary>
		/// Invoke BarcodePlanDetailService.GetAssistType().
		/// </summary>
		public void GetAssistType(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			// The result is the non-generic System.Collections.IList, so callers must cast its
			// elements themselves.
			Invoke<System.Collections.IList>("GetAssistType", new HashObject(//IHashObject
				) , onSuccess);
		}

		public System.Collections.IList GetAssistType()
		{
			return Invoke<System.Collections.IList>("GetAssistType", new HashObject(//IHashObject
				) );
		}

		/// <summary>
		/// Invoke BarcodePlanDetailService.GetPriorityID().
		/// </summary>
		public void GetPriorityID(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			Invoke<System.Collections.IList>("GetPriorityID", new HashObject(//IHashObject
				) , onSuccess);
		}

		public System.Collections.IList GetPriorityID()
		{
			return Invoke<System.Collections.IList>("GetPriorityID", new HashObject(//IHashObject
				) );
		}

		/// <summary>
		/// Invoke BarcodePlanDetailService.GetPri(PlanID).
		/// </summary>
		public void GetPri(string PlanID, WebServiceSucceedEventHandler<int> onSuccess)
		{
			// The key here is spelled "PlanID". GetBarPlanUsed uses "planid" and the later calls
			// use "planID". These are three different strings; keep each exactly as written.
			Invoke<int>("GetPri", new HashObject(//IHashObject
				new string[]{"PlanID"},
				new object[]{PlanID}
				) , onSuccess);
		}

		public int GetPri(string PlanID)
		{
			return Invoke<int>("GetPri", new HashObject(//IHashObject
				new string[]{"PlanID"},
				new object[]{PlanID}
				) );
		}

		/// <summary>
		/// Invoke BarcodePlanDetailService.AlterBarcodePlan(data).
		/// </summary>
		public void AlterBarcodePlan(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			// Sends the same key and argument shape as AddingBarcodePlan. Only the method-name
			// string tells the two apart.
			Invoke<int>("AlterBarcodePlan", new HashObject(//IHashObject
				new string[]{"data"},
				new object[]{data}
				) , onSuccess);
		}

		public int AlterBarcodePlan(IHashObject data)
		{
			return Invoke<int>("AlterBarcodePlan", new HashObject(//IHashObject
				new string[]{"data"},
				new object[]{data}
				) );
		}

		/// <summary>
		/// Invoke BarcodePlanDetailService.GetItemCount(planID).
		/// </summary>
		public void GetItemCount(string planID, WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("GetItemCount", new HashObject(//IHashObject
				new string[]{"planID"},
				new object[]{planID}
				) , onSuccess);
		}

		public int GetItemCount(string planID)
		{
			return Invoke<int>("GetItemCount", new HashObject(//IHashObject
				new string[]{"planID"},
				new object[]{planID}
				) );
		}

		/// <summary>
		/// Invoke BarcodePlanDetailService.returnBarcodePlanID(planID).
		/// </summary>
		public void returnBarcodePlanID(string planID, WebServiceSucceedEventHandler<int> onSuccess)
		{
			// The sent name starts with a lower-case r, the same as the C# member. Renaming the
			// member does not change the string that is sent.
			Invoke<int>("returnBarcodePlanID", new HashObject(//IHashObject
				new string[]{"planID"},
				new object[]{planID}
				) , onSuccess);
		}

		public int returnBarcodePlanID(string planID)
		{
			return Invoke<int>("returnBarcodePlanID", new HashObject(//IHashObject
				new string[]{"planID"},
				new object[]{planID}
				) );
		}

		/// <summary>
		/// Invoke BarcodePlanDetailService.DoQuery().
		/// </summary>
		public void DoQuery(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			// DoQuery takes no filter arguments, so its table is empty. The IList result comes
			// back as it is.
			Invoke<System.Collections.IList>("DoQuery", new HashObject(//IHashObject
				) , onSuccess);
		}

		public System.Collections.IList DoQuery()
		{
			return Invoke<System.Collections.IList>("DoQuery", new HashObject(//IHashObject
				) );
		}

		/// <summary>
		/// Invoke BarcodePlanDetailService.returnBarcodeItemMaxlen(planID).
		/// </summary>
		public void returnBarcodeItemMaxlen(string planID, WebServiceSucceedEventHandler<int> onSuccess)
		{
			// The returned int is Invoke's typed result for this planID, passed to onSuccess.
			Invoke<int>("returnBarcodeItemMaxlen", new HashObject(//IHashObject
				new string[]{"planID"},
				new object[]{planID}
				) , onSuccess);
		}

		public int returnBarcodeItemMaxlen(string planID)
		{
			return Invoke<int>("returnBarcodeItemMaxlen", new HashObject(//IHashObject
				new string[]{"planID"},
				new object[]{planID}
				) );
		}

		/// <summary>
		/// Invoke BarcodePlanDetailService.returnBarcodeItemFillChar(planID).
		/// </summary>
		public void returnBarcodeItemFillChar(string planID, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// The result arrives as a keyed IHashObject table rather than a single value, so
			// callers read it by key.
			Invoke<IHashObject>("returnBarcodeItemFillChar", new HashObject(//IHashObject
				new string[]{"planID"},
				new object[]{planID}
				) , onSuccess);
		}

		public IHashObject returnBarcodeItemFillChar(string planID)
		{
			return Invoke<IHashObject>("returnBarcodeItemFillChar", new HashObject(//IHashObject
				new string[]{"planID"},
				new object[]{planID}
				) );
		}

		/// <summary>
		/// Invoke BarcodePlanDetailService.returnBarcodeItemList(planID).
		/// </summary>
		public void returnBarcodeItemList(string planID, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			// Sends the same planID-keyed table as the other per-plan calls above. Only the
			// method-name string and the IList result type differ.
			Invoke<System.Collections.IList>("returnBarcodeItemList", new HashObject(//IHashObject
				new string[]{"planID"},
				new object[]{planID}
				) , onSuccess);
		}

		public System.Collections.IList returnBarcodeItemList(string planID)
		{
			// This is the returning form of the call above; the IList is handed straight back to
			// the caller.
			return Invoke<System.Collections.IList>("returnBarcodeItemList", new HashObject(//IHashObject
				new string[]{"planID"},
				new object[]{planID}
				) );
		}
	}
}
