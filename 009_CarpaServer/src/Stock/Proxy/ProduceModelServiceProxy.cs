/*
 * Forwards two operations to the service at its path, each only in callback form: CopyModel yields
 * an Int32 and DelModel yields a string.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
	public class ProduceModelServiceProxy : PageServiceProxy
	{
		public ProduceModelServiceProxy()
			: base("CarpaServer/CarpaServer.Stock.ProduceModelService.ajax")
		{
		}
	
		/// <summary>
		/// mbname and producemodelid are paired by position in the key array and the value array,
		/// so the two arrays must stay in the same order.
		/// </summary>
		public void CopyModel(String mbname, String producemodelid, WebServiceSucceedEventHandler<Int32> onSuccess)
		{
			base.Invoke<Int32>("CopyModel", new HashObject(new String[] { "mbname","producemodelid" }, new Object[] { mbname,producemodelid }), onSuccess, null);
		}
	
		public void DelModel(String producemodelid, WebServiceSucceedEventHandler<String> onSuccess)
		{
			base.Invoke<String>("DelModel", new HashObject(new String[] { "producemodelid" }, new Object[] { producemodelid }), onSuccess, null);
		}
	}
}
