/*
 * Client-side wrapper for one server page service. The constructor fixes the service path, and
 * each method packs its arguments into a HashObject under key names matching the parameters, then
 * hands them, with the caller's onSuccess callback, to the inherited Invoke.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.AC.Proxy
{
	public class AcVoucherBatchHintServiceProxy : PageServiceProxy
	{
		public AcVoucherBatchHintServiceProxy() : base("CarpaServer/CarpaServer.AC.AcVoucherBatchHintService.ajax")
		{
		}
		public void auditingAllDraftVoucher(string stypeid, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("auditingAllDraftVoucher", new HashObject(new string[]
			{
				"stypeid"
			}, new object[]
			{
				stypeid
			}), onSuccess, null);
		}
		public void convertAuditingAllDraftVoucher(string stypeid, WebServiceSucceedEventHandler<int> onSuccess)
		{
			base.Invoke<int>("convertAuditingAllDraftVoucher", new HashObject(new string[]
			{
				"stypeid"
			}, new object[]
			{
				stypeid
			}), onSuccess, null);
		}
		/// <summary>
		/// Sends both stypeid and flag, with keys and values in the same order, and the callback
		/// receives an IList.
		/// </summary>
		public void iniLeftBill(string stypeid, string flag, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("iniLeftBill", new HashObject(new string[]
			{
				"stypeid",
				"flag"
			}, new object[]
			{
				stypeid,
				flag
			}), onSuccess, null);
		}
	}
}
