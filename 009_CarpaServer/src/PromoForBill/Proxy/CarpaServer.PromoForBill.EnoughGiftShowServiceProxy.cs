/*
 * Points a page service proxy at the EnoughGiftShowService ajax endpoint and offers two calls,
 * each in a handler form and a returning form. GetRuleData sends a parameter object under the key
 * "param". GetSelGifInfo sends one product id string under "ptypeid". Both calls expect a hash
 * object rather than a list.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PromoForBill.Proxy
{
    public class EnoughGiftShowServiceProxy : PageServiceProxy
    {
        public EnoughGiftShowServiceProxy()
            : base("CarpaServer/CarpaServer.PromoForBill.EnoughGiftShowService.ajax") { }



		/// <summary>
		/// The hash object result reaches the caller only through onSuccess.
		/// </summary>
		public void GetRuleData(Carpa.Collections.IHashObject param, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetRuleData";
			string[] keys = new string[] { "param" };
			object[] values = new object[] { param };
			base.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(keys, values), onSuccess);
		}
		
		/// <summary>
		/// This form returns the hash object from Invoke directly.
		/// </summary>
		public Carpa.Collections.IHashObject GetRuleData(Carpa.Collections.IHashObject param)
		{
			string methodName = "GetRuleData";
			string[] keys = new string[] { "param" };
			object[] values = new object[] { param };
			return base.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(keys, values));
		}


		/// <summary>
		/// The only value sent is the ptypeid string, and the hash object result is passed to the
		/// handler.
		/// </summary>
		public void GetSelGifInfo(string ptypeid, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetSelGifInfo";
			string[] keys = new string[] { "ptypeid" };
			object[] values = new object[] { ptypeid };
			base.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(keys, values), onSuccess);
		}
		
		/// <summary>
		/// This form returns the hash object for the given id to the caller.
		/// </summary>
		public Carpa.Collections.IHashObject GetSelGifInfo(string ptypeid)
		{
			string methodName = "GetSelGifInfo";
			string[] keys = new string[] { "ptypeid" };
			object[] values = new object[] { ptypeid };
			return base.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(keys, values));
		}
    }
}
