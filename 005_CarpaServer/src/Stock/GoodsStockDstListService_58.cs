/*
 * Backs the goods stock distribution report. The page service prepares price types, permission
 * flags and the data source, and lets the user read, set or clear a default stock group kept in
 * StockGroupTrack with Flag 4. When the data source is queried, it may first resolve a barcode
 * into ptype, color and size triples. It then turns the chosen stock group into the distribution
 * column keys. The helper rebuilds the same group list as a string and calls FZGoodsStockDstlist.
 */
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Collections.Generic;
using System.Collections;
using System;
using System.Text;
using System.Linq;
using CarpaServer.DbPage;

namespace CarpaServer.Stock
{
    public class GoodsStockDstListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["title"] = "商品库存分布表--列表";
            //价格类型
            //添加零售价、实销价、实时成本
            //实时成本和零售价价格相同，分布价时不用实时成本
            IHashObjectList tmpPriceTypes = AppUtils.GetPriceList("R,S",false,"");
            // Copies the price list into a new list so that one entry can be left out without
            // changing the source list.
            IHashObjectList pricetypes = new HashObjectList();
            foreach (IHashObject item in tmpPriceTypes)
            {
                // Drops only the entry whose id is "LSSJ1"; all other price types are kept in
                // their original order.
                if (item.GetValue<string>("id") != "LSSJ1")
                {
                    pricetypes.Add(item);
                }
            }

            Context["pricetypes"] = pricetypes;
            Context["obj"] = base.PageParams;
            // The data source keeps a reference to PageParams, the same object published as "obj"
            // above.
            Context["GoodsStockDstListDataSource"] = new GoodsStockDstListDataSource(base.PageParams);
            // 打印权限
            Context["enablePrint"] = UserLimit.SPKCFB_DY;
            // 查看所有仓库库存权限
            Context["enableAllStocks"] = UserLimit.SPKCFB_CKSYCKFB;
            // 查看成本权限  "****"
            Context["ReplaceText"] = UserLimit.SPKCFB_CBCK ? "" : "****";

