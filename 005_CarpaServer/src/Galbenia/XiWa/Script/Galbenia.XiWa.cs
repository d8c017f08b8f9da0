/*
 * Pager data source base that keeps its query parameters in a protected field. The property,
 * GetQueryParams and SetQueryParams all share that field, and subclasses read it in DoQuery.
 */
namespace Galbenia.XiWa.Script {
	using System;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI;
	using Galbenia.Web;
	using Galbenia.Web.Ajax;
	using Galbenia.Web.Script;

	[Serializable]
	public class DressDbPagerDataSource:DressDbPagerDataSourceBase {
		protected IHashObject queryParams;
		public DressDbPagerDataSource(string connectionString) : base(connectionString) {
		}

		public IHashObject QueryParams {
			get { return queryParams; }
			set { queryParams = value; }
		}

		public override object GetQueryParams() {
			return queryParams;
		}

		public override void SetQueryParams(IHashObject queryParams) {
			// The base call comes first, and then the same reference is kept in the field that
			// subclasses read.
			base.SetQueryParams(queryParams);
			this.queryParams = queryParams;
		}
	}
}
