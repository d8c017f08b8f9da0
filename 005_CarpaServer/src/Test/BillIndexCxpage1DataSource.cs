/*
 * Bill index data source backed by Gp_QueryBillIndexLi. The constructor maps page filters to the
 * procedure's parameter names. DoQuery picks page or report mode and hands the rows to
 * GetResultDataTable, which formats display totals per bill type, masks them without cost-price
 * permission and keeps the total bill count. DoSum reports that count and calls the procedure
 * again in summary mode. AddSummaryItems applies the same masking to the sums.
 */
using System;
using System.Data;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Test
{
	#region 数据源
	[Serializable]
	public class BillIndexCxpage1DataSource : XWSpPagerDataSource
	{
		/// <summary>
		/// Total bill count from the last page-mode query, which DoSum reports as the item count.
		/// It is 0 in report mode or when the result is empty.
		/// </summary>
		private int intBillCount = 0;
        /// <summary>
        /// 异步查询数据的构造函数
        /// </summary>
        /// <param name="pageParams">查询条件参数</param>
		public BillIndexCxpage1DataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
		{
            queryParams = pageParams;
            // Sort and name filters are blanked, so cUserCode and cFullName below also always end
            // up as empty strings.
            queryParams["sortfield"] = "";
            queryParams["sorttype"] = "";
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
            queryParams["orderby"] = "";
            queryParams["filter"] = "";
            // The procedure's *Name parameters receive the page's id fields; for example,
            // EtypeName takes etypeid.
            queryParams["BeginDate"] = queryParams["startdate"];
            queryParams["OperatorID"] = UserInfo.UserID;
            // ktypeid1 is given a value so the copy into KtypeName2 has an entry to read.
            queryParams.CheckSetValue("ktypeid1", "");
            queryParams["EtypeName"] = queryParams["etypeid"];
            queryParams["BtypeName"] = queryParams["btypeid"];
            queryParams["KtypeName"] = queryParams["ktypeid"];
            queryParams["KtypeName2"] = queryParams["ktypeid1"];
            queryParams["AtypeName"] = queryParams["atypeid"];
            queryParams["PTypeName"] = queryParams["ptypeid"];
            queryParams["ZYDetail"] = queryParams["mxcomment"];
            queryParams["StartMoney"] = queryParams["mintotal"];
            queryParams["EndMoney"] = queryParams["maxtotal"];
            queryParams["Department"] = queryParams["dtypeid"];
            queryParams["Area"] = queryParams["areatypeid"];
            queryParams["cUserCode"] = queryParams["usercode"];
            queryParams["cFullName"] = queryParams["fullname"];
		}

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            // Report mode asks for everything with PageNo 0 and chrFlag 2; page mode uses chrFlag
            // 1.
            if (IsReporting)
            {
                queryParams["intReporting"] = 1;
                queryParams["PageNo"] = 0;
                queryParams["chrFlag"] = 2;
            }
            else
            {
                // The page number is 1-based and comes from the zero-based first row. With 20 rows
                // per page, first = 0 or 19 gives page 1, and first = 20 gives page 2.
                var pageCount = (int)System.Math.Ceiling((decimal)(first + 1) / (decimal)UserInfo.UserDeRowCount);
                queryParams["PageNo"] = pageCount;
                queryParams["intReporting"] = 0;
                queryParams["chrFlag"] = 1;
            }

            // intReporting, set above, tells GetResultDataTable whether to read the bill count
            // from the result.
            return GetResultDataTable(AppUtilsFunction.ExecuteProcedure("Gp_QueryBillIndexLi", queryParams), queryParams["billtype"].ToString(), out intBillCount, Convert.ToInt32(queryParams["intReporting"]));
            
        }

        /// <summary>
        /// Footers are added only when a bill type filter is set. Sums for the listed types become
        /// **** without cost-price permission, and type 17 uses the in-money sum for ntotal and a
        /// blank ntotalinmoney.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {

            if (queryParams["billtype"].ToString() != "")
            {
                IHashObject sum = GetSumData();
                items.Add("totalqty", sum["totalqty"]);

                // The ntotal list contains 17 but the ntotalinmoney list does not. So for type 17
                // without permission, ntotal is masked and ntotalinmoney is blank.
                if (!Limit.LIMIT_CHECKCOSTPRICE && AppUtils.ListContains("34,6,145,17,21,57,144,146,147,157,161" , queryParams["billtype"].ToString()))
                    items.Add("ntotal", "****");
                else
                {
                    if (queryParams["billtype"].ToString() == "17")
                        items.Add("ntotal", sum["totalinmoney"]);
                    else
                        items.Add("ntotal", sum["totalmoney"]);
                }

                if (!Limit.LIMIT_CHECKCOSTPRICE && AppUtils.ListContains("34,6,145,21,57,144,146,147,157,161", queryParams["billtype"].ToString()))
                    items.Add("ntotalinmoney", "****");
                else
                {
                    if(queryParams["billtype"].ToString() == "17")
                        items.Add("ntotalinmoney", "");
                    else
                        items.Add("ntotalinmoney", sum["totalinmoney"]);
                }
            }
        }

        /// <summary>
        /// Summary mode sets chrFlag to 3 and PageNo to 1 on the shared queryParams, and only the
        /// first returned row is used. DoQuery sets both values again on each call.
        /// </summary>
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            itemCount = intBillCount;
            if (queryParams["billtype"].ToString() != "")
            {
                queryParams["chrFlag"] = 3;
                queryParams["PageNo"] = 1;
                var hs = AppUtilsFunction.ProcedureSelect("Gp_QueryBillIndexLi", queryParams);
                return hs[0];
            }
            else
            {
                // With no bill type filter, an empty sum is returned and AddSummaryItems adds
                // nothing.
                return new HashObject();
            }
        }

        /// <summary>
        /// Adds ntotal and ntotalinmoney as string columns to the procedure's table in place. Each
        /// row is filled from totalmoney or totalinmoney, formatted to 2 decimals or masked as
        /// ****.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt , string queryBillType, out int intBillCount , int intIsReport)
        {
            intBillCount = 0;
            var checkPriceLimit = Limit.LIMIT_CHECKCOSTPRICE; //单据隐藏价格的权限
            string thisBillType = "";
            dt.Columns.Add("ntotal", typeof(string));
            dt.Columns.Add("ntotalinmoney", typeof(string));
            if (intIsReport == 0 && dt.Rows.Count != 0) 
            {
                // In page mode each row carries totalnum, the count across all pages, and the
                // first row's value is taken.
                intBillCount = Convert.ToInt32(dt.Rows[0]["totalnum"]);
            }
            foreach (DataRow row in dt.Rows)
            {
                thisBillType = row["billtype"].ToString();

                // For these types, masking takes precedence over formatting when the user lacks
                // the cost-price permission.
                if (!checkPriceLimit && AppUtils.ListContains("34,6,145,17,21,57,144,146,147,157,161,173,174", thisBillType)) //进销存单据不显示价格和金额
                {
                    row["ntotal"] = "****";
                }
                else 
                {
                    // With no bill type filter, each row is formatted by its own type, and type 17
                    // shows totalinmoney as ntotal.
                    if(queryBillType == "")
                    {
                        if(thisBillType == "17")
                            row["ntotal"] = AppUtils.FormatNumberZero(row["totalinmoney"], 2);
                        else
                            row["ntotal"] = AppUtils.FormatNumberZero(row["totalmoney"], 2);
                    }
                    else 
                    {
                        if (thisBillType == "17")
                        {
                            if(!checkPriceLimit)
                                row["ntotal"] = "****";
                            else
                                row["ntotal"] = AppUtils.FormatNumberZero(row["totalinmoney"], 2);
                        }
                        else
                        {
                            row["ntotal"] = AppUtils.FormatNumberZero(row["totalmoney"], 2);
                        }
                    }
                }

                if (!checkPriceLimit && AppUtils.ListContains("34,6,145,21,57,144,146,147,157,161", thisBillType)) //进销存单据不显示价格和金额
                {
                    row["ntotalinmoney"] = "****";
                }
                else
                {
                    // Type 17 rows leave ntotalinmoney blank, because ntotal already carries their
                    // in-money figure.
                    if (thisBillType == "17")
                        row["ntotalinmoney"] ="";
                    else
                        row["ntotalinmoney"] = AppUtils.FormatNumberZero(row["totalinmoney"], 2);
                }
            }
            return dt;
        }
	}
	#endregion
}
