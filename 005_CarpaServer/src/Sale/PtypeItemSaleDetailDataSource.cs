/*
 * Supplies the rows for a brand sales detail report. The constructor maps page parameters onto the
 * stored procedure's parameters and fills in defaults. DoQuery hands them to
 * PtypeItemSaleDetailHelper, which runs Web_QueryPtypeItemSaleBuyDetail. FormatData then rewrites
 * the signs of the totals and splits qty into separate in and out columns. AddSummaryItems lists
 * the columns the pager totals, and some of these exist only after FormatData adds them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Common;
using CarpaServer.Service;
using System.Data.SqlClient;
using Galbenia.XiWa.Script;

namespace CarpaServer.Sale
{
    /// <summary>
    /// 数据源
    /// </summary>
    [Serializable]
    public class PtypeItemSaleDetailDataSource : XWDbPagerDataSource
    {
        /// <summary>
        ///  构造函数
        /// </summary>
        /// <param name="pageParams"></param>
        public PtypeItemSaleDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
		{
			// The page parameters object is changed in place.
			this.queryParams = pageParams;
            // btypeid must be present, because ToString on a missing value throws. An empty value
            // becomes "0", and dealbtypeid below follows the same rule.
            this.queryParams["btypeid"] = string.IsNullOrEmpty(this.queryParams["btypeid"].ToString())? "0" : this.queryParams["btypeid"];
            this.queryParams["dealbtypeid"] = string.IsNullOrEmpty(this.queryParams["dealbtypeid"].ToString()) ? "0" : this.queryParams["dealbtypeid"];
            this.queryParams.CheckSetValue("sortfield", "");
            this.queryParams.CheckSetValue("sorttype", "");
            //-----------------------------
            this.queryParams["OperatorID"] = UserInfo.UserID;
            this.queryParams["atypeid"] = "0000100001";
            // Copies the page's parid and dates into the parameter names the procedure expects.
            this.queryParams["ptypeid"] = this.queryParams["parid"];
            this.queryParams["BeginDate"] = this.queryParams["startdate"];
            this.queryParams["EndDate"] = this.queryParams["enddate"];
            this.queryParams["cmode"] = "B";
            this.queryParams["PreQty"] = 0m;
            this.queryParams["PreTotal"] = 0m;
            this.queryParams["inttype"] = 1;
            // The sort type is sent as orderby.
            this.queryParams["orderby"] = this.queryParams["sorttype"];
            // Reads billType with a capital T and stores it as billtype, using "0" when it is
            // empty.
            this.queryParams["billtype"] = string.IsNullOrEmpty(this.queryParams.GetValue<string>("billType")) ? "0" : this.queryParams["billType"];
            this.queryParams["item_id"] = string.IsNullOrEmpty(this.queryParams.GetValue<string>("item_id")) ? "" : this.queryParams["item_id"];
            this.queryParams["iscombined"] = "";
            this.queryParams["dtypeid"] = string.IsNullOrEmpty(this.queryParams.GetValue<string>("dtypeid")) ? "" : this.queryParams["dtypeid"];
		}

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="dbHelper">数据库访问器</param>
        /// <returns></returns>
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            PtypeItemSaleDetailHelper Helper = new PtypeItemSaleDetailHelper(dbHelper);
            return Helper.DoQuery(this.queryParams);
        }
      
        /// <summary>
        /// 统计
        /// </summary>
        /// <param name="items"></param>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // outqty, inqty, ninqty, noutqty, finqty and foutqty are added by FormatData; total
            // and ntotal come from the procedure.
            items.Add("inqty");
            items.Add("outqty");
            items.Add("total");
            items.Add("ninqty");
            items.Add("noutqty");
            items.Add("ntotal");
            items.Add("finqty");
            items.Add("foutqty");
        }

    }
    /// <summary>
    /// 帮助类
    /// </summary>
    public class PtypeItemSaleDetailHelper
    {
        /// <summary>
        ///  数据库访问类
        /// </summary>
        private DbHelper dbHelper;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper"></param>
        public PtypeItemSaleDetailHelper(Galbenia.Web.Script.DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// 获取该仓库所有商品信息 
        /// </summary>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        public DataTable DoQuery(IHashObject queryParams)
        {
            IHashObject output = new HashObject();
            DataTable gridTable = new DataTable();
            // The procedure's output parameters are collected but not used.
            gridTable = AppUtilsFunction.ExecuteProcedureAndOutputParameter("Web_QueryPtypeItemSaleBuyDetail", queryParams, out output);
            return FormatData(gridTable);
        }
        /// <summary>
        /// 格式化导出的数据
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        private DataTable FormatData(DataTable table)
        {
            // outqty and inqty are decimal columns. The four added after them have no type, so
            // they are string columns that hold the decimals as text.
            table.Columns.Add("outqty", typeof(decimal));
            table.Columns.Add("inqty", typeof(decimal));
            table.Columns.Add("ninqty");
            table.Columns.Add("noutqty");
            table.Columns.Add("finqty");
            table.Columns.Add("foutqty");
            foreach (DataRow dr in table.Rows)
            {
                // Bill type 45 always gets negative totals: 120 and -120 both become -120 before
                // formatting to 2 decimals.
                if (dr["billtype"].ToString() == "45")
                {
                    dr["total"] = AppUtils.FormatNumberZero(-Math.Abs(Convert.ToDecimal(dr["total"])), 2);
                    dr["ntotal"] = AppUtils.FormatNumberZero(-Math.Abs(Convert.ToDecimal(dr["ntotal"])), 2);

                }
                else if (dr["billtype"].ToString() == "160")
                {
                    // Bill type 160 flips the sign: 50 becomes -50 and -50 becomes 50. Zero
                    // becomes negative zero before formatting.
                    if (Convert.ToDecimal(dr["total"]) >= 0)
                    {
                        dr["total"] = AppUtils.FormatNumberZero(-Math.Abs(Convert.ToDecimal(dr["total"])), 2);
                        dr["ntotal"] = AppUtils.FormatNumberZero(-Math.Abs(Convert.ToDecimal(dr["ntotal"])), 2);

                    }
                    else
                    {
                        dr["total"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(dr["total"])), 2);
                        dr["ntotal"] =  AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(dr["ntotal"])), 2);
                    }
                }
                else
                {
                    // Every other bill type gets positive totals.
                    dr["total"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(dr["total"])), 2);
                    dr["ntotal"] = AppUtils.FormatNumberZero(Math.Abs(Convert.ToDecimal(dr["ntotal"])), 2);

                }

                // Positive qty fills the in columns and clears the out columns. For qty 12 and
                // rate 4, inqty is 12 and ninqty is 3, while finqty is the absolute nqty. A DBNull
                // rate counts as 1, and a rate of 0 throws DivideByZeroException.
                if (Convert.ToDecimal(dr["qty"]) > 0)
                {
                    dr["outqty"] = DBNull.Value;
                    dr["noutqty"] = DBNull.Value;
                    dr["foutqty"] = DBNull.Value;
                    dr["inqty"] = Math.Abs(Convert.ToDecimal(dr["qty"]));
                    dr["ninqty"] = Math.Abs(Convert.ToDecimal(dr["qty"])) / Convert.ToDecimal(((dr["rate"] is DBNull) ? 1 : dr["rate"]));
                    dr["finqty"] = Math.Abs(Convert.ToDecimal(dr["nqty"]));

                }
                else
                {
                   // qty of zero or less lands here. For qty -8 and rate 2, outqty is 8 and
                   // noutqty is 4, so a zero qty gives outqty 0.
                   dr["finqty"] = DBNull.Value;
                    dr["inqty"] = DBNull.Value;
                    dr["ninqty"] = DBNull.Value;
                    dr["outqty"] = Math.Abs(Convert.ToDecimal(dr["qty"]));
                    dr["noutqty"] = Math.Abs(Convert.ToDecimal(dr["qty"])) / Convert.ToDecimal(((dr["rate"] is DBNull) ? 1 : dr["rate"]));
                    dr["foutqty"] = Math.Abs(Convert.ToDecimal(dr["nqty"]));

                }



            }
            return table;

        }


    }
}
