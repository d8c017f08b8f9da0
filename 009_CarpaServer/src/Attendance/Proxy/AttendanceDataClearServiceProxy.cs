/*
 * Client proxy for a remote attendance-data service at a fixed ajax path; each method packs its
 * arguments into a HashObject and passes the remote method name to the base Invoke, either with a
 * success callback or returning the typed result directly.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Attendance.Proxy
{
	public class AttendanceDataClearServiceProxy : PageServiceProxy
	{
		public AttendanceDataClearServiceProxy()
			: base("CarpaServer/CarpaServer.Attendance.AttendanceDataClearService.ajax")
		{
		}

		public void DelBill(IList monthlist, WebServiceSucceedEventHandler onSuccess)
		{
			// Names and values pair by index, so the list is sent under the key "monthlist".
			string[] names = new string[] { "monthlist" };
			object[] values = new object[] { monthlist };
			Invoke("DelBill", new HashObject(names, values), onSuccess, null);
		}

		public void IsWebHostSepre(WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("IsWebHostSepre", new HashObject(), onSuccess, null);
		}

		/// <summary>
		/// Same call as the callback overload, but the bool comes back as the return value.
		/// </summary>
		public bool IsWebHostSepre()
		{
			return Invoke<bool>("IsWebHostSepre", new HashObject());
		}

		public void backupData(WebServiceSucceedEventHandler<string> onSuccess)
		{
			Invoke<string>("backupData", new HashObject(), onSuccess, null);
		}

		public string backupData()
		{
			return Invoke<string>("backupData", new HashObject());
		}
	}
}
