/*
 * Proxy for the PoseRegisterMainService address. DelInfo comes in a callback form and in a form
 * that returns the bool result directly.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using System.Windows.Controls;

namespace CarpaServer.QP.Pose.Proxy
{
	using Carpa.Net;


	public class PoseRegisterMainServiceProxy : PageServiceProxy
	{
		public PoseRegisterMainServiceProxy() : base("CarpaServer/CarpaServer.QP.Pose.PoseRegisterMainService.ajax")
		{
		}

		public void DelInfo(String posid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// Sends posid under the key "posid". That literal, not the C# parameter name, is what
			// the service receives as the parameter name.
			Invoke<bool>("DelInfo", new HashObject(new String[]{"posid"}, new Object[]{posid}), onSuccess, null);
		}

		public bool DelInfo(String posid)
		{
			return Invoke<bool>("DelInfo", new HashObject(new String[]{"posid"}, new Object[]{posid}));
		}
	}
}
