/*
 * Client proxy for the Stat StatTypeDetailBaseService ajax endpoint. GetIsAuditing comes in a
 * callback form and a form that returns the int directly, while doDetailsMarkReconciliation has
 * only a callback form, which receives a bool.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stat.Proxy
{
	public class StatTypeDetailBaseServiceProxy : PageServiceProxy
	{
		public StatTypeDetailBaseServiceProxy() : base("CarpaServer/CarpaServer.Stat.StatTypeDetailBaseService.ajax") { }

		public void GetIsAuditing(int billnumberid, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			Invoke<int>("GetIsAuditing",new Carpa.Collections.HashObject(new string[] { "billnumberid" },new object[] { billnumberid }),onSuccess,null);
		}

		public int GetIsAuditing(int billnumberid)
		{
			return Invoke<int>("GetIsAuditing",new Carpa.Collections.HashObject(new string[] { "billnumberid" },new object[] { billnumberid }));
		}

		public void doDetailsMarkReconciliation(Carpa.Collections.IHashObject par, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// par is forwarded whole as the single named argument "par"; its contents are not
			// checked here.
			Invoke<bool>("doDetailsMarkReconciliation",new Carpa.Collections.HashObject(new string[] { "par" },new object[] { par }),onSuccess,null);
		}
	} // End of class StatTypeDetailBaseServiceProxy
} // End of namespace CarpaServer.Stat.Proxy
