/*
 * Serves a paged grid of goods counts per detail row over the current user's connection string.
 * The constructor keeps the page parameters and marks the quantity and money columns to subtotal.
 * Later, DoQuery hands the same parameters to UGoodsCountForDetailDataSourceHelper and returns its
 * table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
	[Serializable]
    [DelayQuery]
    public class UGoodsCountForDetailDataSource : DressDbPagerDataSource
	{

		public UGoodsCountForDetailDataSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
		{
			this.queryParams = pageParams;
            this.FieldSettings.SizeIdField="ptypeid";
            this.FieldSettings.ColorIdField="pctypeid";
            this.FieldSettings.SizeIdField="pstypeid";
            this.FieldSettings.QtyField="qty";
            // The subtotal column names are the same five names listed in AddSummaryItems, so a
            // column added to one list usually belongs in the other.
            this.NeedSubtotalFields.Add("qty");
            this.NeedSubtotalFields.Add("BargainTotal");
            this.NeedSubtotalFields.Add("RetailTotal");
            this.NeedSubtotalFields.Add("Convert");
            this.NeedSubtotalFields.Add("CostTotal");
            this.AddPriceField("price2", "RetailTotal");
            this.AddPriceField("CostPrice2", "CostTotal");
		}

		public override void AddSummaryItems(SummaryItemCollection items)
		{
            items.Add("qty");
            items.Add("BargainTotal");
            items.Add("RetailTotal");
            items.Add("Convert");
            items.Add("CostTotal");
		}
		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			UGoodsCountForDetailDataSourceHelper helper = new UGoodsCountForDetailDataSourceHelper(dbHelper);
            // queryParams is the object stored by the constructor, so whatever keys the service
            // put into PageParams reach the helper.
            DataTable table = helper.DoQuery(queryParams);
			return table;
		}
	}
}
