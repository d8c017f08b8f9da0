/*
 * Proxy for QP2sStartService. It offers HasAuthority in callback and direct-return forms, plus a
 * callback-only AddEventLog, and each call builds a one-key HashObject from its argument.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using System.Windows.Controls;

namespace CarpaServer.Start.Proxy
{
	using Carpa.Net;


	public class QP2sStartServiceProxy : PageServiceProxy
	{
		public QP2sStartServiceProxy() : base("CarpaServer/CarpaServer.Start.QP2sStartService.ajax")
		{
		}

		public void HasAuthority(String limName, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// limName is sent under the key "limName", and the reply is typed as bool.
			Invoke<bool>("HasAuthority", new HashObject(new String[]{"limName"}, new Object[]{limName}), onSuccess, null);
		}

		public bool HasAuthority(String limName)
		{
			return Invoke<bool>("HasAuthority", new HashObject(new String[]{"limName"}, new Object[]{limName}));
		}

		public void AddEventLog(String eventId, WebServiceSucceedEventHandler onSuccess)
		{
			// Uses the non-generic Invoke and handler, so onSuccess receives no typed result.
			Invoke("AddEventLog", new HashObject(new String[]{"eventId"}, new Object[]{eventId}), onSuccess, null);
		}
	}
}
