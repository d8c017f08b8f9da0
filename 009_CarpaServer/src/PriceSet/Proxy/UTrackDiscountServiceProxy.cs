/*
 * Points the base page proxy at its .ajax address and adds two calls that report a bool through
 * onSuccess: Del sends one data object, and UpdateFlag sends ptypeid, btypeid and isprint.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.PriceSet.Proxy
{
    public class UTrackDiscountServiceProxy : PageServiceProxy
    {
        public UTrackDiscountServiceProxy()
            : base("CarpaServer/CarpaServer.PriceSet.UTrackDiscountService.ajax")
        {
        }

        public void Del(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("Del", new HashObject(new string[] { "data" }, data), onSuccess, null);
        }

        public void UpdateFlag(string ptypeid, string btypeid, bool isprint, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Keys and values are paired by their order in the two arrays.
            base.Invoke<bool>("UpdateFlag", new HashObject(new string[] { "ptypeid", "btypeid", "isprint" }, new object[] { ptypeid, btypeid, isprint }), onSuccess, null);
        }
    }
}
