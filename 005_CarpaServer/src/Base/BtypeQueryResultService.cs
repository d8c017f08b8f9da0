/*
 * Serves a query-result page for btype records. Initialize builds the pager data source and the
 * price-type choice lists, and the web methods save, delete, stop or start records and clear
 * cached base info. Delete, Stop and Start invalidate the cached pager data for the given pager id
 * before acting, so the next page request re-runs the query. The data source fixes most search
 * parameters before calling BaseUtils.SearchBase, then removes rows flagged as deleted.
 */
using System;
using System.Data;

using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;


namespace CarpaServer.Base
{
    [NeedLogin]
    public class BtypeQueryResultService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["list"] = new BtypeQueryResultPagerDataSource(this.PageParams);
            // Each list gets a leading "0=无" entry, so "none" is offered ahead of the price types.
            this.Context["buyprice"] = "0=无," + CarpaServer.Vch.BillUtils.GetAllBuyPriceTypeList();
            this.Context["saleprice"] = "0=无," + CarpaServer.Vch.BillUtils.GetAllSalePriceTypeList();
            // isCustom is true only for the user whose id is "00001".
            this.Context["isCustom"] = UserInfo.UserID == "00001";
        }

        [WebMethod]
        public bool Save(HashObject obj)
        {
            return BtypePageHelper.Save(obj);
        }

        [WebMethod]
        [NeedSyncProxy]
        public string GetPath(string typeId)
        {
            return BtypePageHelper.GetPath(typeId);
        }

        #region Delete
        [WebMethod]
        public bool Delete(HashObject obj, string pagerId)
        {
            // The cache is invalidated before the delete, so the list is rebuilt on the next
            // request whether or not DeleteBase succeeds.
            this.InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.DeleteBase(obj, BaseTypeOfDeleteBaseInfo.Btype);
        }
        #endregion
        #region 停用
        [WebMethod]
        public bool Stop(HashObject obj, string pagerId, bool stop)
        {
            this.InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.Stop(obj, BaseTypeOfDeleteBaseInfo.Btype);
        }
        #endregion
        #region 启用
        [WebMethod]
        public bool Start(HashObject obj, string pagerId)
        {
            this.InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.Start(obj, BaseTypeOfDeleteBaseInfo.Btype);
        }
        #endregion

        #region 更新缓存
        [WebMethod, NeedSyncProxy]
        public void UpdateCache()
        {
            // Eight base-info caches are cleared by key, not only "btype".
            Galbenia.XiWa.Script.XWProfileCache.Current.ClearBaseInfoCache("btype");
            Galbenia.XiWa.Script.XWProfileCache.Current.ClearBaseInfoCache("jtype");
            Galbenia.XiWa.Script.XWProfileCache.Current.ClearBaseInfoCache("gtype");
            Galbenia.XiWa.Script.XWProfileCache.Current.ClearBaseInfoCache("areatype");
            Galbenia.XiWa.Script.XWProfileCache.Current.ClearBaseInfoCache("gbtype");
            Galbenia.XiWa.Script.XWProfileCache.Current.ClearBaseInfoCache("allsettlement");
            Galbenia.XiWa.Script.XWProfileCache.Current.ClearBaseInfoCache("csettlement");
            Galbenia.XiWa.Script.XWProfileCache.Current.ClearBaseInfoCache("supplier");
        }

        #endregion
    }
    [Serializable]
    internal class BtypeQueryResultPagerDataSource : XWDbPagerDataSource
    {
        public BtypeQueryResultPagerDataSource(IHashObject qeryParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = qeryParams;
            // MagEType carries the current user id into the search.
            this.queryParams["MagEType"] = UserInfo.UserID;
            this.queryParams["mode"] = BaseTypeOfSearch.Btype2;
            

            // A parid whose first five characters are "00001" is reduced to "00001" and searched
            // in Btype1 mode. Any other parid becomes "00002" with Btype2 mode; for example,
            // "0000100003" becomes "00001".
            if (AppUtils.Left(qeryParams["parid"].ToString(), 5) == "00001")
            {
                qeryParams["parid"] = "00001";

                this.queryParams["mode"] = BaseTypeOfSearch.Btype1;
            }
            else
            {
                qeryParams["parid"] = "00002";
            }
            this.queryParams["FiltVal"] = "";
            this.queryParams["barcode"] = "";
            this.queryParams["ktypeid"] = "00000";
            qeryParams.CheckSetValue("startdate", "");
            qeryParams.CheckSetValue("enddate", "");
            // These 999999 values are passed to SearchBase as its page number, count and size.
            this.queryParams["pageno"] = 999999;
            this.queryParams["pagecount"] = 999999;
            this.queryParams["pagesize"] = 999999;

            qeryParams.CheckSetValue("usercode", "");
            qeryParams.CheckSetValue("fullname", "");
            this.queryParams["pagenumber"] = 0;
            this.queryParams["PageRows"] = 0;
            this.queryParams["PageNumberCount"] = 0;
            // ifDeleted is set to 0 here, so DoQuery takes the filtering branch unless queryParams
            // is changed after construction.
            this.queryParams["ifDeleted"] = 0;

        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable srcTable = BtypePageHelper.FormatData(BaseUtils.SearchBase(this.queryParams));

            // Clone copies only the schema, so resultTable starts with the same columns and no
            // rows.
            DataTable resultTable = srcTable.Clone();

            if (this.queryParams.GetValue<int>("ifDeleted") == 0)
            {
                // Only rows whose deleted value is not 1 are copied.
                DataRow[] rows = srcTable.Select("deleted <> 1");
                foreach (DataRow srcRow in rows)
                {
                    DataRow newRow = resultTable.NewRow();
                    // The values are copied into a new row because a DataRow that belongs to one
                    // table cannot be added to another.
                    newRow.ItemArray = (object[])srcRow.ItemArray.Clone();
                    resultTable.Rows.Add(newRow);
                }
            }
            else
            {
                // Otherwise the searched table is returned unchanged, including deleted rows.
                resultTable = srcTable;
            }

            return resultTable;
        }
    }
}
