/*
 * Builds the ware price page from two chained queries. Initialize runs the ware list
 * (fdbDataSource) at once, copies the first ware's ptypeid into PageParams as selptypeid, and then
 * creates priceDataSource over those same parameters, so the price grid opens on that ware. The
 * ware list holds leaf wares that are not deleted and fall in the operator's power range, with
 * their recommended price and LSSJ1 retail price. The price list shows price types filtered by
 * page mode and limited by the user's rights. Masks of "****" hide costs or retail prices from
 * users who lack the rights.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.PriceSet
{
    public class UWarePriceService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();

            fdbDataSource ds = new fdbDataSource(PageParams);
            // Reading QueryData runs the query now. The constructor has already set ptypeid to ""
            // in the shared PageParams, so the prefix match covers every ware.
            DataTable dt =ds.QueryData;
            if (dt.Rows.Count > 0)
            {
                // This must happen before priceDataSource is created and queried, because its
                // helper reads selptypeid; when no ware is found, an empty id is used.
                PageParams["selptypeid"] = dt.Rows[0]["ptypeid"].ToString();
            }
            else
            {
                PageParams["selptypeid"] = "";
            }

            Context["fdbDataSource"] = ds;
            Context["priceDataSource"] = new priceDataSource(PageParams);
            IHashObject info = new Galbenia.Web.Script.HashObject();
            // The mode is also read by priceDataDataSourceHelper to choose which price types are
            // listed.
            info["mode"] = PageParams["mode"].ToString();
            Context["info"] = info;
            Context["SPJGGL_XG"] = UserLimit.SPJGGL_XG;
            Context["SPJGGL_WJSC"] = UserLimit.SPJGGL_WJSC;
            Context["SPJGGL_DY"] = UserLimit.SPJGGL_DY;
            // Users with the cost-view right see the values; everyone else gets the mask "****".
            Context["passWordText"] =  UserLimit.SPJGGL_CBCK ? "" :"****";
            // This is true exactly when the user is not a Jm operator.
            Context["IsVisible"] = (AppUtils.UserInfo.IsJmOperator ? 0 : 1) == 1;
            Context["hasRetailprice"] = ReplaceText();
        }

        /// <summary>
        /// Returns "" for admins and for users who have an employeePower row with module 1201 and
        /// action LSSJ1; anyone else gets "****", which is exposed as hasRetailprice.
        /// </summary>
        private string ReplaceText()
        {
            string text = "";
            if(AppUtils.UserInfo.IsAdmin) return text;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@EtypeId", AppUtils.UserInfo.UserID);
                string sql = "SELECT COUNT(1)  FROM employeePower as ep  "
                                 + " WHERE (ep.EtypeId=@EtypeId  " 
                                 + " AND ep.ModuleId in (1201) AND ep.ActionId='LSSJ1')";
                int count = dbHelper.ExecuteIntSQL(sql);
                if (count == 0)
                    text = "****";
                return text;
            }
        }

    }

    [Serializable]
    [DelayQuery]
    public class fdbDataSource : XWDbPagerDataSource
    {
        public fdbDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Clearing ptypeid makes the condition LIKE @ptypeid+'%' in the helper match every
            // type id.
            queryParams["ptypeid"] = "";
        }

        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            fdbDataSourceHelper h = new fdbDataSourceHelper(dbHelper);
            return h.DoQuery(queryParams);
        }
    }


    public class fdbDataSourceHelper
    {
        private DbHelper dbHelper;

        public fdbDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(Galbenia.Web.Script.IHashObject queryParams)
        {
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("@ptypeid", queryParams["ptypeid"].ToString());

            // P keeps leaf (Sonnum=0), non-deleted types from the operator's power-range list,
            // excluding '00000'. B gives each ware's LSSJ1 price. The left joins keep wares that
            // have no price row, and ISNULL turns a missing price into 0.
            string sql = "SELECT Typeid AS Ptypeid,RecPrice,\r\n                    ISNULL(B.RetailPrice,0) as RetailPrice \r\n                    FROM  \r\n                    (                        \t\r\n\t                    SELECT Typeid,RecPrice FROM FN_GetPowerRangePList(@OperatorId,'') WHERE Deleted=0 AND Sonnum=0 AND typeid like @ptypeid+'%'  AND typeid<>'00000'\r\n                    )P   \r\n                    LEFT Join   \r\n                    (       \r\n\t                    SELECT Ptypeid,DisplayName,Isnull(Price,0) as RetailPrice FROM PriceType t \r\n                        LEFT JOIN          \r\n                        (             \r\n\t                        SELECT * FROM PtypePrice  WHERE PriceTypeID='LSSJ1'            \r\n                        )p    \r\n                        ON t.PriceTypeID=p.PriceTypeID    \r\n                        WHERE t.PriceTypeID='LSSJ1'  \r\n                    )B  \r\n                    ON P.TypeID=B.Ptypeid ";
            DataTable dt = dbHelper.ExecuteSQL(sql);
            return dt;
        }
    }

    [Serializable]
    [DelayQuery]
    public class priceDataSource : DbPagerDataSource
    {
        public priceDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // The parameters are not reset here, so selptypeid and mode stay as Initialize set
            // them.
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            priceDataDataSourceHelper h = new priceDataDataSourceHelper(dbHelper);
            return h.DoQuery(queryParams);
        }
    }

    public class priceDataDataSourceHelper
    {
       private DbHelper dbHelper;
       public priceDataDataSourceHelper(DbHelper dbHelper)
       {
           this.dbHelper = dbHelper;
       }
       public DataTable DoQuery(Galbenia.Web.Script.IHashObject queryParams)
       {
           string sql;
           string filter = "";
           string mode = queryParams["mode"].ToString();
           // Mode "1" keeps types S and D, "2" keeps B and K, and "3" keeps M; any other value
           // leaves the filter empty, so every price type is listed.
           switch (mode)
           {
               case "1":
                   filter = " where pt.type IN('S','D') ";
                   break;
               case "2":
                   filter = " where pt.type IN('B','K') ";
                   break;
               case "3":
                   filter = " where pt.type IN('M') ";
                   break;
           }
           dbHelper.AddParameter("@ptypeid", queryParams["selptypeid"].ToString());
           dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID);
           // Admins see all price types; other users see only the types whose PriceTypeID appears
           // as an ActionID in their EmployeePower rows for modules 1201 to 1203.
           if (AppUtils.UserInfo.IsAdmin)
           {
               // A missing price defaults to 100 for types D and K and to 0 otherwise; for
               // example, a D type with no ptypeprice row for the ware shows 100. The ptypeid
               // check sits in the ON clause so that price types without a row for this ware are
               // still listed.
               sql = "select pt.displayname, case " + 
                            " when pt.type in ('D','K') then isnull(pr.price, 100) " +
                            " else isnull(pr.price, 0) " +
                            " end as price, pt.type"
                            + "\r\n                        from pricetype pt \r\n                        left join ptypeprice pr " + 
                            " on pt.pricetypeid = pr.pricetypeid " + 
                            " and pr.ptypeid =@ptypeid ";
               // The mode filter is appended after the join and before the ordering by type and
               // sortlevel.
               sql = sql + filter +
                   " order by pt.type, pt.sortlevel";
           }
           else
           {
               sql = "select pt.displayname, case " +
                            " when pt.type in ('D','K') then isnull(pr.price, 100) " +
                            " else isnull(pr.price, 0) " +
                            " end as price, pt.type"
                            + "\r\n                        from \r\n                        ( \r\n                            SELECT A.* FROM PriceType A                                                                                       \r\n                            INNER JOIN \r\n                            (\r\n                                SELECT ActionID FROM EmployeePower WHERE Etypeid=@OperatorId AND ModuleID in(1201,1202,1203) \r\n                            )B\r\n                            ON A.PriceTypeID=B.ActionID\r\n                        )pt \r\n                        left join ptypeprice pr " +
                            " on pt.pricetypeid = pr.pricetypeid " +
                            " and pr.ptypeid =@ptypeid ";
               sql = sql + filter +
                   " order by pt.type, pt.sortlevel";
           }
           
           return dbHelper.ExecuteSQL(sql);
       }
    }
}
