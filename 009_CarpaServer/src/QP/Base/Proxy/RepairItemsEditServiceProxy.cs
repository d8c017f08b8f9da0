/*
 * Wraps an edit service with remote calls that each pack named arguments into a HashObject for the
 * inherited Invoke. SaveData has only a callback form with an int result. ExistsCode and getBase
 * each have a callback form and a form that returns the result directly, so a caller can check a
 * code or fetch base data inline before saving.
 */
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.QP.Base.Proxy
{
	public class RepairItemsEditServiceProxy : PageServiceProxy
	{
		public RepairItemsEditServiceProxy():base("CarpaServer/CarpaServer.QP.Base.RepairItemsEditService.ajax")
		{}
		/// <summary>
		/// data is sent under the key "data", and the int result is handed to onSuccess.
		/// </summary>
		public void SaveData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			string[] paramKeys=new string[]{"data"};
			object[] paramValues=new object[]{data};
			base.Invoke<int>("SaveData",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		/// <summary>
		/// typeid, usercode and ntype are sent under matching keys in that order, and the string
		/// result goes to onSuccess.
		/// </summary>
		public void ExistsCode(string typeid, string usercode, string ntype, WebServiceSucceedEventHandler<string> onSuccess)
		{
			string[] paramKeys=new string[]{"typeid","usercode","ntype"};
			object[] paramValues=new object[]{typeid,usercode,ntype};
			base.Invoke<string>("ExistsCode",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		/// <summary>
		/// Sends the same three-key payload as the callback form and returns the string directly.
		/// </summary>
		public string ExistsCode(string typeid, string usercode, string ntype)
		{
			string[] paramKeys=new string[]{"typeid","usercode","ntype"};
			object[] paramValues=new object[]{typeid,usercode,ntype};
			return base.Invoke<string>("ExistsCode",new HashObject(paramKeys,paramValues));
		}
		/// <summary>
		/// The key is "pdata", matching the parameter name, and the IHashObject result is passed to
		/// onSuccess.
		/// </summary>
		public void getBase(IHashObject pdata, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			string[] paramKeys=new string[]{"pdata"};
			object[] paramValues=new object[]{pdata};
			base.Invoke<IHashObject>("getBase",new HashObject(paramKeys,paramValues),onSuccess,null);
		}
		/// <summary>
		/// Returns the IHashObject from the remote getBase directly, built from the same "pdata"
		/// payload.
		/// </summary>
		public IHashObject getBase(IHashObject pdata)
		{
			string[] paramKeys=new string[]{"pdata"};
			object[] paramValues=new object[]{pdata};
			return base.Invoke<IHashObject>("getBase",new HashObject(paramKeys,paramValues));
		}
	}
}
