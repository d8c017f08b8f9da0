/*
 * Sets up the sales statistics query page: it creates its data source from the page parameters,
 * resolves the stock name for ktypeid, and publishes which amount columns the operator may see.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Service;

namespace CarpaServer.Sale
{
	///<summary>
	///SaleQueryBase.aspx对应的ScriptService
	///销售统计查询
	///</summary>
	[NeedLogin]
	public class SaleQueryBaseService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			string ktypeid = PageParams["ktypeid"].ToString();
			Context["SaleQueryDataSource"] = new SaleQueryDataSource(PageParams);
			Context["kFullName"] = SaleCxZxCxDataSourceHelper.getStockName(ktypeid);
			// Column visibility comes from the operator's rights under the "saleReport" key, one
			// check per column.
			OperatorBillAuthority op = new OperatorBillAuthority(UserInfo.UserID, "saleReport");
			Context["qtyVisible"] = op.CanShow("qty");
			Context["fzslVisible"] = op.CanShow("fzsl");
			Context["priceVisible"] = op.CanShow("price");
			Context["totalVisible"] = op.CanShow("total");
			Context["taxtotalVisible"] = op.CanShow("taxtotal");
		}
	}
}
