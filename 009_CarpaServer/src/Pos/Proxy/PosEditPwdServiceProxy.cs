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
		/// Invoke PosEditPwdService.Select(posID, oldPwd): whether oldPwd is the till's password.
		/// </summary>
		public void Select(string posID, string oldPwd, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// The keys must match the server method's parameter names, since arguments are
			// bound by name rather than by position.
			Invoke<bool>("Select", new HashObject(//IHashObject
				new string[]{"posID","oldPwd"},
				new object[]{posID,oldPwd}
				) , onSuccess);
		}

		/// <summary>
		/// Invoke PosEditPwdService.UpdatePwd(newPwd, posID, oldPwd).
		/// </summary>
		public void UpdatePwd(string newPwd,string posID,string oldPwd, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// Keys and values are paired by index, so "newPwd" must stay first to line up with
			// newPwd; reordering one array without the other sends the password under the wrong
			// name.
			Invoke<bool>("UpdatePwd", new HashObject(//IHashObject
				new string[]{"newPwd","posID","oldPwd"},
				new object[]{newPwd,posID,oldPwd}
				) , onSuccess);
		}
	}
}
