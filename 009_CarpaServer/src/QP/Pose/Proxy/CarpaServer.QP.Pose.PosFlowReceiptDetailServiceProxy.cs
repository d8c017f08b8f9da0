/*
 * Points a page service proxy at the PosFlowReceiptDetailService ajax endpoint and offers two
 * calls, each in a handler form and a returning form. Both calls take an integer bill number id
 * and send it under the key "billnumberid". BillExists expects a bool and GetDraftStatus expects
 * an int.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Pose.Proxy
{
    public class PosFlowReceiptDetailServiceProxy : PageServiceProxy
    {
        public PosFlowReceiptDetailServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Pose.PosFlowReceiptDetailService.ajax") { }



		/// <summary>
		/// The int id is boxed into the object array, and the bool result is delivered through
		/// onSuccess.
		/// </summary>
		public void BillExists(int billnumberid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			string methodName = "BillExists";
			string[] keys = new string[] { "billnumberid" };
			object[] values = new object[] { billnumberid };
			base.Invoke<bool>(methodName, new HashObject(keys, values), onSuccess);
		}
		
		/// <summary>
		/// This form returns the bool from Invoke directly.
		/// </summary>
		public bool BillExists(int billnumberid)
		{
			string methodName = "BillExists";
			string[] keys = new string[] { "billnumberid" };
			object[] values = new object[] { billnumberid };
			return base.Invoke<bool>(methodName, new HashObject(keys, values));
		}


		/// <summary>
		/// GetDraftStatus sends the same single "billnumberid" key as BillExists but expects an int
		/// result.
		/// </summary>
		public void GetDraftStatus(int billnumberid, WebServiceSucceedEventHandler<int> onSuccess)
		{
			string methodName = "GetDraftStatus";
			string[] keys = new string[] { "billnumberid" };
			object[] values = new object[] { billnumberid };
			base.Invoke<int>(methodName, new HashObject(keys, values), onSuccess);
		}
		
		/// <summary>
		/// This form returns the int status to the caller.
		/// </summary>
		public int GetDraftStatus(int billnumberid)
		{
			string methodName = "GetDraftStatus";
			string[] keys = new string[] { "billnumberid" };
			object[] values = new object[] { billnumberid };
			return base.Invoke<int>(methodName, new HashObject(keys, values));
		}
    }
}
