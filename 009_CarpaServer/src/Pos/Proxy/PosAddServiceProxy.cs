/*
 * Forwards PosAddService calls to the endpoint fixed in the constructor, in handler form only.
 * Each method passes its arguments and onSuccess to Invoke and returns nothing, so results reach
 * the caller only through the handler. Add and Edit send the same shape, one IHashObject under the
 * key "obj". Select, SelectBranchById and GetBranchByID return an IHashObject; the rest return
 * bool.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Pos.Proxy
{	
	/// <summary>
	/// Service Fascade of PosAddService.
	/// </summary>
	public class PosAddServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// Create a PageServiceProxy of PosAddService.
		/// </summary>
		public PosAddServiceProxy():base("CarpaServer/CarpaServer.Pos.PosAddService.ajax"){}

		/// <summary>
		/// Invoke PosAddService.Add(obj).
		/// </summary>
		public void Add(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// obj travels as a single entry, not as separate fields.
			Invoke<bool>("Add", new HashObject(//IHashObject
				new string[]{"obj"},
				new object[]{obj}
				) , onSuccess);
		}

		/// <summary>
		/// Invoke PosAddService.Edit(obj).
		/// </summary>
		public void Edit(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// The table is identical to the one Add sends. Only the "Edit" name string selects the
			// other server method.
			Invoke<bool>("Edit", new HashObject(//IHashObject
				new string[]{"obj"},
				new object[]{obj}
				) , onSuccess);
		}

		/// <summary>
		/// Invoke PosAddService.IsExistRetailAtypeByBranchId(branchId).
		/// </summary>
		public void IsExistRetailAtypeByBranchId(string branchId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("IsExistRetailAtypeByBranchId", new HashObject(//IHashObject
				new string[]{"branchId"},
				new object[]{branchId}
				) , onSuccess);
		}

		/// <summary>
		/// Invoke PosAddService.Select(posID).
		/// </summary>
		public void Select(string posID, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("Select", new HashObject(//IHashObject
				new string[]{"posID"},
				new object[]{posID}
				) , onSuccess);
		}

		/// <summary>
		/// Invoke PosAddService.SelectBranchById(branchid).
		/// </summary>
		public void SelectBranchById(string branchid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// SelectBranchById and GetBranchByID send identical tables keyed "branchid". They
			// differ only in the method-name string, including Id versus ID.
			Invoke<IHashObject>("SelectBranchById", new HashObject(//IHashObject
				new string[]{"branchid"},
				new object[]{branchid}
				) , onSuccess);
		}

		/// <summary>
		/// Invoke PosAddService.SelectNotDeleteByCode(data).
		/// </summary>
		public void SelectNotDeleteByCode(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// Only the data table is sent here. The user-code variant below adds posid as a second
			// entry.
			Invoke<bool>("SelectNotDeleteByCode", new HashObject(//IHashObject
				new string[]{"data"},
				new object[]{data}
				) , onSuccess);
		}

		/// <summary>
		/// Invoke PosAddService.SelectNotDeleteByUserCode(data, posid).
		/// </summary>
		public void SelectNotDeleteByUserCode(IHashObject data, string posid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// There are two entries: the data table under "data" and posid as its own string under
			// "posid". Both arrays list them in the same order.
			Invoke<bool>("SelectNotDeleteByUserCode", new HashObject(//IHashObject
				new string[]{"data","posid"},
				new object[]{data,posid}
				) , onSuccess);
		}

		/// <summary>
		/// Invoke PosAddService.GetBranchByID(branchid).
		/// </summary>
		public void GetBranchByID(string branchid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("GetBranchByID", new HashObject(//IHashObject
				new string[]{"branchid"},
				new object[]{branchid}
				) , onSuccess);
		}
	}
}
