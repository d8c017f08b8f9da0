using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Demo.Proxy
{	
	/// <summary>
	/// Service Fascade of PTypeSelectorPageDemoService.
	/// </summary>
	public class PTypeSelectorPageDemoServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// Create a PageServiceProxy of PTypeSelectorPageDemoService.
		/// </summary>
		public PTypeSelectorPageDemoServiceProxy():base("CarpaServer/CarpaServer.Demo.PTypeSelectorPageDemoService.ajax"){}

		/// <summary>
		/// Invoke PTypeSelectorPageDemoService.GetColorSize(ptypeid).
		/// </summary>
		public void GetColorSize(string ptypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// Returns a hash object through the callback; the call itself returns immediately,
			// before any result is available.
			Invoke<IHashObject>("GetColorSize", new HashObject(//IHashObject
				new string[]{"ptypeid"},
				new object[]{ptypeid}
				) , onSuccess);
		}

	}
}
