/*
 * Builds a running-balance stock detail for goods. It calls FZMXZBGetAllList with filters from the
 * query parameters and can drop rows whose redold is T. It then walks the rows, adding inflows to
 * and subtracting outflows from a starting quantity and total. When a groupid is given, the
 * warehouse filter becomes a comma-joined list of the group's warehouses, read by a separate
 * query. DoQuery stores the starting values in fields that GetResultDataTable reads, so
 * GetResultDataTable depends on DoQuery having run first.
 */
using System;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Stock
{
    public class GoodsStockDstForBillDetailDataSourceHelper
   {
       private DbHelper dbHelper;
        string szbranchid = "";
        string szktypeid = "";
        string szptypeid = "";
        string begdate = "";
        string enddate = "";
        string opeartorid = "";
        /// <summary>
        /// qtystr and totalstr carry the opening quantity and amount from DoQuery into
        /// GetResultDataTable.
        /// </summary>
        string qtystr = "";
        string totalstr = "";
        public GoodsStockDstForBillDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            // CurrQty and CurrTotal must be present; they seed the running balances.
            qtystr = queryParams["CurrQty"].ToString();
            totalstr = queryParams["CurrTotal"].ToString();
            // ifshowred is cast directly, so it must hold a bool and not a string.
            bool ifshowred = (bool)queryParams["ifshowred"];
            dbHelper.AddParameter("cMode", queryParams["cMode"]);
            dbHelper.AddParameter("szAtypeId", "0000100001");
            dbHelper.AddParameter("szPtypeId", queryParams["ptypeid"]);
            szptypeid = queryParams["ptypeid"].ToString();
            if (queryParams["cMode"].ToString() == "P")
            {
                dbHelper.AddParameter("szBtypeId", queryParams["ctypeid"].ToString());
                szbranchid = queryParams["ctypeid"].ToString().ToString();
            }
            else
            {
                dbHelper.AddParameter("szBtypeId", queryParams["ctypeid"].ToString());
                szbranchid = queryParams["ctypeid"].ToString().ToString();
            }
            dbHelper.AddParameter("szEtypeId", queryParams["etypeid"]);
           string szktypeid=string.Empty;
           // Without a groupid, the plain ktypeid is sent; with one, the group's warehouse list
           // replaces it.
           if(string.IsNullOrEmpty(queryParams.GetValue<string>("groupid", "")))
           {
               szktypeid = queryParams.GetValue<string>("ktypeid", "");
           }
           else
           {
               // The SQL appends each matching KtypeId with a leading comma, so warehouses K1 and
               // K2 give ",K1,K2". Without the SPKCFB_CKSYCKFB right, only ids that
               // FN_GetPowerRangeStockList lists for the user are kept.
               string sql = string.Format(@"DECLARE @ktypegroupids VARCHAR(8000) SET @ktypegroupids = '' 
                                            SELECT @ktypegroupids = @ktypegroupids+ ',' + KtypeId 
                                            FROM dbo.StockGroup WHERE GroupId = @groupid AND EtypeId = @etypeid AND [Type] = 1 
                                            {0} 
                                            select @ktypegroupids ktypeid
                                            ", UserLimit.SPKCFB_CKSYCKFB ? "" : "AND EXISTS(SELECT 1 FROM dbo.FN_GetPowerRangeStockList(@etypeid,'') fn WHERE fn.TypeID = KtypeId)"); //此规则与仓库范围控制冲突，先暂时桉树代码解决
               // A separate DbHelper keeps @groupid and @etypeid out of the parameter list that is
               // being built on dbHelper for the procedure.
               using (DbHelper db = AppUtils.CreateDbHelper())
               {
                   db.AddParameter("@groupid", string.IsNullOrEmpty(queryParams.GetValue<string>("groupid")) ? "0" : queryParams.GetValue<string>("groupid"));
                   db.AddParameter("@etypeid", AppUtils.UserInfo.UserID);
                   IHashObject result = db.SelectFirstRow(sql);
                   szktypeid = result.GetValue<string>("ktypeid", "");
               }
           }
           dbHelper.AddParameter("szKtypeId", szktypeid);
           this.szktypeid = queryParams["ktypeid"].ToString();
            dbHelper.AddParameter("szPeriod", "");
            dbHelper.AddParameter("szBeginData", queryParams["startdate"]);
            begdate = queryParams["startdate"].ToString();
            dbHelper.AddParameter("szEndData", queryParams["enddate"]);
            enddate = queryParams["enddate"].ToString();
            dbHelper.AddParameter("ifjs", "0");
            dbHelper.AddParameter("ifstop", "");
            dbHelper.AddParameter("SaleTraitname", "");
            dbHelper.AddParameter("deptid", "");
            dbHelper.AddParameter("Branchid", queryParams["ctypeid"]);
            // With the SPKCFB_CKSYCKFB right, OperatorId is sent as 00000 instead of the current
            // user's id.
            dbHelper.AddParameter("OperatorId", UserLimit.SPKCFB_CKSYCKFB ? "00000" : AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("IsStop", queryParams["ContainStop"]);
            opeartorid = AppUtils.UserInfo.UserID;
            DataTable dt = dbHelper.ExecuteProcedure("FZMXZBGetAllList");

            // Rows whose redold is T are kept only when ifshowred is true.
            if (!ifshowred)
            {
                dt=FormatData(dt);
            }
            dt = GetResultDataTable(dt);
            return dt;
        }
        private DataTable FormatData(DataTable table)
        {
            DataView view = table.DefaultView;
            // DefaultView with ToTable produces a new table that holds only the rows passing the
            // filter; DoQuery reassigns dt to it.
            view.RowFilter = " redold <>'T' ";
            table = view.ToTable();
            return table;
        }

        /// <summary>
        /// 载入结果集，用于显示数据
        /// </summary>
        /// <returns>结果集</returns>
        public System.Data.DataTable GetResultDataTable(DataTable dt)
        {
            // The opening values are parsed through double and then converted to decimal. For
            // example, CurrQty "10" and CurrTotal "50" start d at 10 and e at 50.
            decimal d = Convert.ToDecimal(Convert.ToDouble(qtystr));
            decimal e = Convert.ToDecimal(Convert.ToDouble(totalstr));
            foreach (DataRow row in dt.Rows)
            {
                // Row order matters, because each row's Qty becomes the balance after that row.
                // Starting at 10, a row with QtyIn 5 and QtyOut 3 gives 12.
                d += Convert.ToDecimal(row["QtyIn"].ToString());
                // QtyOut is subtracted, so a negative outflow adds to the balance.
                d -= Convert.ToDecimal(row["QtyOut"].ToString());
                // Qty is written back as a string.
                row["Qty"] = d.ToString();
                // unitrate is overwritten with the running quantity divided by the row's own
                // unitrate, so a balance of 12 with unitrate 6 gives 2.
                row["unitrate"] =d/ Convert.ToDecimal( row["unitrate"]);

                // total changes from the row's amount to the running amount. Starting at 50, a row
                // total of 20 is stored as 70.
                e += Convert.ToDecimal(row["total"].ToString());
                row["total"] = e.ToString();

            }
            return dt;
        }
   }
}
