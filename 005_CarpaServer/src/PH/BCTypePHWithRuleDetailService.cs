/*
 * Backs the distribution-plan page that assigns send quantities per product to stores. Initialize
 * fills Context either from the user's saved temporary plan (LoadTempBillData) or from page
 * parameters, expanding every product row against every store row through GetDataForGridB. The web
 * methods then add sales figures, save the plan into AutoPhTitleData and AutoPhGrdData keyed by
 * the current user id, reload it, check for it, or save it and run the CreateBillByAutoPhRules
 * procedure. SQL text is built by concatenation, with string values passed through SqlStr and
 * numbers through SqlNum.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Management;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Aspose.Excel;
using CarpaServer.vch;


namespace CarpaServer.PH
{
    public class BCTypePHWithRuleDetailService:PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "配货计划";
            // StartDate defaults to the month-end processing date and Enddate to the current date.
            Context["StartDate"] = AppUtils.CheckMonthProcDate(); // 月结日期
            Context["Enddate"] = AppUtils.GetCruDate();//截止日期
            Context["sendType"] = VchServiceUtils_Config.GetOperationInfos(8, AppUtils.UserInfo.BranchID);//获取批发作业类型
            // PageParams["useTempBill"] must hold a boolean; the same value picks the branch
            // below.
            Context["useTempBill"] = (bool)PageParams["useTempBill"];

            IHashObject formData = new HashObject();
            IList gridPData = new HashObjectList();
            IList gridBData = new HashObjectList();
            decimal proportionTotal = 0;

            Context["ConfigNum_Qty"] = AppUtils.ConfigNum.Pub_Qty;
            Context["ConfigNum_Price"] = AppUtils.ConfigNum.Pub_Price;
            // Quantity precision plus six, e.g. Pub_Qty 2 gives 8.
            Context["DecimalPrecision"] = AppUtils.ConfigNum.Pub_Qty + 6; //数量价格精度 西湾数量6

            if ((bool)PageParams["useTempBill"])
            {
                IHashObject hash = new HashObject();
                hash = LoadTempBillData().Clone();
                formData = (IHashObject)hash["formData"];
                gridPData = (IList)hash["gridPData"];
                gridBData = (IList)hash["gridBData"];
                // Converted because LoadTempBillData stores the saved total as an int.
                proportionTotal = Convert.ToDecimal(hash["proportionTotal"]);
            }
            else
            {
                formData = (HashObject)PageParams["formData"];
                gridPData = (IList)PageParams["gridPData"];
                IList gridBData_Old = new HashObjectList();
                gridBData_Old = (IList)PageParams["gridBData"];
                // The total is summed over the original store rows, not the expanded ones, so each
                // store counts once: stores at 40 and 60 give 100 whatever the number of products.
                gridBData = GetDataForGridB(gridPData, gridBData_Old);
                foreach (IHashObject item in gridBData_Old)
                {
                    proportionTotal += Convert.ToDecimal(item["proportion"]);
                }
            }

            Context["formData"] = formData;
            Context["gridPData"] = gridPData;
            Context["gridBDataFull"] = gridBData;
            Context["proportionTotal"] = proportionTotal;
        }

        // 转义SQL字符串中的单引号
        private static string SqlStr(string value)
        {
            // Doubles single quotes so a value stays inside its quoted SQL literal, e.g. O'Neil
            // becomes O''Neil.
            return value.Replace("'", "''");
        }

        // 将数值转换为SQL数值文本
        private static string SqlNum(object value)
        {
            // Invariant culture keeps '.' as the decimal separator, e.g. 12.5 stays "12.5" under
            // any server locale; a non-numeric value makes Convert.ToDecimal throw.
            return Convert.ToDecimal(value).ToString(CultureInfo.InvariantCulture);
        }

        // 在页面加载时，通过首次传入的gridPData以及gridBData生成完整的gridBData数据
        public IList GetDataForGridB(IList gridPData, IList gridBData)
        {
            // Builds the cross product of product rows and store rows, ordered by product: 3
            // products and 4 stores give 12 rows, each with its own database round trip.
            IList list = new HashObjectList();
            IHashObject data = new HashObject();
            string sql = string.Empty;
            DataRow dr;

            foreach (IHashObject item in gridPData)
            {
                foreach (IHashObject def in gridBData)
                {
                    using (DbHelper db = AppUtils.CreateDbHelper())
                    {
                        // One row with three columns: stock of the product in the store's
                        // warehouse for the matching size and colour, with ids zero-padded to five
                        // digits (SizeId 7 compares as "00007"); the price under the store's price
                        // type id, else 0; and the value under its discount type id, else 100.
                        sql = "SELECT ISNULL((SELECT gsd.qty AS value FROM dbo.GoodsStocks gs INNER JOIN dbo.Goodsstockdetail gsd ON gs.OrderId = gsd.OrderId WHERE PtypeId = '" + SqlStr(item["ptypeid"].ToString()) + "' AND KtypeId = '" + SqlStr(def["ktypeid"].ToString()) + "' AND RIGHT('00000'+CAST(gsd.SizeId AS VARCHAR(5)),5) = '" + SqlStr(item["pstypeid"].ToString()) + "' AND RIGHT('00000'+CAST(gsd.ColorId AS VARCHAR(5)),5) = '" + SqlStr(item["pctypeid"].ToString()) + "'),0) AS qty,ISNULL((SELECT Price AS value FROM dbo.PtypePrice WHERE Ptypeid = '" + SqlStr(item["ptypeid"].ToString()) + "' AND PriceTypeid = '" + SqlStr(def["price"].ToString()) + "'),0) AS price,ISNULL((SELECT Price AS value FROM dbo.PtypePrice WHERE Ptypeid = '" + SqlStr(item["ptypeid"].ToString()) + "' AND PriceTypeid = '" + SqlStr(def["discount"].ToString()) + "'),100) AS discount";
                        dr = db.ExecuteFirstRowSQL(sql);

                        // Starting from a clone keeps the store's own fields such as bctypeid,
                        // ktypeid and proportion; the product fields are overwritten, and price
                        // and discount, which held type ids on input, now hold looked-up values.
                        data = def.Clone();
                        data["ptypeid"] = item["ptypeid"].ToString();
                        data["pfullname"] = item["pfullname"].ToString();
                        data["pctypeid"] = item["pctypeid"].ToString();
                        data["pcfullname"] = item["pcfullname"].ToString();
                        data["pstypeid"] = item["pstypeid"].ToString();
                        data["psfullname"] = item["psfullname"].ToString();
                        data["stockqty"] =  dr["qty"];
                        data["price"] = dr["price"];
                        data["discount"] = dr["discount"];
                        // New rows start with nothing to send.
                        data["sendqty"] = 0;
                        list.Add(data);
                    }
                }
            }

            return list;
        }

        // 获取每个配货门店货号的 汇总销售数量 和 日均销售数量
        [WebMethod]
        public IList GetDataForGridBWihtSaleQTY(IList gridBData, IHashObject formData, int dayNum)
        {
            IList list = new HashObjectList();
            IHashObject data = new HashObject();
            DataRow dr;
            string sql = string.Empty;

            foreach (IHashObject item in gridBData)
            {
                using (DbHelper helper = AppUtils.CreateDbHelper())
                {
                    // Sums the negated detail quantities for the row's store, product, size and
                    // colour within the form's date range and the listed voucher types, so
                    // negative detail quantities come out as a positive total; no match yields 0.
                    sql = "SELECT ISNULL(SUM(-c.qty),0) AS saleQty FROM DlyDataDetail c INNER JOIN DlyData b ON c.DlyOrder = b.DlyOrder " +
                                 "WHERE b.BranchId = '" + SqlStr(item["bctypeid"].ToString()) + "' " +
                                 "AND b.PtypeId = '" + SqlStr(item["ptypeid"].ToString()) + "' " +
                                 "AND b.Date>='" + SqlStr(formData["startdate"].ToString()) + "' AND b.Date <='" + SqlStr(formData["enddate"].ToString()) + "' " +
                                 "AND b.Vchtype IN (11,45,24,222,224,12,100) " + //下单　批发 委托代销 销售＋收回 已代销 门店批发出库 微商城销售出库 
                                 "AND RIGHT('00000'+CAST(c.SizeID AS VARCHAR(5)),5)='" + SqlStr(item["pstypeid"].ToString()) + "' " +
                                 "AND RIGHT('00000'+CAST(c.ColorID AS VARCHAR(5)),5)='" + SqlStr(item["pctypeid"].ToString()) + "'";

                    dr = helper.ExecuteFirstRowSQL(sql);
                    data = item.Clone();
                    data["saleqty"] = dr["saleqty"];
                    // Daily average rounded to the quantity precision, e.g. 45 over 30 days with
                    // Pub_Qty 2 gives 1.5; dayNum must be non-zero, as decimal division by zero
                    // throws.
                    data["averagesalekqty"] = AppUtils.Round(Convert.ToDecimal(dr["saleqty"]) / dayNum, AppUtils.ConfigNum.Pub_Qty);
                    list.Add(data);
                }
            }

            return list;
        }

        [WebMethod]
        public int SaveTempBill(IList gridPData, IList gridBData, IHashObject formData)
        {
            // optUser is written into every row as Etypeid, which ties the saved plan to the
            // current user.
            int count = 0;
            string optUser = AppUtils.UserInfo.UserID;

            // The delete and header insert share this connection; each detail row below opens its
            // own.
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                string sql = string.Empty;
                try
                {
                    #region 清除上次保存的临时数据
                    // Clearing both tables for this user first means the rows written below
                    // replace any earlier plan, so loading and checking can filter on Etypeid
                    // alone.
                    sql = "DELETE FROM AutoPhGrdData WHERE Etypeid = '" + SqlStr(AppUtils.UserInfo.UserID) + "' " +
                             " DELETE FROM AutoPhTitleData WHERE Etypeid = '" + SqlStr(AppUtils.UserInfo.UserID) + "'";
                    helper.ExecuteNonQuerySQL(sql);
                    #endregion

                    // The header's Opid column receives the send type, which LoadTempBillData
                    // reads back as sendtype.
                    sql = "INSERT INTO dbo.AutoPhTitleData( MainBranchId , MainStockId" +
                                                          ",DefaultStockQty , DefaultBili" +
                                                          ",DateBegin , DateEnd" +
                                                          ",Etypeid , Opid) VALUES  ('" +
                                                          SqlStr(formData["bctypeid"].ToString()) + "','" +
                                                          SqlStr(formData["ktypeid"].ToString()) + "'," +
                                                          SqlNum(formData["depandktype"]) + "," + SqlNum(formData["depandbili"]) + ",'" +
                                                          SqlStr(formData["startdate"].ToString()) + "','" +
                                                          SqlStr(formData["enddate"].ToString()) + "','" +
                                                          SqlStr(optUser) + "'," +
                                                          SqlNum(formData["sendtype"]) + ")";
                    count = helper.ExecuteNonQuerySQL(sql);
                    // count is 1 after a successful header insert; 0 here, or any exception, ends
                    // the save with 0.
                    if (count == 0)
                        return count;
                }
                catch (Exception)
                {
                    return 0;
                }
            }

            foreach (IHashObject item in gridBData)
            {
                string ptypeid = item["ptypeid"].ToString();
                string pstypeid = item["pstypeid"].ToString();
                string pctypeid = item["pctypeid"].ToString();

                using (DbHelper helper = AppUtils.CreateDbHelper())
                {
                    // The text "True" or "False" becomes 1 or 0 so SqlNum can parse it; any other
                    // text is passed on unchanged.
                    string istjph = item["istjph"].ToString();
                    if (istjph.ToLower() == "true")
                        istjph = "1";
                    if (istjph.ToLower() == "false")
                        istjph = "0";

                    string sql = "INSERT INTO AutoPhGrdData( PtypeId" +
                                                          " ,PSTypeId" +
                                                          " ,PCTypeId" +
                                                          " ,BCtypeId" +
                                                          " ,KtypeId" +
                                                          " ,PHPrice" +
                                                          " ,PhDisCount" +
                                                          " ,proportion" +
                                                          " ,IsTJ" +
                                                          " ,PHQty" +
                                                          " ,Etypeid)" +
                                                    "VALUES(" +
                                                          " '" + SqlStr(ptypeid) + "'," +
                                                          " '" + SqlStr(pstypeid) + "'," +
                                                          " '" + SqlStr(pctypeid) + "'," +
                                                          " '" + SqlStr(item["bctypeid"].ToString()) + "'," +
                                                          " '" + SqlStr(item["ktypeid"].ToString()) + "'," +
                                                          " " + SqlNum(item["price"]) + "," +
                                                          " " + SqlNum(item["discount"]) + "," +
                                                          " " + SqlNum(item["proportion"]) + "," +
                                                          " " + SqlNum(istjph) + "," +
                                                          " " + SqlNum(item["sendqty"]) + "," +
                                                          " '" + SqlStr(optUser) + "')";

                    count += helper.ExecuteNonQuerySQL(sql);
                    // count is 1 plus the detail rows written so far, so this fires only when the
                    // first detail insert writes nothing: then both tables are cleared and 0 is
                    // returned. After one detail succeeds, count stays at 2 or more.
                    if(count < 2)//明细未能写入则不能生成配货单，清除临时数据
                    {
                        sql = "DELETE FROM AutoPhGrdData WHERE Etypeid = '" + SqlStr(AppUtils.UserInfo.UserID) + "' " +
                                         " DELETE FROM AutoPhTitleData WHERE Etypeid = '" + SqlStr(AppUtils.UserInfo.UserID) + "'";
                        helper.ExecuteNonQuerySQL(sql);
                        return 0;
                    }
                }
            }


            // Header plus detail rows, e.g. 1 + 12 = 13; an empty gridBData returns 1, which
            // CreatBill still treats as success.
            return count;
        }

        // 加载临时配货数据
        public IHashObject LoadTempBillData()
        {
            IHashObject data = new HashObject();
            string etypeID = AppUtils.UserInfo.UserID;
            string sql = string.Empty;
            IHashObject formData = new HashObject();
            IList ptypeData = new HashObjectList();
            IList bctypeData = new HashObjectList();
           
            // 处理表头数据
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // Aliases match the formData keys SaveTempBill reads, so the reloaded form has the
                // same shape as a posted one.
                sql = "SELECT MainBranchId AS bctypeid,b.FullName AS bcfullname,MainStockId AS ktypeid,s.FullName AS kfullname,DefaultStockQty AS depandktype,DefaultBili AS depandbili,DateBegin AS startdate,DateEnd AS enddate,Etypeid,opid as sendtype FROM AutoPhTitleData a LEFT JOIN Branch b ON a.MainBranchId = b.BranchID LEFT JOIN Stock s ON a.MainStockId = s.TypeID WHERE Etypeid = '" + SqlStr(etypeID) + "'";
                formData = AppUtils.ConvertDataRowToHashObject(helper.ExecuteSingleRowSQL(sql));
                
                // 处理商品表数据
                sql = "SELECT a.PtypeId,p.UserCode AS pusercode,p.FullName AS pfullname,a.PSTypeId,ps.Name AS psfullname,a.PCTypeId,pc.Name AS pcfullname" +
                         ",ISNULL(rs.Qty,0) AS realStock" +
                         ",ISNULL(ISNULL(gv.qty, 0)+ ISNULL(gv.DraftQtyIn, 0)- ISNULL(gv.DraftQtyOut, 0)+ ISNULL(gv.OrderQtybuy, 0)+ ISNULL(gv.OrderQtySendout, 0)+ ISNULL(gv.OrderQtyJoinout, 0)+ ISNULL(gv.OrderQtysale, 0)+ ISNULL(gv.OrderQtySendIN, 0)+ ISNULL(gv.OrderQtyJoinIN, 0), 0) AS VirtualStock" +
                         ",SUM(a.PHQty) AS sendQTY ";
                sql = sql + "FROM AutoPhGrdData a ";
                sql = sql + "LEFT JOIN Ptype p ON a.PtypeId=p.TypeID ";
                sql = sql + "LEFT JOIN size ps ON a.PSTypeId=ps.SizeId ";
                sql = sql + "LEFT JOIN Color pc ON a.PCTypeId = pc.ColorID ";
                // Real stock is taken from the header's warehouse for each product, size and
                // colour.
                sql = sql + "LEFT JOIN (SELECT gs.PtypeId,gs.KtypeId,gsd.ColorId,gsd.SizeId,gsd.Qty FROM GoodsStocks gs INNER JOIN Goodsstockdetail gsd ON gs.OrderId=gsd.OrderId) rs " +
                                  "ON rs.KtypeId = '" + SqlStr(formData["ktypeid"].ToString()) + "' AND rs.PtypeId=a.PtypeId AND rs.ColorId =a.PCTypeId AND rs.SizeId=a.PSTypeId ";
                // Virtual stock adds the stock, draft-in and order quantities and subtracts
                // draft-out.
                sql = sql + "LEFT JOIN GoodsVirtual gv " +
                                  "ON gv.KtypeId = '" + SqlStr(formData["ktypeid"].ToString()) + "' AND gv.PtypeId=a.PtypeId AND gv.ColorId =a.PCTypeId AND gv.SizeId=a.PSTypeId ";
                sql = sql + "WHERE a.Etypeid = '" + SqlStr(etypeID) + "' ";
                // Grouping collapses the per-store rows into one row per product, size and colour,
                // summing PHQty: two stores planned at 5 and 3 give sendQTY 8.
                sql = sql + "GROUP BY a.PtypeId,a.PSTypeId,a.PCTypeId,p.UserCode,p.FullName,ps.Name,pc.Name,rs.Qty,gv.Qty,gv.DraftQtyIn,gv.DraftQtyOut,gv.OrderQtybuy,gv.OrderQtySendout,gv.OrderQtyJoinout,gv.OrderQtysale,gv.OrderQtySendIN,gv.OrderQtyJoinIN ";
                ptypeData = AppUtils.ConvertDataTableToList(helper.ExecuteSQL(sql));

                data.Add("formData", formData);
                data.Add("gridPData", ptypeData);
            }

            // 处理详细表数据
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // Detail aliases match the keys GetDataForGridB produces, and stock here comes
                // from each row's own warehouse rather than the header's.
                sql = "SELECT a.BCtypeId AS bctypeid,b.UserCode AS bcusercode,b.FullName AS bcfullname,a.ktypeid,s.FullName AS kfullname" +
                         ",a.PtypeId,p.UserCode AS pusercode,p.FullName AS pfullname,a.PSTypeId,ps.Name AS psfullname,a.PCTypeId,pc.Name AS pcfullname" +
                         ",ISNULL(rs.Qty,0) AS stockqty,a.PHQty AS sendqty,a.PHPrice AS price,a.PhDisCount AS discount,a.proportion AS proportion,a.IsTJ AS istjph ";
                sql = sql + "FROM AutoPhGrdData a ";
                sql = sql + "LEFT JOIN Ptype p ON a.PtypeId = p.TypeID ";
                sql = sql + "LEFT JOIN Color pc ON a.PCTypeId = pc.ColorID ";
                sql = sql + "LEFT JOIN size ps ON a.PSTypeId = ps.SizeId ";
                sql = sql + "LEFT JOIN Branch b ON a.BCtypeId = b.BranchID ";
                sql = sql + "LEFT JOIN Stock s ON a.KtypeId = s.TypeID ";
                sql = sql + "LEFT JOIN (SELECT gs.PtypeId,gs.KtypeId,gsd.ColorId,gsd.SizeId,gsd.Qty FROM GoodsStocks gs INNER JOIN Goodsstockdetail gsd ON gs.OrderId=gsd.OrderId) rs ON rs.KtypeId = a.KtypeId AND rs.PtypeId = a.PtypeId AND rs.ColorId = a.PCTypeId AND rs.SizeId = a.PSTypeId ";
                sql = sql + "WHERE a.Etypeid = '" + SqlStr(etypeID) + "' ";

                bctypeData = AppUtils.ConvertDataTableToList(helper.ExecuteSQL(sql));
                data.Add("gridBData", bctypeData);
            }

            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // DISTINCT removes the proportion repeated for every product of a store, so stores
                // at 40 and 60 across 3 products sum to 100, not 300.
                sql = "SELECT SUM(proportion) AS proportionTotal FROM (SELECT DISTINCT BCtypeId,proportion FROM AutoPhGrdData WHERE Etypeid = '" + SqlStr(etypeID) + "') A ";
                int proportionTotal = helper.ExecuteIntSQL(sql);
                data.Add("proportionTotal", proportionTotal);
            }

            return data;
        }

        // 根据保存的临时数据来刷新Grid
        [WebMethod]
        public IHashObject GetTempDataForRefreshGrid()
        {
            // Returns the same hash Initialize uses for a saved plan, with keys formData,
            // gridPData, gridBData and proportionTotal.
            IHashObject tempdata = LoadTempBillData();
            return tempdata;
        }

        [WebMethod]
        public int CreatBill(IList gridPData, IList gridBData, IHashObject formData)
        {
            // Saving first rewrites the user's temporary rows; the procedure runs only when the
            // save returns a positive count, and it receives the same user id the rows were saved
            // under.
            if (SaveTempBill(gridPData, gridBData, formData) > 0)
            {
                using (DbHelper helper = AppUtils.CreateDbHelper())
                {
                    helper.AddParameter("Etypeid", AppUtils.UserInfo.UserID);
                    // The procedure's return value goes back to the caller; a failed save gives 0
                    // instead.
                    return helper.ExecuteReturnValueProcedure("CreateBillByAutoPhRules");
                }
            }
            else
            {
                return 0;
            }
        }

        // 判断是否存在临时的保存数据
        [WebMethod]
        public bool IsHaveTempPHBill()
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // True when the query finds a header row for the current user.
                return helper.ExecuteIntSQL("SELECT 1 FROM AutoPhTitleData WHERE Etypeid = '" + SqlStr(AppUtils.UserInfo.UserID) + "'") > 0;
            }
        }
    }
}
