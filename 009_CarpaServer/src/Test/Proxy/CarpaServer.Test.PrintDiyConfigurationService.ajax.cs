/*
 * Calls the remote testmethod with an empty HashObject, as it takes no arguments, and hands an
 * IList result to onSuccess without a failure handler.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Test.Proxy
{
	public class PrintDiyConfigurationServiceProxy : PageServiceProxy
	{
		public PrintDiyConfigurationServiceProxy()
			: base("CarpaServer/CarpaServer.Test.PrintDiyConfigurationService.ajax")
		{
		}

		public void testmethod(WebServiceSucceedEventHandler<IList> onSuccess)
		{
			base.Invoke<IList>("testmethod", new HashObject(), onSuccess, (WebServiceFailedEventHandler)null);
		}
	}
}
