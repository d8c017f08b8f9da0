/*
 * Shows the detail rows of one invoice statistic entry together with a header about the bill and
 * the product. Initialize puts an InVoiceMxDataSource built from the page parameters into Context.
 * SetConext then looks up the product and the bill and formats the totals, and Init picks the
 * label for the product column. The data source picks its procedure by whether a ptypeid was
 * given, and adds taxtotal and ntaxtotal summary sums.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using CarpaServer.Common;
using Galbenia.XiWa;


namespace CarpaServer.Invoice
{
    #region Service
    [NeedLogin]
    public class InVoiceKpTjMxQueryBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["InVoiceMxDataSource"] = new InVoiceMxDataSource(base.PageParams);
            SetConext(base.PageParams);
            Init(base.PageParams);
        }

        private void Init(IHashObject PageParams)
        {
            int flag = PageParams.GetValue<int>("flag", 0);
            // The label is "项目" only when flag is 1 and the product name is "QP"; in every other
            // case it is "商品".
            base.Context["isPtype"] = flag == 1 && AppUtils.productName == "QP" ? "项目" : "商品";
        }

        private void SetConext(IHashObject PageParams)
        {
            HashObject array = new HashObject();
            // Convert.ToDecimal turns a null total into 0; a non-numeric string throws.
            decimal ktotal = Convert.ToDecimal(PageParams["ktotal"]);
            decimal dtotal = Convert.ToDecimal(PageParams["dtotal"]);
            // type, billnumberid and ptypeid must be present and non-null, because ToString is
            // called on each value.
            string type = PageParams["type"].ToString();
            string billnumberid = PageParams["billnumberid"].ToString();
            string ptypeid = PageParams["ptypeid"].ToString();
            string usercode = string.Empty;
            string fullname = string.Empty;
            string billDate = string.Empty;
            string billCode = string.Empty;
            decimal preferenceMoney = 0;
            bool ptypeVisible = false;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The product lookup runs only for a non-empty ptypeid, and flag 1 switches it to
                // QP_RepairItems. ptypeVisible becomes true even when no row is found, leaving the
                // code and name empty.
                if (!string.IsNullOrEmpty(ptypeid))
                {
                    string sql="select usercode,fullname from ptype where typeid ='" + ptypeid.Replace("'", "''") + "'";
                    if (PageParams.GetValue<int>("flag", 0) == 1)
                    {
                        sql = "select usercode,fullname from QP_RepairItems where typeid ='" + ptypeid.Replace("'", "''") + "'";
                    }
                    DataRow r0 = dbHelper.ExecuteFirstRowSQL(sql);
                    if (r0 != null)
                    {
                        usercode = r0["usercode"].ToString();
                        fullname = r0["fullname"].ToString();
                    }
                    ptypeVisible = true;
                }
                // The SQL rounds preferencemoney to two decimals. If no bill matches, the date and
                // code stay empty and the amount stays 0.
                DataRow r1 = dbHelper.ExecuteFirstRowSQL("select billtype,billdate,billcode,Convert(numeric(18,2),preferencemoney) as preferencemoney from billindex where billnumberid ='" + billnumberid.Replace("'", "''") + "'");
                if (r1 != null)
                {
                    preferenceMoney = Convert.ToDecimal(r1["preferencemoney"]);
                    billDate = AppUtils.DateToStr(r1["billdate"]);
                    billCode = r1["billcode"].ToString();
                    // For bill types "45" and "6" the amount is shown with its sign flipped, so
                    // 12.50 is displayed as -12.50.
                    if (r1["billtype"].ToString() == "45" || r1["billtype"].ToString() == "6")
                    {
                        preferenceMoney = -preferenceMoney;
                    }
                }
            }
            base.Context["billDate"] = billDate;
            base.Context["billCode"] = billCode;
            base.Context["kTotal"] = AppUtils.FormatNumberZero(ktotal,2);
             //判断是否是采购单 检查用户是否有权限看到
            base.Context["dTotal"] = (!Limit.LIMIT_CHECKCOSTPRICE && type == "buy") ? "****" : AppUtils.FormatNumberZero(dtotal,2);
            base.Context["preferenceMoney"] = AppUtils.FormatNumberZero(preferenceMoney,2);
            base.Context["userCode"] = usercode;
            base.Context["fullName"] = fullname;
            base.Context["ptypeVisible"] = ptypeVisible;
            base.Context["billVisible"] = type == "sale"? Limit.LIMIT_INVOICE_SALEBILLVIEW : Limit.LIMIT_INVOICE_BUYBILLVIEW;
            //按钮访问控制 客户端采购价密码输入
            base.Context["passWordText"] = (!Limit.LIMIT_CHECKCOSTPRICE && type == "buy") ? "****" : "";

            // obj is always an empty hash here.
            base.Context["obj"] = array;
        }
    }
    #endregion

    #region 数据源

    [Serializable]
    public class InVoiceMxDataSource : XWDbPagerDataSource
    {
        public InVoiceMxDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            queryParams["chvOperator"] = UserInfo.UserID;
        }

        /// <summary>
        /// An empty ptypeid selects Web_XsCgHkQueryMxBill; otherwise Web_XsCgFpTjQueryMxBill. The
        /// whole page-parameter set, including chvOperator, is passed to the procedure.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            string procName = "Web_XsCgFpTjQueryMxBill";
            if (string.IsNullOrEmpty(queryParams["ptypeid"].ToString()))
            {
                procName = "Web_XsCgHkQueryMxBill";
            }
            return AppUtilsFunction.ExecuteProcedure(procName, queryParams);
        }
        /// <summary>
        /// The grid totals these two columns.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("taxtotal");
            items.Add("ntaxtotal");
        }
    }
    #endregion
}
