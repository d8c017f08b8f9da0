/*
 * Client proxy for one service path with two callback-style calls: Save sends a hash object and
 * reports a bool, and getAtypesLimits sends two strings and reports a hash object.
 */
using System;
using System.Windows;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	public class AtypeQueryResultServiceProxy : PageServiceProxy
	{
		public AtypeQueryResultServiceProxy() : base("CarpaServer/CarpaServer.Base.AtypeQueryResultService.ajax") { }
    
        public void Save(Carpa.Collections.IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Invoke<bool>("Save", new HashObject(new String[]{"obj"}, new Object[]{obj}), onSuccess, null);
		}
		/// <summary>
		/// The key names parid and type are sent exactly as spelled, paired by position with the
		/// values in the second array.
		/// </summary>
		public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			Invoke<Carpa.Collections.IHashObject>("getAtypesLimits", new HashObject(new String[]{"parid", "type"}, new Object[]{parid, type}), onSuccess, null);
		}
    }
}
