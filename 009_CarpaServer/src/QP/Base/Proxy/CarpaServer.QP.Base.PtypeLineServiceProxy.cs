/*
 * Proxy for a ptype line page service that offers one parameterless remote check, CheckCanSerial,
 * in a callback form and a form that returns the bool directly.
 */
namespace CarpaServer.QP.Base.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	
	public class PtypeLineServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PtypeLineServiceProxy() : 
				base("CarpaServer/CarpaServer.QP.Base.PtypeLineService.ajax")
		{
		}
		
		public void CheckCanSerial(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// An empty HashObject is sent because the remote call takes no arguments.
			this.Invoke<bool>("CheckCanSerial", new Carpa.Collections.HashObject(), onSuccess, null);
		}
		
		public bool CheckCanSerial()
		{
			return this.Invoke<bool>("CheckCanSerial", new Carpa.Collections.HashObject());
		}
	}
}
