/*
 * Wraps the ItemBalanceInputService ajax endpoint with two callback-only calls. GetItem sends a
 * stypeid and receives a list, and GetItemNames sends an ids string and receives a string.
 */
using System.Collections;
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Account.Proxy
{
    public class ItemBalanceInputServiceProxy : PageServiceProxy
    {
        public ItemBalanceInputServiceProxy( ) : base("CarpaServer/CarpaServer.Account.ItemBalanceInputService.ajax")
        {
        }
        public void GetItem( string stypeid,WebServiceSucceedEventHandler<IList> onSuccess )
        {
            Invoke("GetItem",new HashObject(new string[] { "stypeid" },new object[] { stypeid}),onSuccess);
        }
        public void GetItemNames( string ids,WebServiceSucceedEventHandler<string> onSuccess )
        {
            // The ids string is passed on as given, without splitting or checks.
            Invoke("GetItemNames",new HashObject(new string[] { "ids" },new object[] { ids}),onSuccess);
        }
    }
}
