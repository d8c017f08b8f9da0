/*
 * Points a page service proxy at the Stype_PmPriceInfoService ajax endpoint and exposes seven
 * server methods. Each method comes in a handler form and a returning form. InitUnits and
 * ChangeUnits send a page parameter object and expect a list. GetUnitIdByfullname sends two
 * strings and expects a hash object. ImportPriceInfo, CopyPriceInfoToOther, SavePriceInfo and
 * DeletePriceInfo expect an int back. Every method packs its arguments as paired key and value
 * arrays and calls the base Invoke with its own method name.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PriceInfo.Proxy
{
    public class Stype_PmPriceInfoServiceProxy : PageServiceProxy
    {
        public Stype_PmPriceInfoServiceProxy()
            : base("CarpaServer/CarpaServer.PriceInfo.Stype_PmPriceInfoService.ajax") { }



		/// <summary>
		/// The key is written "PageParams" with a capital P, exactly as it is sent, and the list
		/// comes back through onSuccess.
		/// </summary>
		public void InitUnits(IHashObject PageParams, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "InitUnits";
			string[] keys = new string[] { "PageParams" };
			object[] values = new object[] { PageParams };
			base.Invoke<System.Collections.IList>(methodName, new HashObject(keys, values), onSuccess);
		}
		
		/// <summary>
		/// This form sends the same "PageParams" key but returns the list from Invoke.
		/// </summary>
		public System.Collections.IList InitUnits(IHashObject PageParams)
		{
			string methodName = "InitUnits";
			string[] keys = new string[] { "PageParams" };
			object[] values = new object[] { PageParams };
			return base.Invoke<System.Collections.IList>(methodName, new HashObject(keys, values));
		}


		/// <summary>
		/// ChangeUnits sends the same single "PageParams" object as InitUnits; only the method name
		/// differs.
		/// </summary>
		public void ChangeUnits(IHashObject PageParams, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			string methodName = "ChangeUnits";
			string[] keys = new string[] { "PageParams" };
			object[] values = new object[] { PageParams };
			base.Invoke<System.Collections.IList>(methodName, new HashObject(keys, values), onSuccess);
		}
		
		/// <summary>
		/// This form returns the list directly and uses no handler.
		/// </summary>
		public System.Collections.IList ChangeUnits(IHashObject PageParams)
		{
			string methodName = "ChangeUnits";
			string[] keys = new string[] { "PageParams" };
			object[] values = new object[] { PageParams };
			return base.Invoke<System.Collections.IList>(methodName, new HashObject(keys, values));
		}


		/// <summary>
		/// Two keys go out, "ptypeid" first and then "fullname", and they pair by index with the
		/// two values. The result is a hash object, not a list.
		/// </summary>
		public void GetUnitIdByfullname(string ptypeid, string fullname, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			string methodName = "GetUnitIdByfullname";
			string[] keys = new string[] { "ptypeid", "fullname" };
			object[] values = new object[] { ptypeid, fullname };
			base.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(keys, values), onSuccess);
		}
		
		/// <summary>
		/// This form returns the hash object from Invoke to the caller.
		/// </summary>
		public Carpa.Collections.IHashObject GetUnitIdByfullname(string ptypeid, string fullname)
		{
			string methodName = "GetUnitIdByfullname";
			string[] keys = new string[] { "ptypeid", "fullname" };
			object[] values = new object[] { ptypeid, fullname };
			return base.Invoke<Carpa.Collections.IHashObject>(methodName, new HashObject(keys, values));
		}


		/// <summary>
		/// The import data travels as one hash object under the key "data", and the int result is
		/// delivered to onSuccess.
		/// </summary>
		public void ImportPriceInfo(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			string methodName = "ImportPriceInfo";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			base.Invoke<int>(methodName, new HashObject(keys, values), onSuccess);
		}
		
		/// <summary>
		/// This form returns the int from Invoke directly.
		/// </summary>
		public int ImportPriceInfo(Carpa.Collections.IHashObject data)
		{
			string methodName = "ImportPriceInfo";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			return base.Invoke<int>(methodName, new HashObject(keys, values));
		}


		/// <summary>
		/// CopyPriceInfoToOther uses the same "data" key and int result as ImportPriceInfo and
		/// differs only in the method name.
		/// </summary>
		public void CopyPriceInfoToOther(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			string methodName = "CopyPriceInfoToOther";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			base.Invoke<int>(methodName, new HashObject(keys, values), onSuccess);
		}
		
		/// <summary>
		/// This form returns the int result to the caller.
		/// </summary>
		public int CopyPriceInfoToOther(Carpa.Collections.IHashObject data)
		{
			string methodName = "CopyPriceInfoToOther";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			return base.Invoke<int>(methodName, new HashObject(keys, values));
		}


		/// <summary>
		/// SavePriceInfo also sends one hash object under "data" and passes the int result to the
		/// handler.
		/// </summary>
		public void SavePriceInfo(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
		{
			string methodName = "SavePriceInfo";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			base.Invoke<int>(methodName, new HashObject(keys, values), onSuccess);
		}
		
		/// <summary>
		/// This form returns the int from Invoke instead of calling a handler.
		/// </summary>
		public int SavePriceInfo(Carpa.Collections.IHashObject data)
		{
			string methodName = "SavePriceInfo";
			string[] keys = new string[] { "data" };
			object[] values = new object[] { data };
			return base.Invoke<int>(methodName, new HashObject(keys, values));
		}


		/// <summary>
		/// Unlike the other int calls, this one sends only a string id under "stypeid" rather than
		/// a data object.
		/// </summary>
		public void DeletePriceInfo(string stypeid, WebServiceSucceedEventHandler<int> onSuccess)
		{
			string methodName = "DeletePriceInfo";
			string[] keys = new string[] { "stypeid" };
			object[] values = new object[] { stypeid };
			base.Invoke<int>(methodName, new HashObject(keys, values), onSuccess);
		}
		
		/// <summary>
		/// This form returns the int result for the given id directly.
		/// </summary>
		public int DeletePriceInfo(string stypeid)
		{
			string methodName = "DeletePriceInfo";
			string[] keys = new string[] { "stypeid" };
			object[] values = new object[] { stypeid };
			return base.Invoke<int>(methodName, new HashObject(keys, values));
		}
    }
}
