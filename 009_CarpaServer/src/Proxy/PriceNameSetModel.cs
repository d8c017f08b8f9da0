/*
 * Holds five settable values (an integer ID, three strings and an integer LimitValue), each kept
 * in its own private field and returned exactly as stored.
 */
using Carpa.Data;
using Carpa.Net;
using Carpa.Composition;
using System.Xml.Serialization;
using System.ComponentModel.Composition;
using Carpa.Library;
using Carpa.ServiceMessages;

namespace CarpaServer.Proxy
{
	public class PriceNameSetModel
	{
		private int _ID;
		public int ID
		{
			get{return this._ID;}
			set{this._ID=value;}
		}
		/// <summary>
		/// The string fields stay null until set, because no initializer or constructor assigns
		/// them.
		/// </summary>
		private string _FiledName;
		public string FiledName
		{
			get{return this._FiledName;}
			set{this._FiledName=value;}
		}
		private string _DefaultName;
		public string DefaultName
		{
			get{return this._DefaultName;}
			set{this._DefaultName=value;}
		}
		private string _SetName;
		public string SetName
		{
			get{return this._SetName;}
			set{this._SetName=value;}
		}
		/// <summary>
		/// No range check is made, so zero, negatives and any other int are stored as given.
		/// </summary>
		private int _LimitValue;
		public int LimitValue
		{
			get{return this._LimitValue;}
			set{this._LimitValue=value;}
		}
	}
}
