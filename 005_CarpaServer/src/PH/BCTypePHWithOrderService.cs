/*
 * Drives a page that builds an allocation list from orders and turns it into bills through two
 * per-operator staging tables: one header row in AutoPhOrderTitleData and grid rows in
 * AutoPhOrderGrdData, both keyed by Etypeid set to the current user ID. Initialize either reloads
 * that staged data or clears it and fills in default date ranges. GetGridData runs the detail
 * procedure and adds computed columns. SaveTempBill replaces the user's staged rows with the
 * current form and grid. CreatBill saves first and then calls the procedure that builds bills from
 * the staging tables, and IsHaveTempPHBill reports whether a staged header exists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.PH
{

    public class BCTypePHWithOrderService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["title"] = "按订单配货";
            Context["Date"] = AppUtils.GetCruDate();
            Context["StartDate"] = AppUtils.CheckMonthProcDate();
            Context["Enddate"] = AppUtils.GetCruDate();

            // The send-type choices for the user's branch are placed in the context for the page
            // to show.
            Context["sendType"] = CarpaServer.vch.VchServiceUtils_Config.GetOperationInfos(8, AppUtils.UserInfo.BranchID);
            
            IHashObject formData = new HashObject();
            IList gridData = new HashObjectList();
            // The page parameters must carry a boolean "useTempBill"; if it is missing, the
            // unboxing cast throws.
            if ((bool)PageParams["useTempBill"])
            {
                //加载临时单据数据
                IHashObject hashObj = new HashObject();
                // LoadTempBillData returns the header under "formData" and the grid rows under
                // "gridData", which are unpacked below.
                hashObj = LoadTempBillData();
                formData = (IHashObject)hashObj["formData"];
                gridData = (IList)hashObj["gridData"];
            }
            else
            {
                //清空临时表数据
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    // Both DELETE statements run as one batch, so the user's staged grid rows and
                    // header are removed together and a fresh page does not pick up an earlier
                    // draft.
                    string SQL = "DELETE FROM AutoPhOrderGrdData WHERE Etypeid = '" + AppUtils.UserInfo.UserID + "' " +
                                 "DELETE FROM AutoPhOrderTitleData WHERE Etypeid = '" + AppUtils.UserInfo.UserID + "'";
                    dbHelper.BeginTransaction();
                    dbHelper.ExecuteNonQuerySQL(SQL);
                    dbHelper.CommitTransaction();
                }
                // All three date ranges default to the CheckMonthProcDate value through the
                // current date. GetGridData and SaveTempBill read these keys, with suffixes 2 and
                // 3 for the second and third range.
                formData["startdate"] = AppUtils.CheckMonthProcDate();
                formData["enddate"] = AppUtils.GetCruDate();
                formData["startdate2"] = AppUtils.CheckMonthProcDate();
                formData["enddate2"] = AppUtils.GetCruDate();
                formData["startdate3"] = AppUtils.CheckMonthProcDate();
                formData["enddate3"] = AppUtils.GetCruDate();

            }
            Context["formData"] = formData;
            Context["gridData"] = gridData;

            Context["ConfigNum_Qty"] = AppUtils.ConfigNum.Pub_Qty;
            Context["ConfigNum_Price"] = AppUtils.ConfigNum.Pub_Price;
        }

        [WebMethod]
        public IList GetGridData(IHashObject formData)
        {
            // formData must supply every key read below with a non-null value, because ToString is
            // called on each one.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("EtypeId", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("BranchId", formData["bctypeid"].ToString());
                dbHelper.AddParameter("KtypeId", formData["ktypeid"].ToString());
                dbHelper.AddParameter("PtypeId", formData["ptypeid"].ToString());
                dbHelper.AddParameter("BeginDateA", formData["startdate"].ToString());
                dbHelper.AddParameter("EndDateA", formData["enddate"].ToString());
                dbHelper.AddParameter("BeginDateB", formData["startdate2"].ToString());
                dbHelper.AddParameter("EndDateB", formData["enddate2"].ToString());
                dbHelper.AddParameter("BeginDateC", formData["startdate3"].ToString());
                dbHelper.AddParameter("EndDateC", formData["enddate3"].ToString());
                dbHelper.AddParameter("BranchId2", formData["bctypeid2"].ToString());
                System.Data.DataTable dt = dbHelper.ExecuteProcedure("GetAutoPhByBillDetailList");
                // Expression columns are added to the procedure's result. saleqty copies dvqty,
                // sendqty and total start at 0, and iscomplete is 1 only when unsendqty is 0. For
                // example, unsendqty 0 gives 1 and unsendqty 5 gives 0.
                System.Data.DataColumn saleqty = dt.Columns.Add("saleqty", typeof(decimal));
                System.Data.DataColumn sendqty = dt.Columns.Add("sendqty", typeof(decimal));
                System.Data.DataColumn total = dt.Columns.Add("total", typeof(decimal));
                System.Data.DataColumn iscomplete = dt.Columns.Add("iscomplete", typeof(int));
                saleqty.Expression = "dvqty";
                sendqty.Expression = "0";
                total.Expression = "0";
                iscomplete.Expression = "IIF(unsendqty=0,1,0)";
                return AppUtils.ConvertDataTableToList(dt);
            }
        }

        [WebMethod]
        public int SaveTempBill(IList gridData, IHashObject formData)
        {
            // ret counts affected rows: 1 for the header insert plus one for each grid row
            // inserted.
            int ret = 0;
            string sql;
            string operatorid = AppUtils.UserInfo.UserID;
            int excutecount = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    // The user's earlier staged rows are deleted first, so a save replaces the
                    // draft instead of adding to it; the count from this delete is not added to
                    // ret.
                    sql = "DELETE FROM AutoPhOrderGrdData WHERE Etypeid = '"+ operatorid + "'  "+
                          "DELETE FROM AutoPhOrderTitleData  WHERE Etypeid = '" + operatorid + "'";
                    dbHelper.ExecuteNonQuerySQL(sql);

                    sql = "INSERT INTO AutoPhOrderTitleData(MainBranchId ,MainStockId ,DBranchId ,DateBeginA ,DateEndA ,DateBeginB ,DateEndB ,DateBeginC ,DateEndC ,Etypeid ,Opid) " +
                                     "VALUES(@MainBranchId ,@MainStockId ,@DBranchId ,@DateBeginA ,@DateEndA ,@DateBeginB ,@DateEndB ,@DateBeginC ,@DateEndC ,@Etypeid ,@Opid)";
                    dbHelper.AddParameter("@MainBranchId", formData["bctypeid"].ToString());
                    dbHelper.AddParameter("@MainStockId", formData["ktypeid"].ToString());
                    dbHelper.AddParameter("@DBranchId", formData["bctypeid2"].ToString());
                    dbHelper.AddParameter("@DateBeginA", formData["startdate"].ToString());
                    dbHelper.AddParameter("@DateEndA", formData["enddate"].ToString());
                    dbHelper.AddParameter("@DateBeginB", formData["startdate2"].ToString());
                    dbHelper.AddParameter("@DateEndB", formData["enddate2"].ToString());
                    dbHelper.AddParameter("@DateBeginC", formData["startdate3"].ToString());
                    dbHelper.AddParameter("@DateEndC", formData["enddate3"].ToString());
                    dbHelper.AddParameter("@Etypeid", operatorid);
                    dbHelper.AddParameter("@Opid", formData["sendtype"]);
                    // If the header insert affects no rows, the method stops and returns 0 before
                    // any grid row is written.
                    ret = dbHelper.ExecuteNonQuerySQL(sql);
                    if (ret == 0)
                    {
                        return ret;
                    }
                }
                catch (System.Exception)
                {
                    // Any exception during the delete or the header insert makes the method return
                    // 0.
                    return 0;
                }
            }
            // Each grid row is inserted as its own statement on its own helper, with no
            // surrounding transaction.
            foreach (IHashObject gridItemData in gridData)
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    sql = "INSERT INTO AutoPhOrderGrdData(PtypeId ,PSTypeId ,PCTypeId ,BranchId ,KtypeId ,DQty ,IsSendQty ,UnSendQty ,Price ,Discount ,SQty ,VQty ,DVQty ,DSQty ,VchCodeList ,Qty ,Etypeid) " +
                    "VALUES(@PtypeId ,@PSTypeId ,@PCTypeId ,@BranchId ,@KtypeId ,@DQty ,@IsSendQty ,@UnSendQty ,@Price ,@Discount ,@SQty ,@VQty ,@DVQty ,@DSQty ,@VchCodeList ,@Qty ,@Etypeid)";
                    dbHelper.AddParameter("@PtypeId", gridItemData["ptypeid"].ToString());
                    dbHelper.AddParameter("@PSTypeId", gridItemData["pstypeid"].ToString());
                    dbHelper.AddParameter("@PCTypeId", gridItemData["pctypeid"].ToString());
                    dbHelper.AddParameter("@BranchId", gridItemData["branchid"].ToString());
                    dbHelper.AddParameter("@KtypeId", gridItemData["ktypeid"].ToString());
                    dbHelper.AddParameter("@DQty", gridItemData["dqty"]);
                    dbHelper.AddParameter("@IsSendQty", gridItemData["issendqty"]);
                    dbHelper.AddParameter("@UnSendQty", gridItemData["unsendqty"]);
                    dbHelper.AddParameter("@Price", gridItemData["price"]);
                    dbHelper.AddParameter("@Discount", gridItemData["discount"]);
                    dbHelper.AddParameter("@SQty", gridItemData["sqty"]);
                    // A null vqty is stored as "0"; the keys wrapped in ToString must be non-null.
                    dbHelper.AddParameter("@VQty", gridItemData["vqty"] ?? "0");
                    dbHelper.AddParameter("@DVQty", gridItemData["dvqty"]);
                    dbHelper.AddParameter("@DSQty", gridItemData["dsqty"]);
                    dbHelper.AddParameter("@VchCodeList", gridItemData["vchcodelist"].ToString());
                    // The grid's sendqty value is stored in the Qty column, which LoadTempBillData
                    // reads back as sendqty.
                    dbHelper.AddParameter("@Qty", gridItemData["sendqty"]);
                    dbHelper.AddParameter("@Etypeid", operatorid);
                    ret = ret + dbHelper.ExecuteNonQuerySQL(sql);
                    // After each insert ret must be at least excutecount + 2 (header plus rows so
                    // far). For example, after the header ret is 1, and the first row must raise
                    // it to 2. If a row inserts nothing, ret stays at 1, which is below 2, so both
                    // staging tables are cleared for the user and 0 is returned.
                    if (ret < excutecount + 2)
                    {
                        sql = "DELETE FROM AutoPhOrderGrdData WHERE Etypeid = '" + operatorid + "'  " +
                              "DELETE FROM AutoPhOrderTitleData  WHERE Etypeid = '" + operatorid + "'";
                        dbHelper.ExecuteNonQuerySQL(sql);
                        return 0;
                    }
                }
                ++excutecount;
            }
            // On success the result is 1 plus the number of grid rows: three rows give 4, and an
            // empty grid gives 1.
            return ret;
        }

        /// <summary>
        /// Reads the user's staged header and grid rows back into the same keys that GetGridData
        /// and SaveTempBill use, and adds display names from joined lookup tables.
        /// </summary>
        public IHashObject LoadTempBillData()
        {
            IHashObject pageParams = new HashObject();
            string sql;
            string operatorid = AppUtils.UserInfo.UserID;

            IHashObject formData = new HashObject();
            IList gridData = new HashObjectList();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                sql = "SELECT MainBranchId AS bctypeid,b.FullName AS bcfullname,MainStockId AS ktypeid,s.FullName AS kfullname,DBranchId AS bctypeid2,(SELECT FullName FROM Branch WHERE BranchID = DBranchId) AS bcfullname2,DateBeginA AS startdate,DateEndA AS enddate,DateBeginB AS startdate2,DateEndB AS enddate2,DateBeginC AS startdate3,DateEndC AS enddate3,Etypeid,opid as sendtype "+
                      "FROM AutoPhOrderTitleData a LEFT JOIN Branch b ON a.MainBranchId = b.BranchID LEFT JOIN Stock s ON a.MainStockId = s.TypeID WHERE Etypeid = '" + operatorid +"'";
                // The header columns are aliased to the form keys, such as MainBranchId to
                // bctypeid, DateBeginB to startdate2 and opid to sendtype.
                formData = AppUtils.ConvertDataRowToHashObject(dbHelper.ExecuteSingleRowSQL(sql));                

                // Here iscomplete is 1 when qty >= unsendqty. total is price × discount / 100 ×
                // qty, rounded to Pub_Total decimals. For example, price 50, discount 80 and qty 3
                // give 4000 / 100 = 40, then 40 × 3 = 120.
                sql = "SELECT a.PtypeId,p.UserCode AS pusercode,p.FullName AS pfullname,a.PSTypeId,ps.Name AS psfullname,a.PCTypeId,pc.Name AS pcfullname,a.branchid,b.FullName AS bcfullname,a.ktypeid,s.FullName AS kfullname,a.dqty,a.issendqty,a.unsendqty,a.price,a.discount,a.sqty,a.vqty,a.dvqty AS saleqty,a.dvqty,a.dsqty,vchcodelist,a.etypeid,a.qty AS sendqty,a.qty,a.etypeid,CASE WHEN a.qty>=a.unsendqty THEN 1 ELSE 0 END AS iscomplete,ROUND(CAST(CAST(ISNULL(a.Price,0)*ISNULL(a.Discount,0) AS NUMERIC(24,10))/100*ISNULL(a.qty,0) AS NUMERIC(24,10)) ," + AppUtils.ConfigNum.Pub_Total.ToString() + ") AS total ";
                sql += "FROM AutoPhOrderGrdData a ";
                sql += "LEFT JOIN Ptype p ON a.PtypeId=p.TypeID ";
                sql += "LEFT JOIN size ps ON a.PSTypeId=ps.SizeId ";
                sql += "LEFT JOIN Color pc ON a.PCTypeId = pc.ColorID ";
                sql += "LEFT JOIN Branch b ON a.BranchId = b.BranchID ";
                sql += "LEFT JOIN Stock s ON a.KtypeId = s.TypeID ";
                sql += "WHERE a.Etypeid = '" + operatorid +
                     "' ORDER BY a.PtypeId,a.PCTypeId,a.PSTypeId ";
                gridData = AppUtils.ConvertDataTableToList(dbHelper.ExecuteSQL(sql));

                pageParams.Add("formData", formData);
                pageParams.Add("gridData", gridData);
            }
            return pageParams;
        }

        [WebMethod]
        public int CreatBill(IList gridData, IHashObject formData)
        {
            // Bills are created only when the save returns a positive count; the procedure's
            // return value is passed back, and a failed save returns 0.
            if (SaveTempBill(gridData, formData) > 0)
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("Etypeid", AppUtils.UserInfo.UserID);
                    return dbHelper.ExecuteReturnValueProcedure("CreateBillByAutoPhOrders");
                }
            }
            else
            {
                return 0;
            }
        }
        [WebMethod]
        public bool IsHaveTempPHBill()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Returns true when a staged header row exists for the current user.
                return dbHelper.ExecuteIntSQL("SELECT 1 FROM AutoPhOrderTitleData WHERE Etypeid = '" + AppUtils.UserInfo.UserID + "'") > 0;
            }
        }
    }
}
