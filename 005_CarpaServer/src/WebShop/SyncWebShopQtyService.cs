/*
 * Compares online shop stock with local stock and pushes corrected quantities to the shop.
 * Initialize loads the shop list through Eshop, the categories of the first shop, and a fixed list
 * of statuses. When the data source queries, it first gets local stock per barcode through SQL. It
 * then pages through the shop's products 100 at a time and matches each online SKU's outer id to a
 * local FullBarCode, filling localqty and a status. SynQtyForEShop sends the rows the client
 * chose, then resends any rows named in the reply, up to five more times.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Galbenia.Common;
using Galbenia.Web.Common;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.WebShop
{
    public class SyncWebShopQtyService : Galbenia.Web.Ajax.PageService
    {

        /// <summary>
        /// 获取店铺信息
        /// </summary>
        /// <returns></returns>
        public object[] GetEShopsInfo()
        {
            // Returns null when the reply has no "eshops" entry.
            return Eshop.EshopEshopsGet().GetValue<object[]>("eshops", null);
        }


        /// <summary>
        /// 获取商品分类
        /// </summary>
        /// <param name="shopid"></param>
        /// <returns></returns>
        [Galbenia.Web.Ajax.NeedSyncProxy, Galbenia.Web.Ajax.WebMethod]
        public object[] PtypeCategory(string shopid)
        {
            return GetPtypeCategory(shopid);
        }


        /// <summary>
        /// 获取商品分类
        /// </summary>
        /// <param name="shopid"></param>
        /// <returns></returns>
        private object[] GetPtypeCategory(string shopid)
        {
            // Returns null for an empty shop id, without calling the shop API.
            if (string.IsNullOrEmpty(shopid))
                return null;
            return Eshop.EshopSellercidGet(shopid).GetValue<object[]>("sellercids", null);
        }


        /// <summary>
        /// 获取商品状态
        /// </summary>
        /// <returns></returns>
        public IHashObjectList PtypeStatus()
        {
            IHashObjectList list = new HashObjectList();
            // The statusid values are what the client sends back as the status filter used by
            // GetWebPtypes.
            list.Add(new HashObject(new string[] { "statusid", "statusname" }, new object[] { "onsale", "出售中" }));
            list.Add(new HashObject(new string[] { "statusid", "statusname" }, new object[] { "instock", "仓库中" }));

            return list;
        }


        /// <summary>
        /// 库存比较与同步
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [Galbenia.Web.Ajax.NeedSyncProxy, Galbenia.Web.Ajax.WebMethod]
        public IHashObject SynQtyForEShop(IList data)
        {
            // The update API takes an IHashObjectList, so the items are copied in; each item must
            // be an IHashObject or the loop throws.
            IHashObjectList upList = new HashObjectList();
            foreach (IHashObject item in data)
            {
                upList.Add(item);
            }
            return UpdateShop(upList, 0);
        }

        /// <summary>
        /// Each call sends upList. When i is above 4, the reply is returned as it is. Otherwise,
        /// every row named in the reply's ptypeqtyress is matched back to upList and resent with i
        /// + 1. Starting from 0, there are at most six calls, and the caller gets the last reply.
        /// </summary>
        private IHashObject UpdateShop(IHashObjectList upList, int i)
        {
            IHashObject res = Eshop.EshopPtypesUpdateQty(upList);
            if (i > 4)
                return res;
            object[] ptypeqtyress = res.GetValue<object[]>("ptypeqtyress");
            if (ptypeqtyress != null && ptypeqtyress.Length > 0)
            {
                IHashObjectList upList1 = new HashObjectList();
                IHashObject sqtyres = null;
                foreach (object qtyres in ptypeqtyress)
                {
                    sqtyres = qtyres as HashObject;
                    foreach (IHashObject qty in upList)
                    {
                        // A row matches when numiid and skuid both equal the reply entry's values,
                        // with missing values read as "". Only the first matching row is taken per
                        // entry.
                        if (qty.GetValue<string>("numiid", "").Equals(sqtyres.GetValue<string>("numiid", "")) && qty.GetValue<string>("skuid", "").Equals(sqtyres.GetValue<string>("skuid", "")))
                        {
                            upList1.Add(qty);
                            break;
                        }
                    }

                }
                // If no reply entry matches a sent row, this round's reply is returned.
                if (upList1.Count > 0)
                    return UpdateShop(upList1, i + 1);
            }
            return res;
        }

        public override void Initialize()
        {
            base.Initialize();

            int ckInt = CommonService.App.Loginfactor;

            this.Context["data"] = null;
            object[] shop = GetEShopsInfo();
            object[] category;
            // Categories are loaded only for the first shop; with no shops, the category list is
            // empty.
            if (shop != null && shop.Length > 0)
                category = GetPtypeCategory(((IHashObject)shop[0]).GetValue<string>("eshopid", ""));
            else
                category = new object[] { };

            this.Context["shop"] = shop;
            this.Context["category"] = category;
            this.Context["status"] = PtypeStatus();
            this.Context["dataSource"] = new SynWebShopQtyDataSource(this.PageParams);//数据集
        }
    }


    [Serializable]
    [DelayQuery]
    public class SynWebShopQtyDataSource : XWDbPagerDataSource
    {
        public SynWebShopQtyDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            SynWebShopQtyDataSourceHelper helper = new SynWebShopQtyDataSourceHelper(dbHelper);
            DataTable localPtypesDt = helper.DoQuery(this.queryParams);//本地商品仓存
            string eshopid = queryParams.GetValue<string>("eshopid");
            string status = queryParams.GetValue<string>("status");
            string category = queryParams.GetValue<string>("category");
            string barcode = queryParams.GetValue<string>("barcode");

            // A category of "0" means all categories and is sent as empty.
            category = category == "0" ? "" : category;

            DataTable webPtypesDt = GetWebPtypes(eshopid, status, category, barcode);//获取所有线上有仓库的商品库存

            // A null local table ends the query with no rows to show.
            if (webPtypesDt == null || localPtypesDt == null)
                return null;

            return ReturnDatasource(webPtypesDt, localPtypesDt, queryParams.GetValue<bool>("ckEqual", false));
        }

        private DataTable GetWebPtypes(string eshopid, string status, string category, string outerid)
        {
            DataTable webPtypesDt = new DataTable();
            // pages starts at 1 so the first page is always requested. If that page returns a
            // nonzero code, pages stays 1 and the result is an empty table. A later page that
            // fails is skipped.
            int pages = 1;
            int totalNum = 0;
            for (int i = 1; i <= pages; i++)
            {
                IHashObject result = Eshop.EshopPtypesGet(eshopid, status, "", category, outerid, 100, i);
                if (result.GetValue<int>("code", 0) != 0)
                {
                }
                else
                {
                    if (i == 1)
                    {
                        totalNum = result.GetValue<int>("total_results", 0);
                        // The page count rounds up: a total of 250 gives 250 / 100 = 2, plus 1 for
                        // the remainder of 50, so 3 pages.
                        pages = totalNum / 100 + (totalNum % 100 > 0 ? 1 : 0);
                    }
                    object[] ptyps = result.GetValue<object[]>("ptyps", new object[] { });
                    if (ptyps == null || ptyps.Length == 0) continue;
                    DataTable dt = CommonService.ObjectToDataTable(ptyps);
                    // The layout comes from the first page that has rows. Later rows are copied
                    // into it by position, so every page must produce the same columns in the same
                    // order.
                    if (webPtypesDt == null || webPtypesDt.Columns.Count == 0)
                        webPtypesDt = dt.Clone();
                    // One buffer is reused for every row, since Rows.Add copies the values into
                    // the new row.
                    object[] values = new object[webPtypesDt.Columns.Count];
                    for (int k = 0; k < dt.Rows.Count; k++)
                    {
                        dt.Rows[k].ItemArray.CopyTo(values, 0);
                        webPtypesDt.Rows.Add(values);
                    }
                }
            }
            return webPtypesDt;
        }

        /// <summary>
        /// 创建数据源
        /// </summary>
        /// <param name="webPtypesDt">线上商品数据</param>
        /// <param name="localPtypesDt">本地仓库商品数据</param>
        /// <returns>匹配成功商品</returns>
        protected DataTable ReturnDatasource(DataTable webPtypesDt, DataTable localPtypesDt, bool ckEqual)
        {
            webPtypesDt.Columns.Add("localqty", typeof(int));
            for (int i = 0; i < webPtypesDt.Rows.Count; i++)
            {
                // Each online row is matched on its skus_outerid against the local FullBarCode,
                // with quotes doubled for the Select expression.
                DataRow[] rows = localPtypesDt.Select("FullBarCode='" + webPtypesDt.Rows[i]["skus_outerid"].ToString().Replace("'", "''") + "'");
                // No local match sets the status to "异常无对应" with a quantity of 0. Exactly one
                // match whose status is not "异常商品条码重复" clears the status. Anything else is marked
                // "异常多对应" with 0.
                if (rows.Length == 0)
                {
                    webPtypesDt.Rows[i]["status"] = "异常无对应";
                    webPtypesDt.Rows[i]["localqty"] = 0;
                }
                else if (rows.Length == 1 && !rows[0]["status"].ToString().Equals("异常商品条码重复"))
                {
                    webPtypesDt.Rows[i]["status"] = "";
                    // A null local quantity counts as 0, and the value is floored, so 12.7 becomes
                    // 12.
                    double qty = Convert.ToDouble(rows[0]["localqty"] == DBNull.Value ? 0 : rows[0]["localqty"]);
                    webPtypesDt.Rows[i]["localqty"] = Math.Floor(qty);
                }
                else
                {
                    webPtypesDt.Rows[i]["status"] = "异常多对应";
                    webPtypesDt.Rows[i]["localqty"] = 0;
                }
                if (ckEqual)//屏蔽数量相等的商品
                    if (Convert.ToInt32(webPtypesDt.Rows[i]["skus_qty"]) == Convert.ToInt32(webPtypesDt.Rows[i]["localqty"]))
                    {
                        webPtypesDt.Rows.RemoveAt(i);
                        i -= 1;
                        continue;
                    }
            }
            return webPtypesDt;
        }




    }
    public class SynWebShopQtyDataSourceHelper
    {
        private DbHelper dbHelper;

        public SynWebShopQtyDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// 根据条件获取商品仓存
        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        public DataTable DoQuery(IHashObject queryParams)
        {
            string sqlNotInKTypeId = " ";
            // ktypeid is a comma-separated list, and each entry is matched as a prefix: "001,002"
            // keeps stock whose ktypeid starts with 001 or 002.
            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("ktypeid", "")))//begin... 需要查询的仓库  
            {
                sqlNotInKTypeId = " and exists (select 1 from fn_split('" + queryParams.GetValue<string>("ktypeid").Replace("'", "''") + "',',') t where xx.ktypeid like t.a+'%')";
            }
            // Local quantity sums on-hand stock, plus draft in-quantity minus draft out-quantity,
            // plus the listed order quantities. Only leaf products are counted, and pairs of
            // barcode and product that appear more than once in PtypeBar are excluded. Products
            // must also be in the user's range from FN_GetPowerRangePList. The status is '异常' when
            // a barcode appears more than once in PtypeBar. The format fills {0} with the user id,
            // {1} with the ptypeid, and {2} with the warehouse clause.
            string sql = string.Format(@"SELECT  p.TypeID, 
                                                pb.FullBarCode ,
                                                SUM(ISNULL(ISNULL(xx.qty, 0)
                                                           + ISNULL(xx.DraftQtyIn, 0)
                                                           - ISNULL(xx.DraftQtyOut, 0)
                                                           + ISNULL(xx.OrderQtybuy, 0)
                                                           + ISNULL(xx.OrderQtySendout, 0)
                                                           + ISNULL(xx.OrderQtyJoinout, 0)
                                                           + ISNULL(xx.OrderQtysale, 0)
                                                           + ISNULL(xx.OrderQtySendIN, 0)
                                                           + ISNULL(xx.OrderQtyJoinIN, 0), 0)) localqty, 
                                                CASE WHEN (SELECT COUNT(*)
                                                   FROM dbo.PtypeBar bp2
                                                   WHERE bp2.FullBarCode=pb.FullBarCode
                                                   GROUP BY bp2.FullBarCode)>1 
                                                       THEN '异常'
                                                       ELSE '' END [status]
                                          FROM dbo.GoodsVirtual xx 
                                          INNER JOIN PtypeBar pb ON xx.PtypeId = pb.PtypeId
                                                              AND xx.ColorId = pb.ColorID
                                                              AND xx.SizeID = pb.SizeID
                                          LEFT JOIN dbo.Ptype p ON pb.PtypeID=p.TypeID
                                          WHERE p.SonNum = 0 
                                                 AND NOT EXISTS (SELECT 1
                                                                       FROM (SELECT  A.FullBarCode,PtypeID
                                                                             FROM dbo.PtypeBar A
                                                                             GROUP BY  A.FullBarCode,A.PtypeID
                                                                             HAVING COUNT(1) > 1) A 
                                                                        WHERE A.PtypeID = pb.PtypeID
                                                                       AND A.FullBarCode = pb.FullBarCode)
                                                 AND EXISTS(SELECT typeid FROM dbo.FN_GetPowerRangePList('{0}','{1}') WHERE TypeID=p.typeid)
                                                 {2} " + sqlNotInKTypeId + @"
                                          GROUP BY p.TypeID,pb.FullBarCode "
                                , AppUtils.UserInfo.UserID,                      //UserId
                                 queryParams.GetValue<string>("ptypeid", "").Replace("'", "''"),    //ptypeid
                                 sqlNotInKTypeId);                              //sqlNotInKTypeId
            return dbHelper.ExecuteSQL(sql);
        }
    }


}
