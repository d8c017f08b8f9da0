/*
 * Client calls for one ajax service path. Each method packs its argument into a HashObject under a
 * literal key and passes it, with the operation name, to the inherited Invoke. GetFyearOrFperiod
 * has a callback form and a direct-return form; SortIdentifier has only the callback form.
 */
using Carpa.Collections;
using Carpa.Net;

namespace ZalmeZa.Account.Proxy
{
	
     public class SortVoucherIdentifierServiceProxy : PageServiceProxy
	 {    
          /// <summary>
          /// The service path string goes to the base constructor, so the methods below pass only
          /// operation names.
          /// </summary>
          public SortVoucherIdentifierServiceProxy():base("ZalmeZa/ZalmeZa.Account.SortVoucherIdentifierService.ajax")
          { }


          public void GetFyearOrFperiod(Carpa.Collections.IHashObject par, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
          {
               Invoke<Carpa.Collections.IHashObject>("GetFyearOrFperiod",new HashObject(new string[]{"par"},par),onSuccess,null);
          }

          public Carpa.Collections.IHashObject GetFyearOrFperiod(Carpa.Collections.IHashObject par)
          {
               return Invoke<Carpa.Collections.IHashObject>("GetFyearOrFperiod",new HashObject(new string[]{"par"},par));
          }

          /// <summary>
          /// The key is "param" here but "par" for GetFyearOrFperiod; each key is a fixed literal,
          /// so renaming the C# parameter leaves the request unchanged.
          /// </summary>
          public void SortIdentifier(Carpa.Collections.IHashObject param, WebServiceSucceedEventHandler<int> onSuccess)
          {
               Invoke<int>("SortIdentifier",new HashObject(new string[]{"param"},param),onSuccess,null);
          }

     }
     
}
