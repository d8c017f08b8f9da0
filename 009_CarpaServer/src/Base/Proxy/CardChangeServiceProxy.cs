/*
 * Wraps remote service calls in typed methods, each in two overloads. One overload returns
 * Invoke's result to the caller. The other passes a caller-supplied onSuccess callback of the same
 * result type, plus a null final argument, and returns nothing. Every method packs its arguments
 * into a HashObject whose key array and value array pair up by position. The constructor gives the
 * base a fixed service path string, and the instance keeps no other state of its own.
 */
using System.Collections;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
	public class CardChangeServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// The path string goes unchanged to the PageServiceProxy constructor. This class stores
		/// nothing else.
		/// </summary>
		public CardChangeServiceProxy()
		: base("CarpaServer/CarpaServer.Base.CardChangeService.ajax")
		{		}
		/// <summary>
		/// Builds a one-entry HashObject mapping "cid" to cid, then hands it to Invoke with
		/// onSuccess and null. The decimal result type is what onSuccess is declared to receive.
		/// </summary>
		public void GetcodeData( int cid, WebServiceSucceedEventHandler<decimal> onSuccess )
		{
			Invoke<decimal>("GetcodeData"
				, new HashObject(
				new string[]{
					"cid"},
				new object[]{
					cid})
				,onSuccess ,null);
		}
		/// <summary>
		/// Sends the same method name and arguments as the callback overload, but returns Invoke's
		/// decimal result directly.
		/// </summary>
		public decimal GetcodeData( int cid)
		{
			return Invoke<decimal>("GetcodeData"
				, new HashObject(
				new string[]{
					"cid"},
				new object[]{
					cid})
				);
		}
		public void DepartName( string typeid, WebServiceSucceedEventHandler<IList> onSuccess )
		{
			Invoke<IList>("DepartName"
				, new HashObject(
				new string[]{
					"typeid"},
				new object[]{
					typeid})
				,onSuccess ,null);
		}

		public IList DepartName( string typeid)
		{
			return Invoke<IList>("DepartName"
				, new HashObject(
				new string[]{
					"typeid"},
				new object[]{
					typeid})
				);
		}

		/// <summary>
		/// The key "Ucode" is a literal string. Renaming the C# parameter alone leaves the key that
		/// Invoke receives unchanged.
		/// </summary>
		public void GetUsercode( string Ucode, WebServiceSucceedEventHandler<IList> onSuccess )
		{
			Invoke<IList>("GetUsercode"
				, new HashObject(
				new string[]{
					"Ucode"},
				new object[]{
					Ucode})
				,onSuccess ,null);
		}

		public IList GetUsercode( string Ucode)
		{
			return Invoke<IList>("GetUsercode"
				, new HashObject(
				new string[]{
					"Ucode"},
				new object[]{
					Ucode})
				);
		}

		/// <summary>
		/// The two arrays pair "data" with data and "stypeid" with stypeid by position. Reordering
		/// one array without the other would swap the values sent under each key.
		/// </summary>
		public void Checkdate( string data,string stypeid, WebServiceSucceedEventHandler<IList> onSuccess )
		{
			Invoke<IList>("Checkdate"
				, new HashObject(
				new string[]{
					"data",
					"stypeid"},
				new object[]{
					data,
					stypeid})
				,onSuccess ,null);
		}

		public IList Checkdate( string data,string stypeid)
		{
			return Invoke<IList>("Checkdate"
				, new HashObject(
				new string[]{
					"data",
					"stypeid"},
				new object[]{
					data,
					stypeid})
				);
		}

		/// <summary>
		/// Invoke receives the method name as the literal "assentState", lowercase start included,
		/// not the C# method name.
		/// </summary>
		public void assentState( int id, WebServiceSucceedEventHandler<bool> onSuccess )
		{
			Invoke<bool>("assentState"
				, new HashObject(
				new string[]{
					"id"},
				new object[]{
					id})
				,onSuccess ,null);
		}
		public bool assentState( int id)
		{
			return Invoke<bool>("assentState"
				, new HashObject(
				new string[]{
					"id"},
				new object[]{
					id})
				);
		}
		/// <summary>
		/// The caller's IHashObject is nested whole as the single value under "list", not merged
		/// into the outer HashObject.
		/// </summary>
		public void GetQuery( IHashObject list, WebServiceSucceedEventHandler<IList> onSuccess )
		{
			Invoke<IList>("GetQuery"
				, new HashObject(
				new string[]{
					"list"},
				new object[]{
					list})
				,onSuccess ,null);
		}

		public IList GetQuery( IHashObject list)
		{
			return Invoke<IList>("GetQuery"
				, new HashObject(
				new string[]{
					"list"},
				new object[]{
					list})
				);
		}

		/// <summary>
		/// Nests the argument the same way as GetQuery, here under the key "data", with an int
		/// result type.
		/// </summary>
		public void SaveCdata( IHashObject data, WebServiceSucceedEventHandler<int> onSuccess )
		{
			Invoke<int>("SaveCdata"
				, new HashObject(
				new string[]{
					"data"},
				new object[]{
					data})
				,onSuccess ,null);
		}

		public int SaveCdata( IHashObject data)
		{
			return Invoke<int>("SaveCdata"
				, new HashObject(
				new string[]{
					"data"},
				new object[]{
					data})
				);
		}

		/// <summary>
		/// Nests the caller's IHashObject under the key "obj" and expects an IList back.
		/// </summary>
		public void State( IHashObject obj, WebServiceSucceedEventHandler<IList> onSuccess )
		{
			Invoke<IList>("State"
				, new HashObject(
				new string[]{
					"obj"},
				new object[]{
					obj})
				,onSuccess ,null);
		}

		public IList State( IHashObject obj)
		{
			return Invoke<IList>("State"
				, new HashObject(
				new string[]{
					"obj"},
				new object[]{
					obj})
				);
		}

		/// <summary>
		/// This is the only method here whose result type is IHashObject; the others use decimal,
		/// bool, int or IList.
		/// </summary>
		public void getVerifyID( string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess )
		{
			Invoke<IHashObject>("getVerifyID"
				, new HashObject(
				new string[]{
					"stypeid"},
				new object[]{
					stypeid})
				,onSuccess ,null);
		}

		public IHashObject getVerifyID( string stypeid)
		{
			return Invoke<IHashObject>("getVerifyID"
				, new HashObject(
				new string[]{
					"stypeid"},
				new object[]{
					stypeid})
				);
		}
	}

}
