/*
 * Builds a running statement for one counterpart over a date range. DoQuery runs the FZWLDZ
 * procedure through the injected DbHelper and optionally filters the rows by invoice tag and by
 * the RedOLD flag. It then copies each row into a new table, deriving increase, decrease,
 * uninvoiced and balance columns. The running balance starts from GetBalanceValue, which runs
 * FZGetCurrentTotal on a DbHelper of its own inside a transaction and returns the dTotal output.
 * Both procedures take branch, counterpart, date and the includeYS/includeYF flags from the same
 * query parameters.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    public class CheckAccountDataSourceHelper
    {
        /// <summary>
        /// DoQuery adds its procedure parameters to this helper; GetBalanceValue does not use it.
        /// </summary>
        private DbHelper dbHelper;

        public CheckAccountDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// 对账宝查询的在之后为账务查询所用
        /// //获取往来单位账，调用存储过程
        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        public DataTable DoQuery(IHashObject queryParams)
        {
            DataTable dt;
            // Both flags go unchanged to FZWLDZ and to the opening-balance procedure.
            Int32 includeYS = queryParams.GetValue<int>("includeYS");
            Int32 includeYF = queryParams.GetValue<int>("includeYF");
            // The keys read here are btypeid, StartDate, Enddate and ctypeid. A missing key or a
            // null value throws on ToString.
            dbHelper.AddParameter("szBtypeid", ((IDictionary<string, object>)queryParams)["btypeid"].ToString());
            dbHelper.AddParameter("StartDate", ((IDictionary<string, object>)queryParams)["StartDate"].ToString());
            dbHelper.AddParameter("EndDate", ((IDictionary<string, object>)queryParams)["Enddate"].ToString());
            dbHelper.AddParameter("BranchID", ((IDictionary<string, object>)queryParams)["ctypeid"].ToString());
            dbHelper.AddParameter("OperatorID", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("InvoiceTag", "DoNotCare");
            dbHelper.AddParameter("Flag", "KP");
            dbHelper.AddParameter("includeYS", includeYS);
            dbHelper.AddParameter("includeYF", includeYF);
            dt = dbHelper.ExecuteProcedure("FZWLDZ");
            DataView dv;
            // A non-zero Filter n keeps only rows whose dInvoiceTag equals n-1. For example,
            // Filter 1 keeps tag 0 and Filter 2 keeps tag 1.
            if (Convert.ToInt32(((IDictionary<string, object>)queryParams)["Filter"]) != 0)
            {
                dv = dt.DefaultView;
                dv.RowFilter = "dInvoiceTag = " + (Convert.ToInt32(((IDictionary<string, object>)queryParams)["Filter"]) - 1).ToString();
                dt = dv.ToTable();
            }
            // ShowRedWord must hold a boxed bool or the cast throws. When it is false, only rows
            // with RedOLD = 'F' remain.
            if (!(bool)((IDictionary<string, object>)queryParams)["ShowRedWord"])
            {
                dv = dt.DefaultView;
                dv.RowFilter = "RedOLD = 'F'";
                dt = dv.ToTable();
            }
            DataColumn dc = dt.Columns.Add("dInvoiceTagDisplay", typeof(string));
            dc.Expression = "IIF(dInvoiceTag=1,'√','')";
            String str = "";
            DataColumn dc2 = dt.Columns.Add("commentDisplay", typeof(string));
            dc2.Expression = "IIF(comment='','" + str + "',comment)";
            dt.Columns.Add("rAdd", typeof(String));
            dt.Columns.Add("rDec", typeof(String));
            dt.Columns.Add("rBalance", typeof(String));
            dt.Columns.Add("InvMoney", typeof(String));
            dt.Columns.Add("InvMoney1", typeof(String));
            dt.Columns.Add("UnInvMoney", typeof(String));
            dt.Columns.Add("UnInvMoney1", typeof(String));
            // Clone copies only the schema, including the columns just added, so dtNew starts
            // empty with every column that rows are filled into below.
            DataTable dtNew = dt.Clone();
            DataRow rowNew;
            Int32 xh = 0;
            // The opening balance is requested with the query's StartDate as the procedure's end
            // date, and every row's net amount is then added to it.
            Decimal old_balance = GetBalanceValue(((IDictionary<string, object>)queryParams)["ctypeid"].ToString(), ((IDictionary<string, object>)queryParams)["btypeid"].ToString(), xh, ((IDictionary<string, object>)queryParams)["StartDate"].ToString(), includeYS, includeYF);
            decimal total, total_invmoney, total_invmoney1;
            foreach (DataRow row in dt.Rows)
            {
                xh += 1;
                rowNew = dtNew.NewRow();
                rowNew.ItemArray = row.ItemArray;
                // The sign of total is normalised so that a positive ptotal means an increase; the
                // rules below depend on pfullname, vchtype and atypeid.
                decimal ptotal = Convert.ToDecimal(row["total"]);//总计
                // When pfullname is non-empty, the amount is negated unless vchtype is "28",
                // whatever sign qty has.
                if (row["pfullname"].ToString() != "")
                {
                    if (Convert.ToDecimal(row["qty"]) < 0)
                    {
                        if (row["vchtype"].ToString() != "28")
                            ptotal = -ptotal;
                    }
                    else
                    {
                        if (row["vchtype"].ToString() != "28")
                            ptotal = -ptotal;
                    }
                }
                else
                {
                    // One exact atypeid keeps its sign, another is negated, and any other is
                    // negated unless it starts with "00003". Substring(0, 5) throws for an atypeid
                    // shorter than five characters.
                    string atypeid = row["atypeid"].ToString();
                    if (atypeid == "0000100005")
                    {
                        //总计不变
                    }
                    else if (atypeid == "0000200001")
                    {
                        ptotal = -ptotal;
                    }
                    else
                    {
                        if (atypeid.Substring(0, 5) != "00003")
                            ptotal = -ptotal;
                    }
                }
                // The amount is split into two non-negative columns. For example, ptotal 100 gives
                // rAdd 100 and rDec 0, ptotal -100 gives rAdd 0 and rDec 100, and 0 gives both
                // zero.
                if (ptotal > 0)
                {
                    rowNew["rAdd"] = ptotal;
                    rowNew["rDec"] = "0";
                }
                else
                {
                    rowNew["rAdd"] = "0";
                    rowNew["rDec"] = -ptotal;
                }
                rowNew["InvMoney"] = row["InvoiceTotal"].ToString();
                rowNew["InvMoney1"] = row["InvoiceTotal"].ToString();
                // Wrapping both the list and the type in commas makes the match exact. For
                // example, ",2," is not found even though ",222," is in the list.
                if (",11,45,34,6,89,73,24,26,28,222,224,12,100,101,13,".Contains("," + row["vchtype"].ToString() + ","))
                {
                    // UnInvMoney is |rAdd| + |rDec| - |InvoiceTotal|, and one of rAdd and rDec is
                    // always zero. For example, rDec 100 and InvoiceTotal 30 give 70. Rows whose
                    // vchtype is not listed leave both columns empty.
                    total = Convert.ToDecimal(rowNew["rAdd"]) > 0 ? Convert.ToDecimal(rowNew["rAdd"]) : -Convert.ToDecimal(rowNew["rAdd"]);
                    total_invmoney = Convert.ToDecimal(rowNew["rDec"]) > 0 ? Convert.ToDecimal(rowNew["rDec"]) : -Convert.ToDecimal(rowNew["rDec"]);
                    total_invmoney1 = Convert.ToDecimal(rowNew["InvMoney"]) > 0 ? Convert.ToDecimal(rowNew["InvMoney"]) : -Convert.ToDecimal(rowNew["InvMoney"]);
                    rowNew["UnInvMoney"] = (total + total_invmoney - total_invmoney1).ToString();
                    rowNew["UnInvMoney1"] = (total + total_invmoney - total_invmoney1).ToString();
                }
                // The balance carries across rows in procedure order. For example, opening 500,
                // then rAdd 200, then rDec 50 gives balances 700 and 650.
                old_balance += Convert.ToDecimal(rowNew["rAdd"]) - Convert.ToDecimal(rowNew["rDec"]);
                rowNew["rBalance"] = old_balance;
                dtNew.Rows.Add(rowNew);
            }
            return dtNew;
        }

        //获取期初金额/余额
        //lCount 为当前单据号
        public decimal GetBalanceValue(string szBranchid,string szBtypeid,int lCount,string Enddate, int includeYS, int includeYF)
        {
            // A separate helper is created and disposed here, so this call does not share
            // parameters with the helper DoQuery fills.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.BeginTransaction();
                    dbHelper.AddParameter("szSelect", "btype");
                    dbHelper.AddParameter("szAtypeid", "");
                    dbHelper.AddParameter("szPtypeid", "");
                    dbHelper.AddParameter("szBtypeid", szBtypeid);
                    dbHelper.AddParameter("szEtypeid", "");
                    dbHelper.AddParameter("szKtypeid", "");
                    dbHelper.AddParameter("Enddate", Enddate);
                    // Both outputs start at 0.0; only dTotal is read back, after the commit.
                    dbHelper.AddOutputParameter("dQty", 0.0);
                    dbHelper.AddOutputParameter("dTotal", 0.0);
                    dbHelper.AddParameter("BranchId", szBranchid);//支持跨机构查询
                    dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
                    dbHelper.AddParameter("includeYS", includeYS);
                    dbHelper.AddParameter("includeYF", includeYF);
                    IHashObject param;
                    Int32 ret = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FZGetCurrentTotal", out param);
                    dbHelper.CommitTransaction();
                    return param.GetValue<decimal>("dTotal");
                }
                catch
                {
                    throw;
                }

            }
        }
    }
}
