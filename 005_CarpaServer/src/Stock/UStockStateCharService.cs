/*
 * Sets up the stock-state chart page. It puts the selected assist types, one sample
 * product-attribute row, a UStockStateCharDataSource over the page parameters, the raw parameters
 * and two permission flags into the page context.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.Stock
{
	public class UStockStateCharService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			this.Context["xmsource"] = this.GetAssistType();
			this.Context["ptypeattribute"] = this.GetPtypeUsingAssistType();
			this.Context["UStockStateCharDataSource"] = new UStockStateCharDataSource(this.PageParams);
			this.Context["Params"] = this.PageParams;
			// ReplaceText is empty when UserLimit.KCZKB_CBCK is true and "****" otherwise.
			this.Context["ReplaceText"] = UserLimit.KCZKB_CBCK ? "" : "****";
			this.Context["enablePrint"] = UserLimit.KCZKB_DY;
		}

		private IHashObjectList GetAssistType()
		{
			// Only assist types with choose=1 are listed, ordered by TypeOrder, which is returned
			// under the alias typeid.
			string sql = "select TypeOrder as 'typeid',TypeName from dbo.AssistType where choose=1 Order by TypeOrder";
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				IHashObjectList list = dbHelper.Select(sql);
				return list;
			}
		}
		private IHashObjectList GetPtypeUsingAssistType()
		{
			// Reads at most one ptypeid, and the list is empty when ptypeattribute has no rows.
			string sql = "select top 1 ptypeid from ptypeattribute ";
			using (DbHelper dbHelper = AppUtils.CreateDbHelper())
			{
				IHashObjectList list = dbHelper.Select(sql);
				return list;
			}
		}
	}
}
