/*
 * Proxy for the NewJ_Js_CommissionListBaseService endpoint. Its single callback method asks the
 * server for a bool.
 */
namespace CarpaServer.Commission.Proxy
{
	using Carpa;
	using Carpa.Collections;
	using Carpa.Net;
	
	using CarpaServer.Commission;

	/// <summary>
	/// 计算提成
	/// </summary>
	public class NewJ_Js_CommissionListBaseServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 计算提成
		/// </summary>
		public NewJ_Js_CommissionListBaseServiceProxy() : base("CarpaServer/CarpaServer.Commission.NewJ_Js_CommissionListBaseService.ajax") {		
		}
				
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void getHaveData(IHashObject queryParams, WebServiceSucceedEventHandler<bool> onSuccess) {
			// The query object is sent under "queryParams", and the bool reply reaches onSuccess.
			this.Invoke<bool>("getHaveData", new HashObject(new []{"queryParams"}, new object[]{ queryParams }), onSuccess, null);
		}
	}
}
