/*
 * Wraps two VipScoreToMoneyService calls. GetVipCardByID sends an Int32 card id and returns an
 * IHashObject through the callback. VIPScoreToMoney sends an IHashObject under the key "data" and
 * reports an Int32.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vip.Proxy
{
    public class VipScoreToMoneyServiceProxy : PageServiceProxy
    {
        public VipScoreToMoneyServiceProxy()
            : base("CarpaServer/CarpaServer.Vip.VipScoreToMoneyService.ajax")
        {
        }

        public void GetVipCardByID(Int32 VipCardID, WebServiceSucceedEventHandler<IHashObject> onSuccess) 
        {
            this.Invoke<IHashObject>("GetVipCardByID", 
                                     new HashObject("VipCardID" , VipCardID), 
                                     onSuccess, 
                                     null);
        }

        /// <summary>
        /// data is forwarded as given; this class does not fill it from the GetVipCardByID result.
        /// </summary>
        public void VIPScoreToMoney(IHashObject data, WebServiceSucceedEventHandler<Int32> onSuccess) 
        {
            this.Invoke<Int32>("VIPScoreToMoney", 
                               new HashObject("data" , data), 
                               onSuccess, 
                               null);
        }



    }
}
