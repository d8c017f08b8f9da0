/*
 * Proxy built on OAUtilsClientServiceProxy. Its single call, modifypoewr, sends a list and a hash
 * to BBS_ColTemplateAddService and reports a bool.
 */
namespace CarpaServer.NewOA.Proxy
{
    using System.Collections;

    using Carpa.Collections;
    using Carpa.Net;

    public class BBS_ColTemplateAddServiceProxy : OAUtilsClientServiceProxy
    {
        public BBS_ColTemplateAddServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_ColTemplateAddService.ajax")
        {
        }

        public void modifypoewr(IList listObj, IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The string "modifypoewr" is the remote name actually sent, separate from the C#
            // method name; renaming the method leaves this string unchanged.
            base.Invoke<bool>
            (
            "modifypoewr",
            new HashObject(
                new string[] { "listObj", "obj" },
                new object[] { listObj, obj }
            ),
            onSuccess
            );
        }
    }
}
