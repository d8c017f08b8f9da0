/*
 * Builds a counterparty detail page with a running balance. The service asks Gp_GetBeforeAROrAP
 * for the opening figures and shows them formatted. It also writes them back into the page
 * parameters, so the paged data source can start from them. EmployeeWldzCxDetailDataSource loads
 * rows from Web_QueryEmployeeWldzDetail sorted by bill date. It then adds ye and nye columns that
 * accumulate each row's addtotal minus rectotal, and naddtotal minus nrectotal, on top of those
 * figures. EmployeeIncExpListBaseService sets up a separate income/expense page whose title,
 * labels and visible columns depend on the type and dbname parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;


namespace CarpaServer.Account
{
    [NeedLogin]
    public class EmployeeWldzCxDetailService : PageService
    {
        #region 重写方法
        public override void Initialize()
        {
            base.Initialize();
            decimal total = new decimal(0);
            decimal ntotal = new decimal(0);
            // PreTotal and nPreTotal in the procedure's output are the opening figures; each is
            // turned into text and then converted to decimal.
            IHashObject prempt = GetPreArApTotal(base.PageParams);
            total = Convert.ToDecimal(((IDictionary<string, object>)prempt)["PreTotal"].ToString());
            ntotal = Convert.ToDecimal(((IDictionary<string, object>)prempt)["nPreTotal"].ToString());

            // The view gets two-decimal text, while the raw decimals go back into PageParams as
            // pretotal and npretotal. The data source built below reads those keys as the start of
            // its running balance, so these writes must come before it is constructed.
            base.Context["pretotal"] = AppUtils.FormatNumberZero(total, 2);
            base.Context["npretotal"] = AppUtils.FormatNumberZero(ntotal, 2);

            ((IDictionary<string, object>)base.PageParams)["pretotal"] = total;
            ((IDictionary<string, object>)base.PageParams)["npretotal"] = ntotal;
            base.Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
            base.Context["billTypes"] = AppUtils.GetBillTypeList();
            // The data source keeps this same PageParams object, so it sees the stored opening
            // figures and its own writes of sort, operator and showredword keys land in the page
            // parameters too.
            base.Context["EmployeeWldzCxDetailDataSource"] = new EmployeeWldzCxDetailDataSource(base.PageParams);
            // bfullname is the display name looked up for the btypeid the page was opened with.
            base.Context["bfullname"] = AppUtils.GetBaseFullName("btype", ((IDictionary<string, object>)base.PageParams)["btypeid"].ToString()); ;

        }

        /// <summary>
        /// 查询客户或供应商期初资金
        /// </summary>        
        private IHashObject GetPreArApTotal(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject param = new HashObject();
                // param refers to the page parameters themselves, so every key written below also
                // ends up in PageParams.
                param = data;
                ((IDictionary<string, object>)param)["showredword"] = "0";
                ((IDictionary<string, object>)param)["OperatorID"] = UserInfo.UserID;
                ((IDictionary<string, object>)param)["btypeid"] = ((IDictionary<string, object>)param)["btypeid"];
                ((IDictionary<string, object>)param)["stypeid"] = ((IDictionary<string, object>)param).ContainsKey("stypeid") ? ((IDictionary<string, object>)param)["stypeid"] : "";
                ((IDictionary<string, object>)param)["includepre"] = ((IDictionary<string, object>)param)["bhys"];
                ((IDictionary<string, object>)param)["pretotal"] = new decimal(0);
                ((IDictionary<string, object>)param)["npretotal"] = new decimal(0);
                // includepre takes the page's bhys value and stypeid falls back to an empty
                // string. pretotal and npretotal are seeded with zero before the call, and the
                // procedure's output comes back in the returned object.
                IHashObject pretotal = AppUtilsFunction.ExecuteOutputParameterProcedure("Gp_GetBeforeAROrAP", param);
                return pretotal;
                
            }
        }
        #endregion
    }


    /// <summary>
    /// 往来账查询分页表格数据源。
    /// </summary>
    [Serializable]
    public class EmployeeWldzCxDetailDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Forces ascending bill-date order, which the running balance in DoQuery depends on, and
        /// overrides the operator and showredword values whatever the page sent.
        /// </summary>
        public EmployeeWldzCxDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            ((IDictionary<string, object>)queryParams)["sortfield"] = "bil.billdate";
            ((IDictionary<string, object>)queryParams)["sorttype"] = "asc";
            ((IDictionary<string, object>)queryParams)["OperatorId"] = UserInfo.UserID;
            ((IDictionary<string, object>)queryParams)["showredword"] = "0";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_QueryEmployeeWldzDetail", queryParams);

            decimal addtotal = new decimal(0);
            // The running totals start from the opening figures the page service stored; a null
            // value converts to zero.
            decimal total = Convert.ToDecimal(((IDictionary<string, object>)queryParams)["pretotal"]);
            decimal naddtotal = new decimal(0);
            decimal ntotal = Convert.ToDecimal(((IDictionary<string, object>)queryParams)["npretotal"]);

            dt.Columns.Add("ye",typeof(decimal));
            dt.Columns.Add("nye",typeof(decimal));

            // Rows are walked in the order returned. With pretotal 100 and rows (addtotal 50,
            // rectotal 20) then (0, 40), ye becomes 130 and then 90. nye follows the same rule on
            // the n-prefixed columns starting from npretotal.
            foreach (DataRow row in dt.Rows)
            {
                addtotal =Convert.ToDecimal(row["addtotal"])-Convert.ToDecimal(row["rectotal"]);
                total += addtotal;
                row["ye"] = total;

                naddtotal = Convert.ToDecimal(row["naddtotal"])-Convert.ToDecimal(row["nrectotal"]);
                ntotal+= naddtotal;
                row["nye"] = ntotal;
            }
            return dt;
        }

        /// <summary>
        /// addtotal and rectotal are always summed. The n-prefixed pair is summed only when a
        /// nonzero cid was passed or SysData.IsForeignCurrency is off; a missing cid counts as 0.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("addtotal");
            items.Add("rectotal");
            if (queryParams.GetValue<int>("cid", 0) != 0 ||!SysData.IsForeignCurrency)
            {
                items.Add("naddtotal");
                items.Add("nrectotal");
            }
        }
    }

    #region 职员日期往来账收入/支出
    /// <summary>
    /// 查询费用表
    /// </summary>
    [NeedLogin]
    public class EmployeeIncExpListBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string startdate = AppUtils.DateToStr(((IDictionary<string, object>)base.PageParams)["startdate"]);
            string enddate = AppUtils.DateToStr(((IDictionary<string, object>)base.PageParams)["enddate"]);
            string type = ((IDictionary<string, object>)base.PageParams)["type"].ToString();
            string dbname = ((IDictionary<string, object>)base.PageParams)["dbname"].ToString();
            base.Context["saleDisDataSource"] = new QueryPTypeSaleListPagerSource(base.PageParams);
            base.Context["startdate"] = startdate;
            base.Context["enddate"] = enddate;
            base.Context["type"] = type;
            // Only the exact value income gives the income title; any other type value gives the
            // expense title.
            base.Context["title"] = ((IDictionary<string, object>)base.PageParams)["type"].ToString() == "income" ? "收入" : "费用支出";
            string atypeTitle = string.Empty;
            bool dVisible = false;bool bVisible = false;bool aVisible = false; bool eVisible = false;
            // Each known dbname sets its title, turns on exactly one visibility flag and names the
            // parent id parameter; TypeIdField is etypeid in every case. An unrecognized dbname
            // leaves the title empty, all four flags false, and neither ParentIdParam nor
            // TypeIdField set.
            switch (dbname)
            {
                case "department":
                    atypeTitle = "部门"; dVisible = true;
                    base.Context["ParentIdParam"] = "dtypeid";
                    base.Context["TypeIdField"] = "etypeid";
                    break;
                case "btype":
                    atypeTitle = "单位"; bVisible = true;
                    base.Context["ParentIdParam"] = "btypeid";
                    base.Context["TypeIdField"] = "etypeid";
                    break;
                case "areatype":
                    atypeTitle = "地区"; aVisible = true;
                    base.Context["ParentIdParam"] = "artypeid";
                    base.Context["TypeIdField"] = "etypeid";
                    break;
                case "employee":
                    atypeTitle = "职员";
                    base.Context["ParentIdParam"] = "etypeid";
                    base.Context["TypeIdField"] = "etypeid";
                    eVisible = true;
                    break;
            }
            base.Context["atypeTitle"] = atypeTitle;
            base.Context["dbname"] = dbname;
            base.Context["aVisible"] = aVisible;
            base.Context["bVisible"] = bVisible;
            base.Context["dVisible"] = dVisible;
            base.Context["eVisible"] = eVisible;
            // explainVisible holds only for areatype outside the QP product, and QPVisible only
            // for employee inside it.
            base.Context["explainVisible"] = (AppUtils.productName != "QP" && dbname == "areatype");
            base.Context["QPVisible"] = (AppUtils.productName == "QP" && dbname == "employee"); 
        }
    }
    #endregion
}
