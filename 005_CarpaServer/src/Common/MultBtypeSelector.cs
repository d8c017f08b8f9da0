/*
 * Provides a multi-select business-unit picker and an employee list source.
 * MultBtypeSelectorService sets page flags, defaults stypeid for some product editions, and passes
 * the page parameters to MultBtypeSelectorPagerSource. That source pages through
 * Web_SearchMoreBCarpa by turning the grid's row offset into a page number. DoSum reads the total
 * count from the output parameters captured by the last DoQuery call. FillEmployeeMultiDataSource
 * runs Web_QuerySearchOneBaseInfo for type E through its helper, which returns the table
 * unchanged.
 */
using System;
using System.Web;
using System.Collections.Generic;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Common
{
    [Serializable]
    public class FillEmployeeMultiDataSource : XWDbPagerDataSource
    {
        public FillEmployeeMultiDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // The base id and an ntype of 0 are always written over the page values, so callers
            // cannot choose them.
            queryParams["strbaseid"] = UserInfo.PublicManEty;
            queryParams["ntype"] = "0";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            FillEmployeeMultiDataSourceHelper helper = new FillEmployeeMultiDataSourceHelper(dbHelper);
            return helper.DoQuery(this.queryParams);
        }
    }

    public class FillEmployeeMultiDataSourceHelper
    {
        private DbHelper dbHelper;
        public FillEmployeeMultiDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public System.Data.DataTable DoQuery( IDictionary<string, object> queryParams)
        {
            return this.GetResultTable(dbHelper.ExecuteProcedure("Web_QuerySearchOneBaseInfo",
                UserInfo.UserID, "E", queryParams["strbaseid"] , "", "",
                queryParams["ntype"]));
        }
        public System.Data.DataTable GetResultTable(System.Data.DataTable dt)
        {
            return dt;
        }
    }
    [NeedLogin]
    public class MultBtypeSelectorService : PageService
    {
        public override void Initialize()
        { 
            base.Initialize();
            Context["ifmult"] = PageParams.GetValue<Boolean>("ifMult", true);
            // For the V3 and QP editions, a missing or empty stypeid becomes 00001 before the
            // pager source is built. The source then keeps that value instead of UserInfo.StypeID.
            if (AppUtils.productName=="V3" || AppUtils.productName=="QP")
            {
                if (!PageParams.ContainsKey("stypeid") || PageParams["stypeid"].ToString() == "")
                    PageParams["stypeid"] = "00001";
            }
            Context["btypeDataSource"] = new MultBtypeSelectorPagerSource(base.PageParams);
            Context["sysCount"] = 5;
            string type = PageParams.GetValue<string>("type");
            // Example: type 1 allows the receivable and payable columns only when sales orders are
            // configured to show them. Type 2 does the same for purchase orders. Any other type
            // hides both columns.
            bool isVisibleArAp = ((type == "1" && UserConfig.IFSaleOrderShowArAp)
                || (type == "2" && UserConfig.IFBuyOrderShowArAp));
            // Each column also needs its own right and a non-empty stypeid.
            Context["isVisibleArtatal"] = (Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL && PageParams["stypeid"].ToString() != "" && isVisibleArAp);
            Context["isVisibleAptotal"] = (Limit.LIMIT_PTYPE_PAYBALANCE_BILL && PageParams["stypeid"].ToString() != "" && isVisibleArAp);
        }
    }

    [Serializable]
    public class MultBtypeSelectorPagerSource : XWSpPagerDataSource
        {
            /// <summary>
            /// Holds the output parameters of the last DoQuery call. Because it is marked
            /// NonSerialized, it is not kept when the source is serialized.
            /// </summary>
            [NonSerialized]
            private IHashObject data;

            public MultBtypeSelectorPagerSource(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                queryParams = pageParams;
                queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
            }

            protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount) 
            {
                itemCount = (int)this.data["intRowCount"];
                return new HashObject();
            }

            protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
            {
                dbHelper.AddParameter("@chrBTypeLx", queryParams["type"]);
                dbHelper.AddParameter("@chvPOS", queryParams["filter"]);
                dbHelper.AddParameter("@chvMode", queryParams["mode"]);
                // Converts the zero-based offset to a one-based page number. With count 20, first
                // 0 gives ceil(1/20) = 1 and first 20 gives ceil(21/20) = 2.
                dbHelper.AddParameter("@intPageNo", Math.Ceiling((decimal)(first + 1) / (decimal)count));
                dbHelper.AddParameter("@intPageSize", count);
                dbHelper.AddParameter("@chrRowsReturn", "");
                dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
                dbHelper.AddParameter("@stypeid", queryParams["stypeid"]);
                dbHelper.AddParameter("@cid", queryParams.GetValue<string>("cid",""));
                // The procedure fills intRowCount, which DoSum returns as the total item count for
                // the pager.
                dbHelper.AddOutputParameter("intRowCount", 0);
                return dbHelper.ExecuteProcedureAndOutputParameter("Web_SearchMoreBCarpa", out data);
            }
        }
}
