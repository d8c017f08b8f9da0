/*
 * Client proxy for one price-table service path with two calls. Each comes as a callback overload
 * and a returning overload, and both overloads send the same method name and hash.
 */
using System;
using System.Windows;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
	public class PriceTableSelectorServiceProxy : PageServiceProxy
	{
		public PriceTableSelectorServiceProxy() : base("CarpaServer/CarpaServer.Vch.PriceTableSelectorService.ajax") { }
    
        /// <summary>
        /// Sends the page parameters under the key pageParams and yields a non-generic IList.
        /// </summary>
        public void GetGridSource(Carpa.Collections.IHashObject pageParams, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
		{
			Invoke<System.Collections.IList>("GetGridSource", new HashObject(new String[]{"pageParams"}, new Object[]{pageParams}), onSuccess, null);
		}
		public System.Collections.IList GetGridSource(Carpa.Collections.IHashObject pageParams)
		{
			return Invoke<System.Collections.IList>("GetGridSource", new HashObject(new String[]{"pageParams"}, new Object[]{pageParams}));
		}
		/// <summary>
		/// Unlike GetGridSource, this sends its hash under the key paramobj and yields a single
		/// hash object rather than a list.
		/// </summary>
		public void GetGridSourceLike(Carpa.Collections.IHashObject paramobj, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			Invoke<Carpa.Collections.IHashObject>("GetGridSourceLike", new HashObject(new String[]{"paramobj"}, new Object[]{paramobj}), onSuccess, null);
		}
		public Carpa.Collections.IHashObject GetGridSourceLike(Carpa.Collections.IHashObject paramobj)
		{
			return Invoke<Carpa.Collections.IHashObject>("GetGridSourceLike", new HashObject(new String[]{"paramobj"}, new Object[]{paramobj}));
		}
    }
}
