/*
 * Abstract, serializable pager data source that keeps the query parameters as an IHashObject,
 * starting with an empty one. SetQueryParams forwards to the base before storing the object, and
 * subclasses read the protected field directly.
 */
using System;
using Galbenia.Web.Script;

namespace Galbenia.XiWa.Script
{
	[Serializable]
	public abstract class XWDbPagerDataSource : XWDbPagerDataSourceBase
	{
		protected IHashObject queryParams;

		public XWDbPagerDataSource(string connectionString): base(connectionString)
		{
			queryParams = new HashObject();
		}

		public IHashObject QueryParams
		{
			get { return queryParams; }
			set { queryParams = value; }
		}

		public override object GetQueryParams()
		{
			return queryParams;
		}
		
		public override void SetQueryParams(IHashObject queryParams)
		{
			base.SetQueryParams(queryParams);
			// The reference passed in is stored, so later changes the caller makes to that object
			// are seen here.
			this.queryParams = queryParams;
		}
	}
}
