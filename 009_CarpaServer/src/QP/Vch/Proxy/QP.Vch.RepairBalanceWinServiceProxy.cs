/*
 * Client proxy for one remote call, SearchAtype, offered in a callback form and a blocking form
 * that send the same one-entry parameter map.
 */
namespace CarpaServer.QP.Vch.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	
	public partial class RepairBalanceWinServiceProxy : PageServiceProxy
	{
		public RepairBalanceWinServiceProxy() : 
				base("CarpaServer/CarpaServer.QP.Vch.RepairBalanceWinService.ajax")
		{
		}
		
		/// <summary>
		/// Wraps param under the key "param" and hands the reply, typed as IHashObject, to
		/// onSuccess instead of returning it; the overload below returns the same reply directly.
		/// </summary>
		public void SearchAtype(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			this.Invoke<IHashObject>("SearchAtype", new HashObject(new string[] {
                            "param"}, new object[] {
                            param}), onSuccess, null);
		}
		
		public IHashObject SearchAtype(IHashObject param)
		{
			return this.Invoke<IHashObject>("SearchAtype", new HashObject(new string[] {
                            "param"}, new object[] {
                            param}));
		}
	}
}
