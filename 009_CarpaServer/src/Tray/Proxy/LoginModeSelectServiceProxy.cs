/*
 * Client proxy for the LoginModeSelectService ajax path with one call, UpdateMasterLoginModel,
 * which sends two ints.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Tray.Proxy
{
    public class LoginModeSelectServiceProxy : PageServiceProxy
    {
        public LoginModeSelectServiceProxy() : base("CarpaServer/CarpaServer.Tray.LoginModeSelectService.ajax")
        {
        }
        public void UpdateMasterLoginModel(int val, int force, WebServiceSucceedEventHandler onSuccess)
        {
            string operationName = "UpdateMasterLoginModel";
            string[] paraNames = new string[] { "val", "force" };
            // val and force are sent as named parameters. The callback is the non-generic handler,
            // so success brings no value back.
            object[] paraValues = new object[] { val, force };

            Invoke(operationName, new HashObject(paraNames, paraValues), onSuccess, null);
        }
    }
}
