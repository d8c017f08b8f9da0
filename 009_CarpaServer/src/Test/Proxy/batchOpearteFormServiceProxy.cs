/*
 * Client proxy for the Test batchOpearteFormService ajax path, exposing batch voucher operations.
 * doDeletedVoucher, getLeftBillCount and stopTran each come in callback and returning forms that
 * build identical requests, while CommonBillVoucherTest and auditingAllDraftVoucher have only
 * callback forms. Each call packs its arguments into a hash object whose keys are spelled like the
 * parameters.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace CarpaServer.Test.Proxy
{
	public class batchOpearteFormServiceProxy : Carpa.Net.PageServiceProxy
	{
		public batchOpearteFormServiceProxy() : base("CarpaServer/CarpaServer.Test.batchOpearteFormService.ajax")
		{
		}

		/// <summary>
		/// Sends billIds as one string under "billIds" and passes the hash object reply to
		/// onSuccess.
		/// </summary>
		public void doDeletedVoucher(string billIds, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("doDeletedVoucher", new HashObject(new string[]{"billIds"}, new object[]{billIds}), onSuccess);
		}

		public IHashObject doDeletedVoucher(string billIds)
		{
			return Invoke<IHashObject>("doDeletedVoucher", new HashObject(new string[]{"billIds"}, new object[]{billIds}));
		}

		/// <summary>
		/// Packs four arguments, one string and three ints, under keys matching their names; the
		/// int result goes to onSuccess.
		/// </summary>
		public void CommonBillVoucherTest(string billids, int billtype, int type, int checkdeficit, WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("CommonBillVoucherTest", new HashObject(new string[]{"billids", "billtype", "type", "checkdeficit"}, new object[]{billids, billtype, type, checkdeficit}), onSuccess);
		}

		/// <summary>
		/// Sends stypeid under "stypeid"; the list reply arrives only through onSuccess.
		/// </summary>
		public void auditingAllDraftVoucher(string stypeid, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			Invoke<IList>("auditingAllDraftVoucher", new HashObject(new string[]{"stypeid"}, new object[]{stypeid}), onSuccess);
		}

		/// <summary>
		/// Sends billtype and type as ints; the hash object reply goes to onSuccess.
		/// </summary>
		public void getLeftBillCount(int billtype, int type, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			Invoke<IHashObject>("getLeftBillCount", new HashObject(new string[]{"billtype", "type"}, new object[]{billtype, type}), onSuccess);
		}

		/// <summary>
		/// Same two-int request as the callback form, with the hash object returned directly.
		/// </summary>
		public IHashObject getLeftBillCount(int billtype, int type)
		{
			return Invoke<IHashObject>("getLeftBillCount", new HashObject(new string[]{"billtype", "type"}, new object[]{billtype, type}));
		}

		/// <summary>
		/// Sends no arguments; the non-generic handler means no typed result is read.
		/// </summary>
		public void stopTran(WebServiceSucceedEventHandler onSuccess)
		{
			Invoke("stopTran", new HashObject(), onSuccess);
		}

		/// <summary>
		/// Uses the Invoke overload with no handler, so nothing is returned to the caller.
		/// </summary>
		public void stopTran()
		{
			Invoke("stopTran", new HashObject());
		}
	}
}
