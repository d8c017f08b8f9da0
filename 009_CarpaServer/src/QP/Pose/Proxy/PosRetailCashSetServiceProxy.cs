using System;
using Carpa.Collections;
using Carpa.Net;
using System.Windows.Controls;

namespace CarpaServer.QP.Pose.Proxy
{
	using Carpa.Net;


	/// <summary>
	/// Client stub for the point-of-sale retail cash settings service.
	/// </summary>
	public class PosRetailCashSetServiceProxy : PageServiceProxy
	{
		public PosRetailCashSetServiceProxy() : base("CarpaServer/CarpaServer.QP.Pose.PosRetailCashSetService.ajax")
		{
		}

		/// <summary>
		/// DelInfo sends the branch id under the key "stypeid", the server's parameter name, while
		/// the register service's DelInfo takes "posid"; the two do not share parameters.
		/// </summary>
		public void DelInfo(String branchid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("DelInfo", new HashObject(new String[]{"stypeid"}, new Object[]{branchid}), onSuccess, null);
		}

		public bool DelInfo(String branchid)
		{
			return Invoke<bool>("DelInfo", new HashObject(new String[]{"stypeid"}, new Object[]{branchid}));
		}

		/// <summary>
		/// The check is done by the server for the given branch id, which is sent as it is.
		/// </summary>
		public void CheckPosSaleSet(String branchid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("CheckPosSaleSet", new HashObject(new String[]{"stypeid"}, new Object[]{branchid}), onSuccess, null);
		}

		public bool CheckPosSaleSet(String branchid)
		{
			return Invoke<bool>("CheckPosSaleSet", new HashObject(new String[]{"stypeid"}, new Object[]{branchid}));
		}
	}
}