            bool isJmOperator = AppUtils.UserInfo.IsJmOperator;
            // Always true, whatever the user's branch.
            Context["BranchIsEnabled"] = true;
        }

        [WebMethod]
        public IHashObject GetDefaultStockGroup()
        {
            using (var dbhelper = AppUtils.CreateDbHelper())
            {
                // The subquery must return at most one groupid for this user with flag 4;
                // SetDefaultStockGroup keeps it that way.
                var sql = string.Format(@"SELECT GroupId,GroupName FROM dbo.StockGroup WHERE GroupId =(SELECT groupid FROM stockgrouptrack WHERE etypeid = '{0}' AND flag = 4)", AppUtils.UserInfo.UserID);

                var hash = dbhelper.SelectFirstRow(sql);
                // No default group gives an empty HashObject instead of null, so the client always
                // gets an object.
                if (hash == null)
                {
                    hash = new HashObject();
                }
                return hash;
            }
        }

        [WebMethod]
        public bool SetDefaultStockGroup(string groupID)
        {
            using (var dbhelper = AppUtils.CreateDbHelper())
            {
                int groupId;
                // A missing or non-numeric groupID leaves groupId at 0, so group 0 is stored.
                int.TryParse(groupID, out groupId);
                // Delete and insert run as one batch, so the user keeps a single Flag 4 row, which
                // is replaced each time.
                var sql = string.Format(@"DELETE FROM dbo.StockGroupTrack WHERE EtypeId = '{0}' AND Flag = 4;
                                                INSERT INTO dbo.StockGroupTrack( EtypeId, GroupId, Flag )VALUES  ('{0}',{1},4)",
                                        AppUtils.UserInfo.UserID, groupId);

                // True when the reported count of affected rows is positive.
                return dbhelper.ExecuteNonQuerySQL(sql) > 0;
            }
        }

        [WebMethod]
        public bool DeleteStockGroup()
        {
            using (var dbhelper = AppUtils.CreateDbHelper())
            {
                var sql = string.Format(@"DELETE FROM dbo.StockGroupTrack WHERE EtypeId = '{0}' AND Flag = 4", AppUtils.UserInfo.UserID);

                // False when the user had no default group to delete.
                return dbhelper.ExecuteNonQuerySQL(sql) > 0;
            }
        }

    }

    [Serializable, DelayQueryAttribute]
    public class GoodsStockDstListDataSource : DistributingDbPagerDataSource
    {
        public GoodsStockDstListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Rows are keyed by ptypeid and spread across ktypeid. Qty and Total are the values
            // shown under each distributed column.
            KeyField = "ptypeid";
            DistributingField = "ktypeid";
            ShowFields.Add("Qty");
            ShowFields.Add("Total");
            DistributingExpandColumnName = "DistributingExpand";
            DistributingBaseTypeName = "ktype";
        }

        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            // The barcode lookup runs only when ptypebar is non-empty; otherwise the query goes
            // straight to the stock group step.
            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("ptypebar", "")))
            {
                dbHelper.AddParameter("BarCode", queryParams.GetValue<string>("ptypebar", ""));
                dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("IsUnique", queryParams.GetValue<bool>("isunique", false));
                dbHelper.AddParameter("bDisplayStop", 1);
                var list = AppUtils.ConvertDataTableToList(dbHelper.ExecuteProcedure("FN_FZGetPtypeFromBar"));
                var strs = new StringBuilder();
                foreach (IHashObject item in (IList)list)
                {
                    // Each match adds "ptypeid,colorid,sizeid;", with "0" for a missing color or
                    // size. Two matches give, for example, "A,1,2;B,0,0;".
                    strs.Append(string.Format("{0},{1},{2};", item.GetValue<string>("ptypeid", ""), item.GetValue<string>("colorid", "0"), item.GetValue<string>("sizeid", "0")));
                }
                var ptypeids = strs.ToString();
                if (string.IsNullOrEmpty(ptypeids))
                {
                    // No matching goods returns an empty table with the four expected columns, and
                    // the stock query is skipped.
                    return new DataTable { Columns = { "ptypeid", "ktypeid", "qty", "total" } }; ;
                }
                else
                {
                    // Replaces the barcode in the shared queryParams with the triple string; the
                    // helper passes this value as ptypeBarcode.
                    queryParams["ptypebar"] = ptypeids;
                }
            }

            int groupId;
            // A missing or non-numeric groupid gives 0.
            int.TryParse(queryParams.GetValue<string>("groupid"), out groupId);

            //与ERP保持一致
            var sql = string.Format(@"DECLARE @ktypegroupids VARCHAR(8000) SET @ktypegroupids = '' 
                                            SELECT @ktypegroupids = @ktypegroupids+ ',' + KtypeId 
                                            FROM dbo.StockGroup WHERE GroupId = {0} AND EtypeId = '{1}' AND [Type] = 1 
                                            {2} 
                                            SELECT * FROM GetIdStrListTable(@ktypegroupids)", groupId, AppUtils.UserInfo.UserID, UserLimit.SPKCFB_CKSYCKFB ? "" : "AND EXISTS(SELECT 1 FROM dbo.FN_GetPowerRangeStockList('" + AppUtils.UserInfo.UserID + "','') fn WHERE fn.TypeID = KtypeId)");

            // The batch joins the KtypeIds of the user's type-1 group rows into a string that
            // starts with a comma, for example ",001,002". Without SPKCFB_CKSYCKFB it keeps only
            // the stocks returned by FN_GetPowerRangeStockList. GetIdStrListTable then returns the
            // rows whose getid column is read below.
            var rows = dbHelper.Select(sql);
            IList<string> keys = new List<string>();
            foreach (IHashObject item in rows)
            {
                var hash = item;
                string getid = hash.GetValue<string>("getid", "");
                // Empty getid values are skipped, so the leading comma adds no blank key.
                if (!string.IsNullOrEmpty(getid))
                {
                    keys.Add(getid);
                }
            }
            // Set through the base type name, so this static value is shared by every instance and
            // is overwritten by each query.
            DistributingDbPagerDataSourceBase.DistributingKeys = keys;

            // Uses the same DbHelper, so the parameters added below go to the procedure call.
            var gsds = new GoodsStockDstListDataSourceHelper(dbHelper);
            return gsds.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Adds Qty and Total to the base summary items so both get footer totals.
            base.AddSummaryItems(items);
            items.Add("Qty");
            items.Add("Total");
        }
    }

    public class GoodsStockDstListDataSourceHelper
    {
        private DbHelper dbHelper;

        public GoodsStockDstListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            var ktypeGroup = "";

            int groupId;
            // Same parsing as in the data source: an unusable groupid becomes 0.
            int.TryParse(queryParams.GetValue<string>("groupid"), out groupId);

            //与ERP保持一致
            var groupSql = string.Format(@"DECLARE @ktypegroupids VARCHAR(8000) SET @ktypegroupids = '' 
                                            SELECT @ktypegroupids = @ktypegroupids+ ',' + KtypeId 
                                            FROM dbo.StockGroup WHERE GroupId = {0} AND EtypeId = '{1}' AND [Type] = 1
                                            {2} 
                                            SELECT @ktypegroupids groupids ", groupId, AppUtils.UserInfo.UserID, UserLimit.SPKCFB_CKSYCKFB ? "" : "AND EXISTS(SELECT 1 FROM dbo.FN_GetPowerRangeStockList('" + AppUtils.UserInfo.UserID + "','') fn WHERE fn.TypeID = KtypeId)");

            // Runs the same group filter as the data source, but returns the joined id string as
            // one groupids value instead of splitting it.
            var row = dbHelper.ExecuteFirstRowSQL(groupSql);
            var group = row["groupids"];
            // ktypeGroup stays an empty string when no value comes back.
            if (group != null)
            {
                ktypeGroup = group.ToString();
            }

            // ptypeid, ktypeid and ctypeid must be present; a missing key makes ToString throw
            // before the procedure runs.
            dbHelper.AddParameter("PTypeID", queryParams["ptypeid"].ToString());
            dbHelper.AddParameter("KtypeIDs", queryParams["ktypeid"].ToString());
            dbHelper.AddParameter("PriceMode", queryParams["pricetypeid"]);
            dbHelper.AddParameter("ktypeGroup", ktypeGroup);
            dbHelper.AddParameter("BranchType", 0);//前台没选增加一个下属机构的选项，后台现场只能直接显示下属仓库，所以此处直接写死为0
            // The showzero flag is passed as 1 or 0 and defaults to 0.
            dbHelper.AddParameter("showzero", queryParams.GetValue<bool>("showzero", false) ? 1 : 0);
            dbHelper.AddParameter("sizeID", -1);
            dbHelper.AddParameter("ColorID", -1);
            dbHelper.AddParameter("cMode", 2); //扩展

            dbHelper.AddParameter("BranchId", queryParams["ctypeid"].ToString());
            // The same permission that removes the stock filter in the group query is passed to
            // the procedure as 1 or 0.
            dbHelper.AddParameter("ViewAllStock", UserLimit.SPKCFB_CKSYCKFB ? 1 : 0);
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            // Holds either the original barcode or the triple string written by the data source.
            dbHelper.AddParameter("ptypeBarcode", queryParams.GetValue<string>("ptypebar", ""));
            var dt = dbHelper.ExecuteProcedure("FZGoodsStockDstlist");
            return dt;
        }
    }
}
