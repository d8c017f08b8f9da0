/*
 * Client calls for coupon setup on one ajax service path. ReLoad, Delete, GetCodeState and
 * GetIniSflag each come as a pair: a callback form and a form that returns Invoke's result
 * directly. Each pair builds the same single-key HashObject, so the two forms of one operation
 * send identical requests. Delete and GetCodeState key an int id, ReLoad keys a HashObject, and
 * GetIniSflag keys a string.
 */
using Carpa.Collections;
using Carpa.Net;

namespace ZalmeZa.Coupon.Proxy
{
	
     public class CouponIniEditServiceProxy : PageServiceProxy
	 {    
          public CouponIniEditServiceProxy():base("ZalmeZa/ZalmeZa.Coupon.CouponIniEditService.ajax")
          { }


          public void ReLoad(Carpa.Collections.IHashObject param, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
          {
               Invoke<Carpa.Collections.IHashObject>("ReLoad",new HashObject(new string[]{"param"},param),onSuccess,null);
          }

          public Carpa.Collections.IHashObject ReLoad(Carpa.Collections.IHashObject param)
          {
               return Invoke<Carpa.Collections.IHashObject>("ReLoad",new HashObject(new string[]{"param"},param));
          }

          /// <summary>
          /// Delete and GetCodeState both send the key "id" with an int; only the operation name
          /// and result type tell them apart.
          /// </summary>
          public void Delete(int id, WebServiceSucceedEventHandler<bool> onSuccess)
          {
               Invoke<bool>("Delete",new HashObject(new string[]{"id"},id),onSuccess,null);
          }

          public bool Delete(int id)
          {
               return Invoke<bool>("Delete",new HashObject(new string[]{"id"},id));
          }

          /// <summary>
          /// The result is a HashObject rather than a bool, so callers read the fields they need
          /// from it.
          /// </summary>
          public void GetCodeState(int id, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
          {
               Invoke<Carpa.Collections.IHashObject>("GetCodeState",new HashObject(new string[]{"id"},id),onSuccess,null);
          }

          public Carpa.Collections.IHashObject GetCodeState(int id)
          {
               return Invoke<Carpa.Collections.IHashObject>("GetCodeState",new HashObject(new string[]{"id"},id));
          }

          public void GetIniSflag(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess)
          {
               Invoke<bool>("GetIniSflag",new HashObject(new string[]{"stypeid"},stypeid),onSuccess,null);
          }

          /// <summary>
          /// Returns the bool from Invoke directly. The key "stypeid" matches the callback overload
          /// above.
          /// </summary>
          public bool GetIniSflag(string stypeid)
          {
               return Invoke<bool>("GetIniSflag",new HashObject(new string[]{"stypeid"},stypeid));
          }

     }
     
}
