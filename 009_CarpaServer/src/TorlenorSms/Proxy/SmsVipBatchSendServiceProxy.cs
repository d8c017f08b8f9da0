/*
 * Client proxy for the TorlenorSms SmsVipBatchSendService ajax path, with one callback-only call
 * that sends a batch of messages and yields a string.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.TorlenorSms.Proxy
{
	public class SmsVipBatchSendServiceProxy : Carpa.Net.PageServiceProxy
	{
		public SmsVipBatchSendServiceProxy() : base("CarpaServer/CarpaServer.TorlenorSms.SmsVipBatchSendService.ajax")
		{
		}

		/// <summary>
		/// Each of the four values is a plain string, phone and card lists included, and
		/// isbirthdaysend too, so any flag or list formatting is left to the caller; the string
		/// reply goes to onSuccess.
		/// </summary>
		public void doBatchSendSms(string phonelist, string vipcardids, string smsid, string isbirthdaysend, WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke<string>("doBatchSendSms", new HashObject(new string[]{"phonelist", "vipcardids", "smsid", "isbirthdaysend"}, new object[]{phonelist, vipcardids, smsid, isbirthdaysend}), onSuccess);
		}
	}
}
