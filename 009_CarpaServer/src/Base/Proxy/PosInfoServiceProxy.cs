/*
 * Wraps the PosInfoService endpoint with six callback-only calls, each sending one posid string
 * under the key "posid". Delete, DoPOSStop and DoPOSStart report a bool, while CanDelete,
 * IsBinding and UnBind report a string. No call returns its result directly, so follow-up work has
 * to go inside onSuccess.
 */
using Carpa;

namespace CarpaServer.Base.Proxy
{
	public class PosInfoServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PosInfoServiceProxy() : base("CarpaServer/CarpaServer.Base.PosInfoService.ajax") {}

		/// <summary>
		/// Nothing here runs CanDelete before Delete. A caller that wants that check must issue
		/// Delete from inside CanDelete's callback.
		/// </summary>
		public void Delete(string posid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("Delete",new Carpa.Collections.HashObject(new string[]{"posid"}, new object[]{posid}), onSuccess);
		}


		public void DoPOSStop(string posid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("DoPOSStop",new Carpa.Collections.HashObject(new string[]{"posid"}, new object[]{posid}), onSuccess);
		}


		public void DoPOSStart(string posid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("DoPOSStart",new Carpa.Collections.HashObject(new string[]{"posid"}, new object[]{posid}), onSuccess);
		}


		public void CanDelete(string posid, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			base.Invoke<string>("CanDelete",new Carpa.Collections.HashObject(new string[]{"posid"}, new object[]{posid}), onSuccess);
		}


		public void IsBinding(string posid, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			base.Invoke<string>("IsBinding",new Carpa.Collections.HashObject(new string[]{"posid"}, new object[]{posid}), onSuccess);
		}


		public void UnBind(string posid, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			base.Invoke<string>("UnBind",new Carpa.Collections.HashObject(new string[]{"posid"}, new object[]{posid}), onSuccess);
		}

	}
} 
