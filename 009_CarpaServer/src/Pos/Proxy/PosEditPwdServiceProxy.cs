using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Pos.Proxy
{	
	/// <summary>
	/// Service Fascade of PosEditPwdService.
	/// </summary>
	public class PosEditPwdServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// Create a PageServiceProxy of PosEditPwdService.
		/// </summary>
		public PosEditPwdServiceProxy():base("CarpaServer/CarpaServer.Pos.PosEditPwdService.ajax"){}

		/// <summary>
		/// Invoke PosEditPwdService.Select(posID).
		/// </summary>
		public void Select(string posID, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// The key "posID" must match the server method's parameter name, since arguments are
			// bound by name rather than by position.
			Invoke<IHashObject>("Select", new HashObject(//IHashObject
				new string[]{"posID"},
				new object[]{posID}
				) , onSuccess);
		}

		/// <summary>
		/// Invoke PosEditPwdService.UpdatePwd(newPwd, posID).
		/// </summary>
		public void UpdatePwd(string newPwd,string posID, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// Keys and values are paired by index, so "newPwd" must stay first to line up with
			// newPwd; reordering one array without the other sends the password under the wrong
			// name.
			Invoke<bool>("UpdatePwd", new HashObject(//IHashObject
				new string[]{"newPwd","posID"},
				new object[]{newPwd,posID}
				) , onSuccess);
		}
	}
}
