/*
 * Targets the Login DataBaseSelectService ajax path. Its one call, CheckDataBase, sends
 * AccountName under a key of the same capitalised spelling and hands a bool result to the
 * callback.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Login.Proxy
{
    public class DataBaseSelectServiceProxy : PageServiceProxy
    {
        public DataBaseSelectServiceProxy()
            : base("CarpaServer/CarpaServer.Login.DataBaseSelectService.ajax")
        {
        }

        public void CheckDataBase(string AccountName, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("CheckDataBase", new HashObject(new string[] { "AccountName" }, new object[] { AccountName }), onSuccess, null);
        }

    }
}
