/*
 * Sends five strings to the BillFieldAddEditService's SaveNewValue method and returns the int
 * reply through the callback.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.BillCodeSet.Proxy
{
	public class BillFieldAddEditServiceProxy : PageServiceProxy
	{
		public BillFieldAddEditServiceProxy() : base("CarpaServer/CarpaServer.BillCodeSet.BillFieldAddEditService.ajax"){}
		
		public void SaveNewValue(string AddOrEdit, string FieldOrDetail, string CustFieldValue, string EditFieldId, string EditDetailValue, WebServiceSucceedEventHandler<int> onSuccess)
		{
			// Names and values are parallel arrays, so the fifth key, EditDetailValue, pairs with
			// the fifth value. Adding a parameter means adding it to both arrays at the same
			// position.
			Invoke<int>("SaveNewValue", new HashObject(new string[]{"AddOrEdit", "FieldOrDetail", "CustFieldValue", "EditFieldId", "EditDetailValue"}, new object[]{AddOrEdit, FieldOrDetail, CustFieldValue, EditFieldId, EditDetailValue}), onSuccess, null);
		}
	}
}
