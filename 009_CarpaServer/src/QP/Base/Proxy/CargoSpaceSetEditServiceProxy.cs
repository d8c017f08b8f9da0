/*
 * Client proxy for the CargoSpaceSetEditService ajax path; SaveCargoSpace nests the caller's
 * IHashObject under key obj and hands a non-generic IList to the callback.
 */
using System.Collections;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Base.Proxy
{
	public class CargoSpaceSetEditServiceProxy : PageServiceProxy
	{
		public CargoSpaceSetEditServiceProxy():
			base("CarpaServer/CarpaServer.QP.Base.CargoSpaceSetEditService.ajax")
		{
		}
		
		public void SaveCargoSpace (IHashObject obj, WebServiceSucceedEventHandler<IList> onSuccess)
		{
			this.Invoke<IList>("SaveCargoSpace", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess, null);
		}
	}
}
