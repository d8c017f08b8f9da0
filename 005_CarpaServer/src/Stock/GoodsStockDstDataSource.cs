/*
 * Builds a stock distribution report whose rows are products and whose spread columns are
 * warehouses, each showing Qty and Total. DoQuery first turns a barcode filter into product, color
 * and size triples. It then loads the warehouse ids of the operator's stock group into
 * DistributingKeys and lets the helper run FZGoodsStockDst. The helper rebuilds the same warehouse
 * list as one joined string for the procedure, so both group queries must keep the same filters.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Web.Script;
using System.Web.Services;
using Galbenia.XiWa;
using Galbenia.Web;
using Galbenia.Common;
using CarpaServer.DbPage;

namespace CarpaServer.Stock
{
    [DelayQuery]
    [Serializable]
    public class GoodsStockDstDataSource : DistributingDbPagerDataSource
    {
        public GoodsStockDstDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // KeyField is the row key, DistributingField is the column whose values become spread
            // columns, and ShowFields are the values shown under each spread column.
            this.KeyField = "ptypeid";
            this.DistributingField = "ktypeid";
            this.ShowFields.Add("Qty");
            this.ShowFields.Add("Total");
            this.DistributingExpandColumnName = "DistributingExpand";
            this.DistributingBaseTypeName = "ktype";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            //处理条码查询
            if (!string.IsNullOrEmpty(queryParams.GetValue("ptypebar", "")))
            {
                // The barcode lookup runs only when ptypebar is non-empty; bDisplayStop is fixed
                // to 1 and isunique defaults to false.
                dbHelper.AddParameter("BarCode", queryParams.GetValue("ptypebar", ""));
                dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("IsUnique", queryParams.GetValue("isunique", false));
                dbHelper.AddParameter("bDisplayStop", 1);
                IList dataList = AppUtils.ConvertDataTableToList(dbHelper.ExecuteProcedure("FN_FZGetPtypeFromBar"));
                StringBuilder sb = new StringBuilder();

                foreach (IHashObject item in dataList)
                {
                    // Each match adds "ptypeid,colorid,sizeid;", with colorid and sizeid
                    // defaulting to "0"; two matches could give "P1,0,0;P2,3,5;".
                    sb.Append(String.Format("{0},{1},{2};", item.GetValue("ptypeid", ""), item.GetValue("colorid", "0"), item.GetValue("sizeid", "0")));
                }
                string ptypeidds = sb.ToString();
                // When nothing matches, an empty four-column table is returned at once, before
                // DistributingKeys is set.
                if (string.IsNullOrEmpty(ptypeidds))
                {
                    DataTable emptytable = new DataTable()
                    {
                        Columns = { "ptypeid", "ktypeid", "qty", "total" }
                    };
                    return emptytable;
                }
                else
                {
                    // The triple list replaces the barcode in the shared queryParams, and the
                    // helper later sends that list as ptypeBarcode.
                    queryParams["ptypebar"] = ptypeidds;
                }
            }




            // Joins ",KtypeId" for each StockGroup row with the chosen group, the current user and
            // Type 1. When UserLimit.SPKCFB_CKSYCKFB is false, only warehouses from
            // FN_GetPowerRangeStockList are kept. GetIdStrListTable then splits the string back
            // into getid rows.
            string sql = String.Format(@"DECLARE @ktypegroupids VARCHAR(8000) SET @ktypegroupids = '' 
                                            SELECT @ktypegroupids = @ktypegroupids+ ',' + KtypeId 
                                            FROM dbo.StockGroup WHERE GroupId = {0} AND EtypeId = '{1}' AND [Type] = 1 
                                            {2}
                                            SELECT * FROM GetIdStrListTable(@ktypegroupids)", GoodsStockDstDataSourceHelper.GetSafeGroupId(queryParams)
                                            , AppUtils.UserInfo.UserID, UserLimit.SPKCFB_CKSYCKFB ? "" : "AND EXISTS(SELECT 1 FROM dbo.FN_GetPowerRangeStockList('" + AppUtils.UserInfo.UserID + "','') fn WHERE fn.TypeID = KtypeId) ");
            IHashObjectList infos = dbHelper.Select(sql);
            IList<string> list = new List<string>();
            foreach (IHashObject item in infos)
            {
                var data = item;
                var getid = data.GetValue<string>("getid", "");
                if (!string.IsNullOrEmpty(getid))
                {
                    list.Add(getid);
                }
            }

            // DistributingKeys is set through the type name, so it is a static member shared by
            // every instance; empty getid values are dropped before it is set.
            DistributingDbPagerDataSourceBase.DistributingKeys = list;
            GoodsStockDstDataSourceHelper helper = new GoodsStockDstDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            base.AddSummaryItems(items);
            items.Add("Qty");
            items.Add("Total");
        }
    }

    public class GoodsStockDstDataSourceHelper
    {
        private DbHelper dbHelper;

        public GoodsStockDstDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        internal static string GetSafeGroupId(IHashObject queryParams)
        {
            long groupId;
            // Only a value that parses as a long reaches the SQL text; a missing, null or
            // non-numeric groupid becomes "0". Example: "12" stays "12", while "12a" becomes "0".
            return long.TryParse(queryParams.GetValue<string>("groupid"), out groupId) ? groupId.ToString() : "0";
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            string ktypeGroup = "";
            // Uses the same filters as the group query in DoQuery, but returns the joined string
            // whole, for example ",K1,K2", which is sent as ktypeGroup.
            string groupSql = String.Format(@"DECLARE @ktypegroupids VARCHAR(8000) SET @ktypegroupids = '' 
                                            SELECT @ktypegroupids = @ktypegroupids+ ',' + KtypeId 
                                            FROM dbo.StockGroup WHERE GroupId = {0} AND EtypeId = '{1}' AND [Type] = 1
                                            {2}
                                            SELECT @ktypegroupids groupids ", GetSafeGroupId(queryParams)
                                            , AppUtils.UserInfo.UserID, UserLimit.SPKCFB_CKSYCKFB ? "" : "AND EXISTS(SELECT 1 FROM dbo.FN_GetPowerRangeStockList('" + AppUtils.UserInfo.UserID + "','') fn WHERE fn.TypeID = KtypeId)");
            DataRow row = dbHelper.ExecuteFirstRowSQL(groupSql);
            object obj = row["groupids"];
            if (obj != null)
            {
                ktypeGroup = obj.ToString();
            }

            // ptypeid, ktypeid and ctypeid must be present and non-null, because ToString is
            // called on each of them.
            dbHelper.AddParameter("PTypeID", queryParams["ptypeid"].ToString());
            dbHelper.AddParameter("KtypeIDs", queryParams["ktypeid"].ToString());
            dbHelper.AddParameter("ktypeGroup", ktypeGroup);
            dbHelper.AddParameter("BranchType", 0);
            // showzero is sent as 1 or 0, size and color are fixed to -1, and ViewAllStock follows
            // the same permission that filters the warehouse group.
            dbHelper.AddParameter("showzero", queryParams.GetValue<bool>("showzero") ? 1 : 0);
            dbHelper.AddParameter("sizeID", -1);
            dbHelper.AddParameter("ColorID", -1);
            dbHelper.AddParameter("PriceMode", queryParams["pricetypeid"]);
            dbHelper.AddParameter("cMode", 0);
            dbHelper.AddParameter("BranchId", queryParams["ctypeid"].ToString());
            dbHelper.AddParameter("ViewAllStock", UserLimit.SPKCFB_CKSYCKFB ? 1 : 0);
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("ptypeBarcode", queryParams.GetValue<string>("ptypebar", ""));
            return dbHelper.ExecuteProcedure("FZGoodsStockDst");
        }
    }
}
