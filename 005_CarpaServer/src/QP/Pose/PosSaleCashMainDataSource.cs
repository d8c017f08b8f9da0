/*
 * Supplies a paged, summed list of POS sales in which each sale is split into one row per non-zero
 * payment kind. The constructor puts the filters through CheckSetValue and adds the operator id.
 * DoQuery runs Gp_PosSaleCashListInfo; for each returned row it looks up the store's payment
 * account names in PosRetailCash and emits the split rows into a copy of the result's schema.
 * AddSummaryItems names the totalled columns.
 */
using System;
using Galbenia.Web.Script;
using System.Data;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Pose
{
    [Serializable]
    public class PosSaleCashMainDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Each filter key goes through CheckSetValue with an empty-string value, while OperatorId
        /// is assigned directly from the logged-in user, replacing any value passed in.
        /// </summary>
        public PosSaleCashMainDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams.CheckSetValue("startdate", "");
            queryParams.CheckSetValue("enddate", "");
            queryParams.CheckSetValue("stypeid", "");
            queryParams.CheckSetValue("ktypeid", "");
            queryParams.CheckSetValue("posbillcode", "");
            queryParams.CheckSetValue("posbilltype", "");
            queryParams.CheckSetValue("ecashtypeid", "");
            queryParams.CheckSetValue("esaletypeid", "");
            queryParams.CheckSetValue("posname", "");
            queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable resultTable = new DataTable();
            DataTable dataTbl = dbHelper.ExecuteProcedure("Gp_PosSaleCashListInfo", queryParams);
            // Three string columns are added for the payment kind name, its amount and, for
            // stored-value payments, the card code.
            dataTbl.Columns.Add("saletype", Type.GetType("System.String"));
            dataTbl.Columns.Add("saletotal", Type.GetType("System.String"));
            dataTbl.Columns.Add("salecard", Type.GetType("System.String"));
            
            // Clone copies the columns only, so resultTable starts empty with the extended schema.
            resultTable = dataTbl.Clone();
            if (dataTbl.Rows.Count != 0)
            {
                for (int i = 0; i < dataTbl.Rows.Count; i++)
                {
                    DataRow row = dataTbl.Rows[i];
                    // The account names are looked up by the row's stypeid through a separate
                    // DbHelper, one query per source row.
                    DataTable dt_caseh = GetCashRetail(row["stypeid"].ToString());
                    string vipcardcode = row["vipcardcode"].ToString();
                    // Payment kinds are checked in the order cash, credit, replacecash,
                    // saveaccount. Only the first non-zero kind copies every source column; later
                    // ones fill only saletype, saletotal and salecard, so the sale's details show
                    // once, followed by its payment lines.
                    if (Convert.ToDouble(row["cashsum"]) != 0)
                    {
                        DataRow _row = resultTable.NewRow();
                        foreach (DataColumn column in row.Table.Columns)
                        {
                            _row[column.ColumnName] = row[column.ColumnName];
                        }

                        // With no PosRetailCash row for the store, saletype falls back to the
                        // not-configured text.
                        _row["saletype"] = dt_caseh != null && dt_caseh.Rows.Count > 0 ? dt_caseh.Rows[0]["cashfullname"].ToString() : "零售收银信息未配置";
                        _row["saletotal"] = row["cashsum"];
                        _row["salecard"] = "";
                        resultTable.Rows.Add(_row);
                        // AcceptChanges marks the added row unchanged right away.
                        resultTable.AcceptChanges();
                    }
                    if (Convert.ToDouble(row["creditsum"]) != 0)
                    {
                        DataRow _row = resultTable.NewRow();
                        // Copies the source columns only if cash was zero, which makes this the
                        // sale's first emitted row.
                        if (Convert.ToDouble(row["cashsum"]) == 0)
                        {
                            foreach (DataColumn column in row.Table.Columns)
                            {
                                _row[column.ColumnName] = row[column.ColumnName];
                            }
                        }
                        // Example: cashsum 100 and creditsum 50 give two rows: a full copy with
                        // the cash account name and saletotal 100, then a row holding only the
                        // bank account name and saletotal 50.
                        _row["saletype"] = dt_caseh != null && dt_caseh.Rows.Count > 0 ? dt_caseh.Rows[0]["bankfullname"].ToString() : "零售收银信息未配置";
                        _row["saletotal"] = row["creditsum"];
                        _row["salecard"] = "";
                        resultTable.Rows.Add(_row);
                        resultTable.AcceptChanges();
                    }
                    if (Convert.ToDouble(row["replacecashsum"]) != 0)
                    {
                        DataRow _row = resultTable.NewRow();
                        if (Convert.ToDouble(row["cashsum"]) == 0 && Convert.ToDouble(row["creditsum"]) == 0)
                        {
                            foreach (DataColumn column in row.Table.Columns)
                            {
                                _row[column.ColumnName] = row[column.ColumnName];
                            }
                        }
                        _row["saletype"] = dt_caseh != null && dt_caseh.Rows.Count > 0 ? dt_caseh.Rows[0]["ysfullname"].ToString() : "零售收银信息未配置";
                        _row["saletotal"] = row["replacecashsum"];
                        _row["salecard"] = "";
                        resultTable.Rows.Add(_row);
                        resultTable.AcceptChanges();
                    }
                    if (Convert.ToDouble(row["saveaccountsum"]) != 0)
                    {
                        DataRow _row = resultTable.NewRow();
                        if (Convert.ToDouble(row["cashsum"]) == 0 && Convert.ToDouble(row["creditsum"]) == 0 && Convert.ToDouble(row["replacecashsum"]) == 0)
                        {
                            foreach (DataColumn column in row.Table.Columns)
                            {
                                _row[column.ColumnName] = row[column.ColumnName];
                            }
                        }
                        _row["saletype"] = dt_caseh != null && dt_caseh.Rows.Count > 0 ? dt_caseh.Rows[0]["storecardfullname"].ToString() : "零售收银信息未配置";
                        _row["saletotal"] = row["saveaccountsum"];
                        // Only the stored-value line carries the member card code.
                        _row["salecard"] = vipcardcode;
                        resultTable.Rows.Add(_row);
                        resultTable.AcceptChanges();
                    }
                    // A sale with all four amounts zero still appears once, as a full copy with no
                    // payment columns filled.
                    if (Convert.ToDouble(row["cashsum"]) == 0 && Convert.ToDouble(row["creditsum"]) == 0 && Convert.ToDouble(row["replacecashsum"]) == 0 && Convert.ToDouble(row["saveaccountsum"]) == 0)
                    {
                        DataRow _row = resultTable.NewRow();
                        foreach (DataColumn column in row.Table.Columns)
                        {
                            _row[column.ColumnName] = row[column.ColumnName];
                        }
                        resultTable.Rows.Add(_row);
                        resultTable.AcceptChanges();
                    }
                }
            }
            return resultTable;
        }
        
        /// <summary>
        /// Continuation rows leave total unset, so the total column holds a value on one row per
        /// sale, while saletotal holds one per payment line.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("total");
            items.Add("saletotal");
            items.Add("retreplacecashsum");
        }

        /// <summary>
        /// Returns the vipcardcode recorded for a VipCardID, or an empty string when the query
        /// yields null.
        /// </summary>
        private string GetVipCardCode(string vipid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "select vipcardcode from nVipCardSign where VipCardID=@VipCardID";
                dbHelper.AddParameter("@VipCardID", vipid);
                object value = dbHelper.ExecuteScalerSQL(sql);
                return value != null ? value.ToString() : "";
            }
        }

        private DataTable GetCashRetail(string stypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Each subquery resolves one account typeid of the store's PosRetailCash row to
                // its atype full name; a store with no row yields an empty table.
                string sql = @"select (select fullname from atype where typeId=a.CashAtypeid) as cashfullname,
                                (select fullname from atype where typeId=a.BankAtypeid) as bankfullname,  
                                (select fullname from atype where typeId=a.YSAtypeid) as ysfullname,
                                (select fullname from atype where typeId=a.StoreCardAtypeid) as storecardfullname
                                from 
                                PosRetailCash a where a.stypeid=@stypeid";
                dbHelper.AddParameter("@stypeid", stypeid);
                return dbHelper.ExecuteSQL(sql);
            }
        }
    }
}
