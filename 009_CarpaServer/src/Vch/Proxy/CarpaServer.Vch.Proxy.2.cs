/*
 * Proxy for the CouponEditService page service. Each call except doSave comes in two forms: one
 * reports the typed result through onSuccess, and the other returns Invoke's value directly. Both
 * forms of a call send the same parameter names and values. Arguments are packed into a HashObject
 * by pairing a names array with a values array index by index, and the name string passed to the
 * inherited Invoke chooses the remote method.
 */
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    public class CouponEditServiceProxy : PageServiceProxy
    {
		public CouponEditServiceProxy () : base("CarpaServer/CarpaServer.Vch.CouponEditService.ajax")
		{
		}
			
        /// <summary>
        /// billnumberid is sent as a string, and the details come back as a list.
        /// </summary>
        public void GetCouponDetails(string billnumberid, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            string name = "GetCouponDetails";
            string[] paramsName = { "billnumberid" };
            object[] paramsValue = { billnumberid };

            Invoke<IList>(name, new HashObject(paramsName, paramsValue), delegate(IList result)
            {
                onSuccess((IList)result);
            }, null);
        }

        public IList GetCouponDetails(string billnumberid)
        {
            string name = "GetCouponDetails";
            string[] paramsName = { "billnumberid" };
            object[] paramsValue = { billnumberid };

            return Invoke<IList>(name, new HashObject(paramsName, paramsValue));
        }

        /// <summary>
        /// The lookup key is a single ptypeid string, and the answer is one IHashObject, not a
        /// list.
        /// </summary>
        public void GetStardType(string ptypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string name = "GetStardType";
            string[] paramsName = { "ptypeid" };
            object[] paramsValue = { ptypeid };

            Invoke<IHashObject>(name, new HashObject(paramsName, paramsValue), delegate(IHashObject result)
            {
                onSuccess((IHashObject)result);
            }, null);
        }

        public IHashObject GetStardType(string ptypeid)
        {
            string name = "GetStardType";
            string[] paramsName = { "ptypeid" };
            object[] paramsValue = { ptypeid };

            return Invoke<IHashObject>(name, new HashObject(paramsName, paramsValue));
        }

        /// <summary>
        /// ExistsBillCode and ExistsFullName send the same one-entry payload under the name obj,
        /// and both return a string, not a bool, so callers must read the string the server sends
        /// back.
        /// </summary>
        public void ExistsBillCode(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess)
        {
            string name = "ExistsBillCode";
            string[] paramsName = { "obj" };
            object[] paramsValue = { obj };

            Invoke<string>(name, new HashObject(paramsName, paramsValue), delegate(string result)
            {
                onSuccess((string)result);
            }, null);
        }

        /// <summary>
        /// Returning form; it rebuilds the same payload instead of sharing it with the callback
        /// form, so both copies must change together.
        /// </summary>
        public string ExistsBillCode(IHashObject obj)
        {
            string name = "ExistsBillCode";
            string[] paramsName = { "obj" };
            object[] paramsValue = { obj };

            return Invoke<string>(name, new HashObject(paramsName, paramsValue));
        }

        public void ExistsFullName(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess)
        {
            string name = "ExistsFullName";
            string[] paramsName = { "obj" };
            object[] paramsValue = { obj };

            Invoke<string>(name, new HashObject(paramsName, paramsValue), delegate(string result)
            {
                onSuccess((string)result);
            }, null);
        }

        public string ExistsFullName(IHashObject obj)
        {
            string name = "ExistsFullName";
            string[] paramsName = { "obj" };
            object[] paramsValue = { obj };

            return Invoke<string>(name, new HashObject(paramsName, paramsValue));
        }

        /// <summary>
        /// doSave returns a bool through onSuccess and, unlike the other calls here, has no
        /// returning form.
        /// </summary>
        public void doSave(IHashObject par, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string name = "doSave";
            string[] paramsName = { "par" };
            object[] paramsValue = { par };

            Invoke<bool>(name, new HashObject(paramsName, paramsValue), delegate(bool result)
            {
                onSuccess((bool)result);
            }, null);
        }

    }
}
