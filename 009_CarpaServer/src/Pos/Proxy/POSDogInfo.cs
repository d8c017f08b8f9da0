/*
 * Plain data carrier derived from ObjectHashMapper, holding five values in private fields behind
 * get/set properties that store and return them with no checks.
 */
namespace CarpaServer.Pos.Proxy
{
	using CarpaServer.Common.Proxy;
	
	public class POSDogInfo : CarpaServer.Common.Proxy.ObjectHashMapper
	{
		private string _database;
		private string _dognum;
		private string _posname;
		/// <summary>
		/// Int counts read as zero until set, since they cannot be null.
		/// </summary>
		private int _posusercount;
		private int _billcount;
		
		public string database
		{
			get
			{
				return this._database;
			}
			set
			{
				this._database = value;
			}
		}
		
		public string dognum
		{
			get
			{
				return this._dognum;
			}
			set
			{
				this._dognum = value;
			}
		}
		
		public string posname
		{
			get
			{
				return this._posname;
			}
			set
			{
				this._posname = value;
			}
		}
		
		public int posusercount
		{
			get
			{
				return this._posusercount;
			}
			set
			{
				this._posusercount = value;
			}
		}
		
		public int billcount
		{
			get
			{
				return this._billcount;
			}
			set
			{
				this._billcount = value;
			}
		}
	}
}
