/*
 * Calls the OnShelvesCaoGao service for batch audit, batch delete and red-reversal handling of
 * bills, in callback form only. Each call wraps its single argument in a one-entry HashObject. The
 * batch calls return an IHashObject; the two data-object calls return an int.
 */
namespace CarpaServer.Stock.Proxy {
	using System.Collections;
	using System.Data.Common;
	using System.Web;

	using Carpa.Collections;
	using Carpa.Net;

	public class OnShelvesCaoGaoServiceProxy : PageServiceProxy {
		public OnShelvesCaoGaoServiceProxy() : base("CarpaServer/CarpaServer.Stock.OnShelvesCaoGaoService.ajax") {
		}
		
		//批量审核单据
		public void AuditingBill(string nBillIds, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// All bill ids travel as one string under nBillIds, so the caller must build that
			// string in the form the server expects.
			this.Invoke<IHashObject>("AuditingBill", new HashObject(new string[] {"nBillIds"}, nBillIds), onSuccess, null);
		}
		
		/*
		批量删除单据
		单据编号  billId  nBillNumberId  atypeId  billdate
		*/
		public void DelBatchBill(IList billList, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// The whole list goes under the single key billList, and the reply is one IHashObject
			// for the batch.
			this.Invoke<IHashObject>("DelBatchBill", new HashObject(new string[] {"billList"}, billList), onSuccess, null);
		}
		
		/*
		删除审批不通过的红冲单
		*/
		public void DeletePassRedBill(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
			// The int reply from the server is the only result passed to onSuccess.
			this.Invoke<int>("DeletePassRedBill", new HashObject(new string[] {"data"}, data), onSuccess, null);
		}
		
		/*审批不通过直接生成红冲单
		并且删除原审批中单据*/
		public void RedWordAndDelete(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess) {
			this.Invoke<int>("RedWordAndDelete", new HashObject(new string[] {"data"}, data), onSuccess, null);
		}
	}
}
