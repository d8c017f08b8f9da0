/*
 * Sends one SaveData call to a coupon ajax service path, wrapping fileInfo under the key
 * "fileInfo" and expecting a string result through onSuccess.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Windows.Controls;

namespace ZalmeZa.Coupon.Proxy
{
     public class MultInputCouponCodeServiceProxy : PageServiceProxy
	 {    
          public MultInputCouponCodeServiceProxy():base("ZalmeZa/ZalmeZa.Coupon.MultInputCouponCodeService.ajax")
          { }


          public void SaveData(Carpa.Collections.IHashObject fileInfo, WebServiceSucceedEventHandler<string> onSuccess)
          {
               Invoke<string>("SaveData",new HashObject(new string[]{"fileInfo"},fileInfo),onSuccess,null);
          }

     }
     
}
