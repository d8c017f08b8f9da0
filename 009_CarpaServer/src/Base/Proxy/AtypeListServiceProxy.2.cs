using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// Client proxy for AtypeListService; its methods mirror the Btype and Area list proxies but do
	/// not include batch delete or cache refresh.
	/// </summary>
	public class AtypeListServiceProxy : Carpa.Net.PageServiceProxy
	{
		public AtypeListServiceProxy():base("CarpaServer/CarpaServer.Base.AtypeListService.ajax") {}
		public void GetPath(string typeId,Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			
			string methodName = "GetPath";
			string[] parameterNames = new string[]{"typeId"};
			object[] parameterValues = new object[]{typeId};
			base.Invoke<string>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
		/// <summary>
		/// Blocking form of GetPath; it sends the same single "typeId" parameter as the callback
		/// form.
		/// </summary>
		public string GetPath(string typeId)
		{
			
			string methodName = "GetPath";
			string[] parameterNames = new string[]{"typeId"};
			object[] parameterValues = new object[]{typeId};
			return base.Invoke<string>(methodName,new HashObject(parameterNames,parameterValues) );
		}
        public void Delete(IHashObject obj, string pagerId, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			
			string methodName = "Delete";
			string[] parameterNames = new string[]{"obj","pagerId"};
			object[] parameterValues = new object[]{obj,pagerId};
			base.Invoke<bool>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
		/// <summary>
		/// "stop" is sent as a boolean value alongside obj and pagerId, in that same order in both
		/// arrays.
		/// </summary>
		public void Stop(IHashObject obj,string pagerId,bool stop,Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			
			string methodName = "Stop";
			string[] parameterNames = new string[]{"obj","pagerId","stop"};
			object[] parameterValues = new object[]{obj,pagerId,stop};
			base.Invoke<bool>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
		/// <summary>
		/// Start takes no flag; only obj and pagerId are sent.
		/// </summary>
		public void Start(IHashObject obj,string pagerId,Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			
			string methodName = "Start";
			string[] parameterNames = new string[]{"obj","pagerId"};
			object[] parameterValues = new object[]{obj,pagerId};
			base.Invoke<bool>(methodName,new HashObject(parameterNames,parameterValues) , onSuccess, null);
		}
	}
}
