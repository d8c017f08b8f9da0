/*
 * Client proxy for the SerialGzService endpoint, with one operation, GetIniSerialQc, offered both
 * with a callback and as a call that returns its string.
 */
using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Serial.Proxy
{
	public class SerialGzServiceProxy : Carpa.Net.PageServiceProxy
	{
		public SerialGzServiceProxy() : base("CarpaServer/CarpaServer.Serial.SerialGzService.ajax"){}
		public void GetIniSerialQc(string serial, string ptypeid, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			base.Invoke<string>("GetIniSerialQc", new Carpa.Collections.HashObject(new string[]{"serial", "ptypeid"}, new object[]{serial, ptypeid}), onSuccess, null);
		}
		/// <summary>
		/// Sends serial, then ptypeid, under keys of the same names, and returns the string from
		/// Invoke instead of passing it to onSuccess.
		/// </summary>
		public string GetIniSerialQc(string serial, string ptypeid)
		{
			return base.Invoke<string>("GetIniSerialQc", new Carpa.Collections.HashObject(new string[]{"serial", "ptypeid"}, new object[]{serial, ptypeid}));
		}
	}
}
