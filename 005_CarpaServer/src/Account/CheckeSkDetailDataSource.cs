/*
 * Builds a bill detail list from the Web_QueryCheckGetMoneyDetail procedure. Both the paged data
 * source and the helper class add string display columns. They fill bill-level values (quantity,
 * money, preference money, date, comment, explanation) only on the first row of each consecutive
 * run of rows sharing a billnumberid, and blank them on the rest. The helper passes its arguments
 * positionally rather than as a parameter object. HandBillDate repeats the date and comment within
 * a bill every UserDeRowCount rows.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer.Account
{
    [Serializable]
    public class CheckeSkDetailDataSource : XWDbPagerDataSource
    {
        public CheckeSkDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            // OperatorId is always set to the current user, BillTypeId copies billtypes, and the
            // sort is fixed to bill date descending whatever the page asked for.
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["BillTypeId"] = queryParams["billtypes"];
            queryParams["sortfield"] = "b.billdate";
            queryParams["sorttype"] = "desc";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable dataTable = AppUtilsFunction.ExecuteProcedure("Web_QueryCheckGetMoneyDetail", queryParams);

            // Grouping compares each row only with the previous one. A billnumberid sequence of 7,
            // 7, 8 fills rows one and three and blanks row two, but 7, 8, 7 fills all three. The
            // empty start value means the first row is always filled unless its billnumberid is
            // empty.
            string sbillNumId = "";
            string sTempbillnumid = "";

            // These columns are added as strings so that later rows of a bill can hold empty text
            // rather than a number.
            dataTable.Columns.Add("ntotalqty", typeof(string));
            dataTable.Columns.Add("mtotalmoney", typeof(string));
            dataTable.Columns.Add("mpreferencemoney", typeof(string));
            dataTable.Columns.Add("nbilldate", typeof(string));
            dataTable.Columns.Add("ncomment", typeof(string));
            dataTable.Columns.Add("nexplain", typeof(string));
            foreach (DataRow dr in dataTable.Rows)
            {
                sbillNumId = dr["billnumberid"].ToString();
                if (sbillNumId != sTempbillnumid)
                {
                    dr["ntotalqty"] = AppUtils.FormatNumberZeroQty(dr["totalqty"].ToString(), 4);
                    dr["mtotalmoney"] = AppUtils.FormatNumberZero(dr["ntotalmoney"].ToString(), 2);
                    dr["mpreferencemoney"] = AppUtils.FormatNumberZero(dr["npreferencemoney"].ToString(), 2);
                    dr["nbilldate"] = AppUtils.DateToStr(dr["billdate"]);
                    dr["ncomment"] = dr["comment"];
                    dr["nexplain"] = dr["explain"];
                }
                else
                {
                    dr["ntotalqty"] = ""; dr["mtotalmoney"] = ""; dr["mpreferencemoney"] = "";
                    dr["nbilldate"] = ""; dr["ncomment"] = ""; dr["nexplain"] = "";
                }
                sTempbillnumid = sbillNumId;
            }

            return dataTable;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("ntotalqty");
            items.Add("mtotalmoney");
            items.Add("mpreferencemoney");
            items.Add("ntotal");
        }
    }


    public class CheckeSkDetailDataSourceHelper
    {

        DbHelper dbHelper;
        public CheckeSkDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// Arguments are passed by position, so their order must match the procedure's parameter
        /// order, and each of these keys must exist in queryParams.
        /// </summary>
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            return GetResultTable(dbHelper.ExecuteProcedure("Web_QueryCheckGetMoneyDetail",
             UserInfo.UserID,
             queryParams["etypeid"],
             queryParams["atypeid"],
             queryParams["startdate"],
             queryParams["enddate"],
             queryParams["billtypes"],
             queryParams["sortfield"],
             queryParams["sorttype"]));
        }
        /// <summary>
        /// Shows date and comment when redword is not 0 or the row starts a new billcode, and
        /// records that code. Within a bill whose redword is 0, it shows them only when i is a
        /// multiple of UserDeRowCount; with 20, that is at i = 0, 20, 40. A UserDeRowCount of zero
        /// makes the modulo throw DivideByZeroException.
        /// </summary>
        static void HandBillDate(decimal i, DataRow row, ref string stempbillcode)
        {
            decimal k = UserInfo.UserDeRowCount;
            string sbillnumid = row["billcode"].ToString();
            if (row["redword"].ToString() != "0" || stempbillcode != sbillnumid)
            {
                row["nbilldate"] = AppUtils.DateToStr(row["billdate"]);
                row["ncomment"] = row["comment"];
                stempbillcode = sbillnumid;
            }
            else if (row["redword"].ToString() == "0" && stempbillcode == sbillnumid)
            {
                if (i % k == 0)
                {
                    row["nbilldate"] = AppUtils.DateToStr(row["billdate"]);
                    row["ncomment"] = row["comment"];
                }
                else
                {
                    row["nbilldate"] = "";
                    row["ncomment"] = "";
                }
            }
        }

        /// <summary>
        /// Uses the same first-row-of-bill grouping as the data source's DoQuery. It reads
        /// totalmoney and preferencemoney and writes them, formatted, into ntotalmoney and
        /// npreferencemoney.
        /// </summary>
        public DataTable GetResultTable(DataTable dt)
        {
           
            string sbillNumId = "";
            string sTempbillnumid = "";

            dt.Columns.Add("ntotalqty", typeof(string));
            dt.Columns.Add("ntotalmoney", typeof(string));
            dt.Columns.Add("npreferencemoney", typeof(string));
            dt.Columns.Add("nbilldate", typeof(string));
            dt.Columns.Add("ncomment", typeof(string));
            dt.Columns.Add("nexplain", typeof(string));
            foreach (DataRow dr in dt.Rows)
            {
                sbillNumId = dr["billnumberid"].ToString();
                if (sbillNumId != sTempbillnumid)
                {
                    dr["ntotalqty"] = AppUtils.FormatNumberZeroQty(dr["totalqty"].ToString(),4);
                    dr["ntotalmoney"] = AppUtils.FormatNumberZero(dr["totalmoney"].ToString(), 2);
                    dr["npreferencemoney"] = AppUtils.FormatNumberZero(dr["preferencemoney"].ToString(), 2);
                    dr["nbilldate"] = AppUtils.DateToStr(dr["billdate"]);
                    dr["ncomment"] = dr["comment"];
                    dr["nexplain"] = dr["explain"];
                }
                else
                {
                    dr["ntotalqty"] = ""; dr["ntotalmoney"] = ""; dr["npreferencemoney"] = "";
                    dr["nbilldate"] = ""; dr["ncomment"] = ""; dr["nexplain"] = "";
                }
                sTempbillnumid = sbillNumId;
            }

            return dt;
        }
    }
}
