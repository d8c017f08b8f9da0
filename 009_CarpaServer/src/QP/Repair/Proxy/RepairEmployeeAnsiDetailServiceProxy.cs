/*
 * Client proxy for the RepairEmployeeAnsiDetailService ajax path with one remote query,
 * GetReceptionRegBillIfJS, in callback and direct-return forms.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Repair.Proxy
{
	public class RepairEmployeeAnsiDetailServiceProxy : PageServiceProxy
	{
		public RepairEmployeeAnsiDetailServiceProxy():
			base("CarpaServer/CarpaServer.QP.Repair.RepairEmployeeAnsiDetailService.ajax")
		{
		}
		
		/// <summary>
		///获取结算状态
		/// </summary>
		/// <param name="billnumberid">单据编号</param>
		public void GetReceptionRegBillIfJS (Int32 billnumberid, WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			// billnumberid is an Int32 boxed into the object array, unlike the string ids
			// elsewhere in these proxies; both forms store it under the same key and expect a
			// Boolean.
			this.Invoke<Boolean>("GetReceptionRegBillIfJS", new HashObject(new string[] { "billnumberid" }, new object[] { billnumberid }), onSuccess, null);
		}
		
		/// <summary>
		///获取结算状态
		/// </summary>
		/// <param name="billnumberid">单据编号</param>
		public Boolean GetReceptionRegBillIfJS (Int32 billnumberid)
		{
			return this.Invoke<Boolean>("GetReceptionRegBillIfJS", new HashObject(new string[] { "billnumberid" }, new object[] { billnumberid }));
		}
	}
}
