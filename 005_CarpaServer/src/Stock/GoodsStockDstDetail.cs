/*
 * Backs the detail view of the stock distribution report. Initialize fills the page context with
 * the title, the price types, the page parameters, the data source and permission flags. The web
 * methods read, replace and delete the current user's default stock group, stored as a
 * StockGroupTrack row with Flag 4. The data source first resolves the warehouses of the chosen
 * stock group and sets them as the distributing keys. It then delegates to the helper, which
 * resolves the same group as a comma string, runs FZGoodsStockDstdetail and adds a composite key
 * column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using Galbenia.Web.Ajax;
using Galbenia.Web;
using Galbenia.Web.Script;
using CarpaServer.DbPage;
using System.Data;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 商品库存分布表--明细
    /// </summary>
    public class GoodsStockDstDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["title"] = "商品库存分布表--明细";

            IHashObjectList priceTypes = AppUtils.GetPriceList("R,S", false,"");
            IHashObjectList removePriceTypes = new HashObjectList();
            foreach ( var data in priceTypes )
            {
                // Every price type whose id is not "LSSJ1" is kept; only that one entry is left
                // out of the list sent to the page.
                if (data.GetValue("id", "") != "LSSJ1")
                    removePriceTypes.Add(data);
            }

            this.Context["pricetypes"] = removePriceTypes;
            this.Context["obj"] = PageParams;

            this.Context["GoodsStockDstDetailDataSource"] = new GoodsStockDstDetailDataSource(PageParams);

            this.Context["enablePrint"] = UserLimit.SPKCFB_DY;
            this.Context["enableAllStocks"] = UserLimit.SPKCFB_CKSYCKFB;
            // ReplaceText is empty for users with the SPKCFB_CBCK permission and "****" for
            // everyone else.
            this.Context["ReplaceText"] = UserLimit.SPKCFB_CBCK ? "" : "****";

            var isJmOperator = AppUtils.UserInfo.IsJmOperator;

            this.Context["BranchIsEnabled"] = true;

        }

        /// <summary>
        /// 获取默认的商品分类库存组
        /// </summary>
        [WebMethod]
        public IHashObject GetDefaultStockGroup()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@etypeId", AppUtils.UserInfo.UserID);
                // The default group is the StockGroupTrack row with Flag 4 for the current user,
                // joined to StockGroup for its name.
                string strSql = @"SELECT GroupId,GroupName FROM dbo.StockGroup WHERE GroupId =(SELECT groupid FROM stockgrouptrack WHERE etypeid = @etypeId AND flag = 4)";
                IHashObject dataList = db.SelectFirstRow(strSql);
                if (dataList == null)
                {
                    // With no default set, an empty object is returned instead of null, so the
                    // page always receives an object.
                    dataList = new HashObject();
                }
                return dataList;
            }
        }

        /// <summary>
        /// 设置默认的商品分类库存组
        /// </summary>
        [WebMethod]
        public bool SetDefaultStockGroup(string groupID)
        {
            using ( DbHelper db = AppUtils.CreateDbHelper() )
            {
                db.AddParameter("@etypeId", AppUtils.UserInfo.UserID);
                db.AddParameter("@groupId", groupID);
                // The delete runs before the insert, so an earlier default is replaced rather than
                // duplicated and the user keeps a single Flag 4 row from this method.
                string strSql = @"DELETE FROM dbo.StockGroupTrack WHERE EtypeId = @etypeId AND Flag = 4;
                                                INSERT INTO dbo.StockGroupTrack( EtypeId, GroupId, Flag )VALUES  (@etypeId,@groupId,4)";


                return db.ExecuteNonQuerySQL(strSql) > 0;

            }
        }

        /// <summary>
        /// 删除默认的商品分类库存组
        /// </summary>
        [WebMethod]
        public bool DeleteStockGroup()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@etypeId", AppUtils.UserInfo.UserID);
                string strSql = @"DELETE FROM dbo.StockGroupTrack WHERE EtypeId = @etypeId AND Flag = 4";

                // True only when the batch reports affected rows, so it is false when the user had
                // no default to delete.
                return db.ExecuteNonQuerySQL(strSql) > 0;

            }
        }
    }

    /// <summary>
    /// 商品库存分布表--明细
    /// </summary>
    [Serializable]
    [Galbenia.Web.Script.DelayQuery]
    public class GoodsStockDstDetailDataSource : CarpaServer.DbPage.DistributingDbPagerDataSource
    {
        /// <summary>
        /// Rows are keyed by the composite keykeyid column that the helper adds. Qty and Total are
        /// the fields shown for each warehouse value of ktypeid.
        /// </summary>
        public GoodsStockDstDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            this.KeyField = "keykeyid";
            this.DistributingField = "ktypeid";
            this.ShowFields.Add("Qty");
            this.ShowFields.Add("Total");
            this.DistributingExpandColumnName = "DistributingExpand";
            this.DistributingBaseTypeName = "ktype";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // An empty or missing groupid is sent as "0".
            dbHelper.AddParameter("@groupId", string.IsNullOrEmpty(queryParams.GetValue<string>("groupid")) ? "0" : queryParams.GetValue<string>("groupid"));
            dbHelper.AddParameter("@etypeId", AppUtils.UserInfo.UserID);
            // Concatenates the KtypeIds of the chosen group into one comma-led string, for example
            // ",K1,K2", and reads them back as rows with a getid column. Users without
            // SPKCFB_CKSYCKFB get an extra filter that keeps only warehouses in their permitted
            // range.
            string strGroupSql= string.Format(@"DECLARE @ktypegroupids VARCHAR(8000) SET @ktypegroupids = '' 
                                            SELECT @ktypegroupids = @ktypegroupids+ ',' + KtypeId 
                                            FROM dbo.StockGroup WHERE GroupId = @groupId AND EtypeId = @etypeId AND [Type] = 1 
                                            {0}
                                            SELECT * FROM GetIdStrListTable(@ktypegroupids)", UserLimit.SPKCFB_CKSYCKFB ? "" : "AND EXISTS(SELECT 1 FROM dbo.FN_GetPowerRangeStockList(@etypeId,'') fn WHERE fn.TypeID = KtypeId)");
            IHashObjectList resultData = dbHelper.Select(strGroupSql);

            IList<string> keys = new List<string>();
            string getid;
            foreach ( var data in resultData )
            {
                getid = data.GetValue<string>("getid","");
                // Empty IDs are skipped, so only real warehouse IDs become keys.
                if ( !string.IsNullOrEmpty(getid) )
                {
                    keys.Add(getid);
                }
            }

            // DistributingKeys is reached through the type name, so it is a static member shared
            // by every instance and is overwritten on each query.
            DistributingDbPagerDataSourceBase.DistributingKeys = keys;

            // The helper runs the group lookup again on the same DbHelper and adds its own copies
            // of @groupId and @etypeId.
            GoodsStockDstDetailDataSourceHelper help = new GoodsStockDstDetailDataSourceHelper(dbHelper);
            return help.DoQuery(queryParams);
        }

        public override void AddSummaryItems(Galbenia.Web.Script.SummaryItemCollection items)
        {
            // Qty and Total are added after the base class's summary items.
            base.AddSummaryItems(items);

            items.Add("Qty");
            items.Add("Total");
        }
    }

    public class GoodsStockDstDetailDataSourceHelper
    {
        DbHelper dbHelper;
        public GoodsStockDstDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            string ktypeGroupIDs = "";
            // Same group and permission filter as the data source, but this query returns the
            // concatenated string itself. The group ",K1,K2" is passed as-is to the procedure's
            // ktypeGroup parameter.
            dbHelper.AddParameter("@groupId", string.IsNullOrEmpty(queryParams.GetValue<string>("groupid")) ? "0" : queryParams.GetValue<string>("groupid"));
            dbHelper.AddParameter("@etypeId", AppUtils.UserInfo.UserID);
            string strGroupSql = string.Format(@"DECLARE @ktypegroupids VARCHAR(8000) SET @ktypegroupids = '' 
                                            SELECT @ktypegroupids = @ktypegroupids+ ',' + KtypeId 
                                            FROM dbo.StockGroup WHERE GroupId = @groupId AND EtypeId = @etypeId AND [Type] = 1
                                            {0} 
                                            SELECT @ktypegroupids groupids ", UserLimit.SPKCFB_CKSYCKFB ? "" : "AND EXISTS(SELECT 1 FROM dbo.FN_GetPowerRangeStockList(@etypeId,'') fn WHERE fn.TypeID = KtypeId)");
            DataRow dr = dbHelper.ExecuteFirstRowSQL(strGroupSql);
            // The variable starts as '', so a group with no matching warehouses yields an empty
            // string rather than NULL.
            object objGroup = dr["groupids"];
            if ( objGroup != null )
            {
                ktypeGroupIDs = objGroup.ToString();
            }

            // The ptypeid, ktypeid, pricetypeid, psrec, pcrec and ctypeid entries must be present,
            // because their values are converted with ToString.
            dbHelper.AddParameter("PTypeID", queryParams["ptypeid"].ToString());
            dbHelper.AddParameter("KtypeIDs", queryParams["ktypeid"].ToString());
            dbHelper.AddParameter("ktypeGroup", ktypeGroupIDs);
            dbHelper.AddParameter("PriceMode", queryParams["pricetypeid"]);
            dbHelper.AddParameter("BranchType", 0);
            dbHelper.AddParameter("showzero", queryParams.GetValue<bool>("showzero", false) ? 1 : 0);
            // An empty size or color is sent as -1; any other value is passed as given.
            dbHelper.AddParameter("sizeID", queryParams["psrec"].ToString() == "" ? -1 : queryParams["psrec"]);
            dbHelper.AddParameter("ColorID", queryParams["pcrec"].ToString() == "" ? -1 : queryParams["pcrec"]);
            dbHelper.AddParameter("cMode", 1);
            dbHelper.AddParameter("BranchId", queryParams["ctypeid"].ToString());
            // The all-warehouses permission is passed as 1 or 0, and the current user as
            // OperatorId, so the procedure applies the same access rule.
            dbHelper.AddParameter("ViewAllStock", UserLimit.SPKCFB_CKSYCKFB ? 1 : 0);
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);

            DataTable dt = dbHelper.ExecuteProcedure("FZGoodsStockDstdetail");

            DataColumn column = dt.Columns.Add("keykeyid", typeof(string));
            // For ptypeid 12, pctypeid 3 and pstypeid 5, keykeyid is "12|3|5". The data source
            // uses it as KeyField, so each row is identified by product, color and size together.
            column.Expression = "Convert(ptypeid, 'System.String') + '|' + Convert(pctypeid, 'System.String') + '|' + Convert(pstypeid, 'System.String')";
            return dt;
        }
    }
}
