/*
 * Serves the paged bill list used to pick bills for audit. The constructor stores the filter
 * values in queryParams, and DoQuery, which overrides the base class's query step, runs one of two
 * stored procedures with them. Bill type 203 goes to a serial-number procedure, and its rows are
 * returned as they come. Every other type goes to Web_SearchBillIndex, whose rows get their totals
 * masked and then copied into an extra column.
 */
using System;

using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Common
{
    /// <summary>
    /// FillSelectAuditBillDataSource 的摘要说明
    /// </summary>
    [Serializable]
    public class FillSelectAuditBillDataSource : XWDbPagerDataSource<FillSelectAuditBillQueryParams>
    {
        public FillSelectAuditBillDataSource(string strBillType, string strStartDate, string strEndDate, string strBTypeID,
                string strKTypeID, string strKTypeID1, string strETypeID, string strBillCode, string strOperatorID, string strBillStyle,
            string strStypeID, string strCurrencyID, int isini)
            : base(UserInfo.ConnectionString)
        {
            queryParams.strStartDate = strStartDate;
            queryParams.strEndDate = strEndDate;
            queryParams.strBillType = strBillType;
            queryParams.strBTypeID = strBTypeID;
            queryParams.strKTypeID = strKTypeID;
            queryParams.strKTypeID1 = strKTypeID1;
            queryParams.strETypeID = strETypeID;
            queryParams.strBillCode = strBillCode;
            queryParams.strBillStyle = strBillStyle;
            queryParams.strStypeID = strStypeID;
            queryParams.strCurrencyID = strCurrencyID;
            queryParams.isini = isini;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            //此处不传操作员进去，操作员根据是否有决速单据审核权限来分配
            queryParams.strOperatorID = UserInfo.UserID;

            // Only the exact string "203" selects the serial procedure. This call passes no
            // currency ID, so it has one argument fewer than the other call, and because the
            // arguments are positional their order must match the procedure.
            if (queryParams.strBillType == "203")
            {
                return dbHelper.ExecuteProcedure("Web_SearchQuerySerialEdiBillIndex",
                queryParams.strBillType, queryParams.strStartDate, queryParams.strEndDate, queryParams.strBTypeID,
                queryParams.strKTypeID, queryParams.strKTypeID1, queryParams.strETypeID, queryParams.strBillCode,
                queryParams.strOperatorID, queryParams.strBillStyle, 14, queryParams.strStypeID, queryParams.isini
                );
            }
            else
            {
                DataTable dt = dbHelper.ExecuteProcedure("Web_SearchBillIndex",
                queryParams.strBillType, queryParams.strStartDate, queryParams.strEndDate, queryParams.strBTypeID,
                queryParams.strKTypeID, queryParams.strKTypeID1, queryParams.strETypeID, queryParams.strBillCode,
                queryParams.strOperatorID, queryParams.strBillStyle, 14, queryParams.strStypeID, queryParams.strCurrencyID, queryParams.isini
                );
                foreach (DataRow dr in dt.Rows)
                {
                    // Rows whose costsale value prints as "True" have their total replaced by
                    // "****" before the copy loop below runs, so both columns end up holding the
                    // masked text.
                    if (dr["costsale"].ToString() == "True")
                    {
                        dr["totalinmoney"] = "****";
                    }
                }
                // sftotalinmoney is filled only after masking, so it holds the same text as
                // totalinmoney: "****" for a costsale row and the original total otherwise. An
                // empty result still gets the column.
                dt.Columns.Add("sftotalinmoney");
                foreach (DataRow dr in dt.Rows)
                {
                    dr["sftotalinmoney"] = dr["totalinmoney"];
                }

                return dt;
            }

        }
    }
}
