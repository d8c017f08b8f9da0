/*
 * Serves the bill statistics report. Initialize builds a paged data source and sets Context flags
 * and labels that choose, by showItem, which quantity, price and amount columns are shown. The
 * data source maps page filters to procedure argument names. On each query its helper runs
 * Gp_QueryAllBillExList, adds formatted text columns whose contents depend on the bill type, and
 * reports through showhj whether any amount was masked. AddSummaryItems reads the showhj value
 * left by the latest DoQuery, which starts at 1, to decide whether money totals are shown or
 * masked with "****".
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;
using System.Data;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class BillIndexStatReportListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["BillIndexStatReportListDataSource"] = new BillIndexStatReportListDataSource(PageParams);
            SetContext(PageParams);
        }

        private bool GetShowLine(CarpaServer.Common.BillType billtype)
        {
            CarpaServer.Common.BillType[] billTypeList ={ 
                                                            BillType.FIXED_DEPRECIATION_VCHTYPE,//固定资产折旧
                                                            BillType.EXPENSE_HAPPEN_VCHTYPE,//费用发生单
                                                            BillType.EXPENSE_ALLOCATE_VCHTYPE,//费用分摊单
                                                            BillType.OTHER_INCOME_VCHTYPE,//其他收入
                                                            BillType.EXPENSE_CASH_VCHTYPE,//费用单
                                                            BillType.GATHERING_VCHTYPE,//收款单
                                                            BillType.PAYMENT_VCHTYPE,//付款单
                                                            BillType.MONEY_CHANGE_VCHTYPE,//货币转换单
                                                            BillType.EXPENSE_VCHTYPE,//费用支出
                                                            BillType.FIXED_BUY_VCHTYPE,//固定资产采购单
                                                            BillType.FIXED_SALE_VCHTYPE,//固定资产销售单
                                                            BillType.PREGATHER_VCHTYPE,//预收款单
                                                            BillType.PREPAY_VCHTYPE ,//预付款单
                                                            BillType.ACCOUNT_CREDENCE_VCHTYPE //记账凭证
                                                            };
            for (int i = 0; i < billTypeList.Length; i++)
            {
                if (billtype == billTypeList[i])
                {
                    return false; 
                }
            }
            return true;
        }

        /// <summary>
        /// 设置报表列显示方式
        /// </summary>
        /// <param name="PageParams"></param>
        private void SetContext(IHashObject PageParams)
        {
            // Bill types 78, 5 and 10 hide the line column and every other value shows it;
            // Convert.ToInt32 turns a null value into 0, so a missing billtype shows the line.
            int billtype = Convert.ToInt32(PageParams["billtype"]);
            bool showline = true;
            if (billtype == 78 ||
                billtype == 5 ||
                billtype == 10)
            {
                showline = false;
            }

            this.Context["showline"] = showline;

            // At most one of show1 to show8 is true; for example showItem 4 sets show4 true and
            // the other seven false, and a value outside 1 to 8 leaves all eight false.
            for (int i = 1; i <= 8; i++)
            {
                if (Convert.ToInt32(PageParams["showItem"]) == i)
                    this.Context["show" + i] = true;
                else
                    this.Context["show" + i] = false;
            }

            this.Context["showItem"] = PageParams["showItem"].ToString();
            this.Context["repname"] = PageParams["repname"].ToString();

            //显示数量
            bool showqty = false;
            bool showrqty = false;
            bool showcqty = false;
            bool showprice = false;
            bool showtotal = false;
            bool showntotal = false;
            bool showtaxtotal = false;
            //文字显示
            string cprice = "单价";
            string ctotal = "金额";
            string ctaxtotal = "金额";

            // The flags form a table keyed by showItem: qty for 1, 2, 3 and 7; rqty and cqty for 4
            // and 8; price and tax total for 1 and 2; net total for 1 and 3; plain total for 5 and
            // 6. For example showItem 2 turns on only showqty, showprice and showtaxtotal.
            if (AppUtils.ListContains("1,2,3,7", PageParams["showItem"].ToString())) showqty = true;
            if (AppUtils.ListContains("4,8", PageParams["showItem"].ToString()))
            {
                showrqty = true;
                showcqty = true;
            }
            if (AppUtils.ListContains("1,2", PageParams["showItem"].ToString()))
            {
                showprice = true;
                showtaxtotal = true;
            }
            if (AppUtils.ListContains("1,3", PageParams["showItem"].ToString())) showntotal = true;
            if (AppUtils.ListContains("5,6", PageParams["showItem"].ToString())) showtotal = true;

            // Only showItem 1 relabels the price and amount columns with pre-tax wording and
            // labels the tax total column as the price-plus-tax sum; every other item keeps the
            // generic labels.
            if (Convert.ToInt32(PageParams["showItem"]) == 1)
            {
                cprice = "税前单价";
                ctotal = "税前金额";
                ctaxtotal = "价税合计";
            }

            this.Context["showqty"] = showqty;
            this.Context["showrqty"] = showrqty;
            this.Context["showcqty"] = showcqty;
            this.Context["showprice"] = showprice;
            this.Context["showtotal"] = showtotal;
            this.Context["showntotal"] = showntotal;
            this.Context["showtaxtotal"] = showtaxtotal;
            this.Context["cprice"] = cprice;
            this.Context["ctotal"] = ctotal;
            this.Context["ctaxtotal"] = ctaxtotal;
        }
    }

    #region ErpScript Component

    /// <summary>
    /// Summary description for BillIndexStatReportListDataSource.
    /// </summary>
    [Serializable]
    public class BillIndexStatReportListDataSource : XWDbPagerDataSource
    {
        //是否显示合计
        private int showhj = 1;

        public BillIndexStatReportListDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            // The page's parameter object is shared, so these keys are written into PageParams
            // itself. Each filter id is repeated under the argument name the procedure expects,
            // and IFCheck is fixed to "t".
            this.queryParams = pageParams;

            this.queryParams["chvOperatorID"] = UserInfo.UserID;
            this.queryParams["VchType"] = queryParams["billtype"];
            this.queryParams["BeginDate"] = queryParams["startdate"];
            this.queryParams["Parid"] = queryParams["typeid"];
            this.queryParams["chvBtypeName"] = queryParams["btypeid"];
            this.queryParams["chvEtypeName"] = queryParams["etypeid"];
            this.queryParams["chvKtypeName"] = queryParams["ktypeid"];
            this.queryParams["IFCheck"] = "t";
            this.queryParams["chvKtypeName2"] = queryParams["ktypeid1"];
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            BillIndexStatReportListDataSourceHelper helper = new BillIndexStatReportListDataSourceHelper(dbHelper);
            // showhj is passed as out so that the masking result of this query stays on the data
            // source for AddSummaryItems to read later.
            return helper.DoQuery(queryParams, out showhj);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Summary columns follow the same showItem groups as the visible columns. When showhj
            // is 0, money totals are added with "****" as the second argument, while quantity
            // totals are always added plainly. Items 5 and 6 add the same total, 7 and 8 add only
            // quantities, and any other value adds nothing.
            switch (Convert.ToInt32(queryParams["showItem"]))
            {
                case 1:
                    items.Add("qty");
                    if (showhj == 0)
                    {
                        items.Add("ntotal", "****");
                        items.Add("ntaxtotal", "****");
                    }
                    else
                    {
                        items.Add("ntotal");
                        items.Add("ntaxtotal");
                    }
                    break;
                case 2:
                    items.Add("qty");

                    if (showhj == 0)
                        items.Add("ntaxtotal", "****");
                    else
                        items.Add("ntaxtotal");
                    break;
                case 3:
                    items.Add("qty");
                    if (showhj == 0)
                        items.Add("ntotal", "****");
                    else
                        items.Add("ntotal");
                    break;
                case 4:
                    items.Add("rqty");
                    items.Add("cqty");
                    if (showhj == 0)
                    {
                        items.Add("nrtotal", "****");
                        items.Add("nctotal", "****");
                    }
                    else
                    {
                        items.Add("nrtotal");
                        items.Add("nctotal");
                    }
                    break;
                case 5:
                    if (showhj == 0)
                        items.Add("total", "****");
                    else
                        items.Add("total");
                    break;
                case 6:
                    if (showhj == 0)
                        items.Add("total", "****");
                    else
                        items.Add("total");
                    break;
                case 7:
                    items.Add("qty");
                    break;
                case 8:
                    items.Add("rqty");
                    items.Add("cqty");
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Summary description for BillIndexStatReportListDataSourceHelper.
    /// </summary>
    public class BillIndexStatReportListDataSourceHelper
    {
        private DbHelper dbHelper;

        public BillIndexStatReportListDataSourceHelper(DbHelper dbHelper)
        {
            // The timeout is set on the caller's DbHelper before it is stored, so the longer value
            // also applies to every later command run through that helper.
            dbHelper.CommandTimeout = 2000;
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams, out int showhj)
        {
            // The dictionary is converted to the IHashObject form that ExecuteProcedure takes, and
            // billtype and showItem are read from the original dictionary and passed on as
            // integers.
            IHashObject PageParams = AppUtils.TranIDicToHash((IDictionary<string, object>)queryParams);
            return this.GetResultTable(AppUtilsFunction.ExecuteProcedure("Gp_QueryAllBillExList", PageParams), Convert.ToInt32(queryParams["billtype"]), Convert.ToInt32(queryParams["showItem"]), out showhj);
        }

        /// <summary>
        /// 计算单价，金额，税额
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataTable GetResultTable(DataTable dt, int billtype, int showItem, out int showhj)
        {
            // showhj starts at 1 and is set to 0 as soon as any row has an amount replaced by
            // "****"; nothing sets it back to 1 within the loop.
            showhj = 1;
            int billType = billtype;
            bool haswjMony = Limit.LIMIT_CHECKCOSTPRICE;//有无密码查看成本
            int Gridtype = UserConfig.Gridtype;//表格类型

            // The five added columns are typed as string so that one cell can hold either a
            // formatted number or the "****" mask.
            dt.Columns.Add("nprice", typeof(string));
            dt.Columns.Add("ntotal", typeof(string));
            dt.Columns.Add("ntaxtotal", typeof(string));
            dt.Columns.Add("nrtotal", typeof(string));
            dt.Columns.Add("nctotal", typeof(string));

            foreach (DataRow dr in dt.Rows)
            {
                // The bill type is the same for every row, so all rows take the same branches, and
                // a type outside every group leaves the new columns DBNull. In this first group,
                // types 34, 6, 144 and 146 mask price and amounts when the user lacks the
                // cost-view permission, while the other types always show them.
                if (AppUtils.ListContains("11,45,34,6,140,142,144,146,191,197,196", billType.ToString()))
                {
                    if (AppUtils.ListContains("34,6,144,146", billType.ToString()))
                    {
                        if (haswjMony)
                        {
                            // Math.Abs drops the sign before formatting, with precision argument 4
                            // for price and 2 for amounts; for example a total of -125.5 is
                            // formatted from 125.5.
                            dr["nprice"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(dr["price"])), 4);
                            dr["ntotal"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(dr["total"])), 2);
                            dr["ntaxtotal"] = AppUtils.FormatNumberZero(Convert.ToDecimal(Math.Abs(Convert.ToDecimal(dr["taxtotal"]))), 2);
                        }
                        else
                        {
                            dr["nprice"] = "****";
                            dr["ntotal"] = "****";
                            dr["ntaxtotal"] = "****";
                            showhj = 0;
                        }
                    }
                    else
                    {
                        dr["nprice"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(dr["price"])), 4);
                        dr["ntotal"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(dr["total"])), 2);
                        dr["ntaxtotal"] = AppUtils.FormatNumberZero(Convert.ToDecimal(Math.Abs(Convert.ToDecimal(dr["taxtotal"]))), 2);
                    }
                }
                // Types 305 and 178 take the price from price2 without Math.Abs, fill only nprice
                // and ntaxtotal, and are never masked; they overwrite any value set by the first
                // group.
                if (AppUtils.ListContains("305,178", billType.ToString()))
                {
                    dr["nprice"] = AppUtils.FormatNumberZero(dr["price2"], 4);
                    dr["ntaxtotal"] = AppUtils.FormatNumberZero(Convert.ToDecimal(Math.Abs(Convert.ToDecimal(dr["taxtotal"]))), 2);
                }
                // These types fill only ntotal, which is masked and clears showhj when cost
                // viewing is not allowed.
                if (AppUtils.ListContains("9,14,57,139,126,188,201,202", billType.ToString()))
                {
                    if (haswjMony)
                        dr["ntotal"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(dr["total"])), 2);
                    else
                    {
                        dr["ntotal"] = "****";
                        showhj = 0;
                    }
                }

                // Types 148 to 151 and 187 keep the sign of total because Math.Abs is not applied,
                // and they are never masked.
                if (AppUtils.ListContains("148,149,150,151,187", billType.ToString()))
                {
                    dr["ntotal"] = AppUtils.FormatNumberZero(Convert.ToDecimal(dr["total"]), 2);
                }
                // These types fill nrtotal and nctotal from rtotal and ctotal. Without cost
                // permission they are masked, except type 160, which always shows them and leaves
                // showhj unchanged.
                if (AppUtils.ListContains("17,21,16,155,160,161,157", billType.ToString()))
                {
                    if (haswjMony)
                    {
                        dr["nrtotal"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(dr["rtotal"])), 2);
                        dr["nctotal"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(dr["ctotal"])), 2);
                    }
                    else
                    {
                        if (billType == 160)
                        {
                            dr["nrtotal"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(dr["rtotal"])), 2);
                            dr["nctotal"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(dr["ctotal"])), 2);
                        }
                        else
                        {
                            dr["nrtotal"] = "****";
                            dr["nctotal"] = "****";
                            showhj = 0;
                        }
                    }
                }
            }
            return dt;
        }
    }

    #endregion ErpScript Component
}
