/*
 * Pages the products that can be uploaded to the web shop by passing the page parameters to
 * UploadPtypeDataSourceHelper on each query.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;


namespace CarpaServer.WebShop
{
	[Serializable]
	public class UploadPtypeDataSource : XWDbPagerDataSource
	{
		public UploadPtypeDataSource(IHashObject pageParams)
			: base(AppUtils.UserInfo.ConnectionString)
		{
			this.queryParams = pageParams;
		}

		protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
		{
			UploadPtypeDataSourceHelper helper = new UploadPtypeDataSourceHelper(dbHelper);
			return helper.DoQuery(queryParams);
		}
	}
}
