/*
 * Proxy with two calls. GetFullNameByParid turns a parid string into a string result, in both
 * callback and direct forms. doSave sends an IHashObject under the key "data" and uses an untyped
 * callback.
 */
using System;
using Carpa.Collections;
namespace CarpaServer.Lanvato.Proxy
{
	public class LanvatoCommodityEditServiceProxy : Carpa.Net.PageServiceProxy
	{
		public LanvatoCommodityEditServiceProxy() : base("CarpaServer/CarpaServer.Lanvato.LanvatoCommodityEditService.ajax")
		{
		}
		
		/// <summary>
		/// Callback overload: the resulting string is handed to onSuccess.
		/// </summary>
		public void GetFullNameByParid(
		/* param */System.String parid,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<System.String> onSuccess
		)
		{
			this.Invoke<System.String>(
				"GetFullNameByParid",
				new Carpa.Collections.HashObject(new string[] { "parid" }, parid),
				onSuccess
			);
		}
		
		/// <summary>
		/// Direct overload: returns the string from Invoke instead of passing it to onSuccess.
		/// </summary>
		public System.String GetFullNameByParid(
		/* param */System.String parid
		)
		{
			return this.Invoke<System.String>(
				"GetFullNameByParid",
				new Carpa.Collections.HashObject(new string[] { "parid" }, parid)
			);
		}

        /// <summary>
        /// Only a callback form exists. onSuccess is the non-generic handler, so no saved value is
        /// returned to the caller.
        /// </summary>
        public void doSave(
        /* param */Carpa.Collections.IHashObject data,
        /* on complete */Carpa.Net.WebServiceSucceedEventHandler onSuccess
        )
        {
            this.Invoke(
                "doSave",
                new Carpa.Collections.HashObject(new string[] { "data" }, data),
                onSuccess
            );
        }
	}
}
