/*
 * Shows running receivable and payable balances for one business unit (btypeid). Initialize first
 * calls GetPreTotal, which runs Gp_GetPreTotal for the opening totals. It puts formatted copies
 * into Context and writes the raw decimals back into PageParams. That same PageParams object then
 * becomes the query parameters of ArApAnsiDetailDataSource. The data source's helper runs
 * Web_ArApAnsiDetail and adds running-balance columns that start from those opening totals. It
 * also adds display columns that blank repeated bill headers. GetPreTotal must therefore run
 * before the data source is built.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using System.Data;
using System.Web;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class ArApAnsiDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // GetPreTotal writes into PageParams itself. The keys it sets, such as showredword and
            // cid, are still present when the data source is built.
            IHashObject ob = GetPreTotal(PageParams);

            Context["pretotal"] = AppUtils.FormatNumberZero(ob.GetValue<decimal>("pretotal"), 2);
            Context["npretotal"] = AppUtils.FormatNumberZero(ob.GetValue<decimal>("npretotal"), 2);
            // The unformatted decimals are stored so that GetResultTable can read them as starting
            // balances.
            PageParams["pretotal"] = ob.GetValue<decimal>("pretotal");
            PageParams["npretotal"] = ob.GetValue<decimal>("npretotal");

            Context["artotal"] = AppUtils.FormatNumberZero(ob.GetValue<decimal>("artotal"), 2);
            Context["nartotal"] = AppUtils.FormatNumberZero(ob.GetValue<decimal>("nartotal"), 2);
            PageParams["artotal"] = ob.GetValue<decimal>("artotal");
            PageParams["nartotal"] = ob.GetValue<decimal>("nartotal");

            Context["aptotal"] = AppUtils.FormatNumberZero(ob.GetValue<decimal>("aptotal"), 2);
            Context["naptotal"] = AppUtils.FormatNumberZero(ob.GetValue<decimal>("naptotal"), 2);
            PageParams["aptotal"] = ob.GetValue<decimal>("aptotal");
            PageParams["naptotal"] = ob.GetValue<decimal>("naptotal");

            // A missing btypeid page parameter makes ToString throw here.
            Context["btypename"] = AppUtils.GetBaseFullName("btype", PageParams["btypeid"].ToString());

            Context["ArApAnsiDetailDataSource"] = new ArApAnsiDetailDataSource(PageParams);
            Context["billTypes"] = AppUtils.GetBillTypeList();
            Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
        }

        [WebMethod]
        public IHashObject GetPreTotal(IHashObject queryParams) {
            // The six total keys are seeded with decimal zero before the procedure call.
            // Initialize reads the totals from the returned object, not from these seeds.
            queryParams["showredword"] = "0";
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams.CheckSetValue("stypeid", "");
            queryParams["pretotal"] = new Decimal(0);
            queryParams["npretotal"] = new Decimal(0);
            queryParams["artotal"] = new Decimal(0);
            queryParams["nartotal"] = new Decimal(0);
            queryParams["aptotal"] = new Decimal(0);
            queryParams["naptotal"] = new Decimal(0);
            // cid defaults to the string "0" when absent.
            queryParams["cid"] = queryParams.GetValue<string>("cid", "0");
            
            IHashObject ob = AppUtilsFunction.ExecuteOutputParameterProcedure("Gp_GetPreTotal", queryParams);
            return ob;
        }
    }

    [Serializable]
    public class ArApAnsiDetailDataSource : XWDbPagerDataSource
    {
        public ArApAnsiDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {

            // Shares the PageParams instance, so the opening totals stored by Initialize reach
            // GetResultTable.
            queryParams = pageParams;
            queryParams["showredword"] = "0";
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams.CheckSetValue("stypeid", "");
            queryParams["expensetoar"] = SysData.expensetoar;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            ArApAnsiDetailDataSourceHelper dataSourceHelper = new ArApAnsiDetailDataSourceHelper(dbHelper);
            return dataSourceHelper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("arreduce");
            items.Add("aradd");
            items.Add("apreduce");
            items.Add("apadd");

            // The n-prefixed summaries are included when a cid other than 0 is chosen or foreign
            // currency is off. With foreign currency on and cid 0, they are left out.
            if (queryParams.GetValue<int>("cid",0) != 0 || !SysData.IsForeignCurrency)
            {
                items.Add("narreduce");
                items.Add("naradd");
                items.Add("napreduce");
                items.Add("napadd");
            }
        }
    }

    public class ArApAnsiDetailDataSourceHelper
    {
        DbHelper dbHelper;

        public ArApAnsiDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            DataTable dt = GetResultTable(AppUtilsFunction.ExecuteProcedure("Web_ArApAnsiDetail", queryParams), queryParams);
            return dt;
        }

        /// <summary>
        /// Fills the display columns nbilldate, ncomment, nbillcode and nbilltype. A red-word row,
        /// or the first row of a new billnumberid, shows its header and becomes the current bill. A
        /// further row of the same bill shows the header only when the overall row index i is a
        /// multiple of UserDeRowCount, and otherwise gets blanks. For example, with UserDeRowCount
        /// 5 and one bill spanning rows 3 to 8: row 3 shows, row 4 is blank, row 5 shows, and rows
        /// 6 to 8 are blank. A UserDeRowCount of 0 makes the modulo throw.
        /// </summary>
        private void HandBillType(decimal i, DataRow row, ref string stempBillnumberid)
        {
            //每张单据的条数
            decimal queryParamsdecimal = (decimal)UserInfo.UserDeRowCount;
            string billnumberid = row["billnumberid"].ToString();
            if (row["redword"].ToString() != "0" || stempBillnumberid != billnumberid)
            {
                row["nbilldate"] = AppUtils.DateToStr(row["billdate"]);
                row["ncomment"] = row["comment"];
                row["nbillcode"] = row["billcode"];
                row["nbilltype"] = row["billtype"];
                stempBillnumberid = billnumberid;
            }
            else
                if (row["redword"].ToString() == "0" && stempBillnumberid == billnumberid)
                {
                    if (i % queryParamsdecimal == 0)
                    {
                        row["nbilldate"] = AppUtils.DateToStr(row["billdate"]);
                        row["ncomment"] = row["comment"];
                        row["nbillcode"] = row["billcode"];
                        row["nbilltype"] = row["billtype"];
                    }
                    else
                    {
                        row["nbilldate"] = "";
                        row["ncomment"] = "";
                        row["nbillcode"] = "";
                        row["nbilltype"] = "";
                    }
                }
        }

        /// <summary>
        /// Adds six decimal balance columns and four string display columns. It then walks the rows
        /// in procedure order, keeping running deltas from the opening totals in queryParams.
        /// Example: with artotal 100, row 1 has aradd 50 and arreduce 20, so artotal1 is 30 and
        /// ystotal is 130. Row 2 has arreduce 10, so ystotal is 120. yetotal is pretotal plus
        /// (artotal1 - aptotal1). The n-prefixed columns follow the same scheme from the n totals.
        /// </summary>
        public DataTable GetResultTable(DataTable dt, IHashObject queryParams)
        {
            decimal i = 0;
            string stempBillnumberid = "";
            decimal artotal = queryParams.GetValue<decimal>("artotal");
            decimal aptotal = queryParams.GetValue<decimal>("aptotal");
            decimal pretotal = queryParams.GetValue<decimal>("pretotal");

            decimal nartotal = queryParams.GetValue<decimal>("nartotal");
            decimal naptotal = queryParams.GetValue<decimal>("naptotal");
            decimal npretotal = queryParams.GetValue<decimal>("npretotal");

            decimal artotal1 = new decimal(0);
            decimal aptotal1 = new decimal(0);
            decimal pretotal1 = new decimal(0);
            decimal aradd = new decimal(0);
            decimal arreduce = new decimal(0);
            decimal apreduce = new decimal(0);
            decimal apadd = new decimal(0);

            decimal nartotal1 = new decimal(0);
            decimal naptotal1 = new decimal(0);
            decimal npretotal1 = new decimal(0);
            decimal naradd1 = new decimal(0);
            decimal narreduce1 = new decimal(0);
            decimal napreduce1 = new decimal(0);
            decimal napadd1 = new decimal(0);

            // Adding a column the procedure already returned would throw a duplicate-name error.
            dt.Columns.Add("ystotal", typeof(decimal));
            dt.Columns.Add("yftotal", typeof(decimal));
            dt.Columns.Add("yetotal", typeof(decimal));
            dt.Columns.Add("nystotal", typeof(decimal));
            dt.Columns.Add("nyftotal", typeof(decimal));
            dt.Columns.Add("nyetotal", typeof(decimal));


            dt.Columns.Add("nbilldate", typeof(string));
            dt.Columns.Add("ncomment", typeof(string));
            dt.Columns.Add("nbillcode", typeof(string));
            dt.Columns.Add("nbilltype", typeof(string));

            foreach (DataRow row in dt.Rows)
            {
                // i is still the zero-based index of this row here, so the first row always
                // satisfies i % n == 0.
                HandBillType(i, row, ref stempBillnumberid);
                // A DBNull or empty cell reads as 0. Other values are unboxed directly and must
                // already be decimal.
                aradd = (string.IsNullOrEmpty(row["aradd"].ToString()) ? new decimal(0) : (decimal)row["aradd"]);
                arreduce = (string.IsNullOrEmpty(row["arreduce"].ToString()) ? new decimal(0) : (decimal)row["arreduce"]);
                apadd = (string.IsNullOrEmpty(row["apadd"].ToString()) ? new decimal(0) : (decimal)row["apadd"]);
                apreduce = (string.IsNullOrEmpty(row["apreduce"].ToString()) ? new decimal(0) : (decimal)row["apreduce"]);

                naradd1 = (string.IsNullOrEmpty(row["naradd"].ToString()) ? new decimal(0) : (decimal)row["naradd"]);
                narreduce1 = (string.IsNullOrEmpty(row["narreduce"].ToString()) ? new decimal(0) : (decimal)row["narreduce"]);
                napadd1 = (string.IsNullOrEmpty(row["napadd"].ToString()) ? new decimal(0) : (decimal)row["napadd"]);
                napreduce1 = (string.IsNullOrEmpty(row["napreduce"].ToString()) ? new decimal(0) : (decimal)row["napreduce"]);

                artotal1 = artotal1 + aradd - arreduce;
                aptotal1 = aptotal1 + apadd - apreduce;
                pretotal1 = artotal1 - aptotal1;

                nartotal1 = nartotal1 + naradd1 - narreduce1;
                naptotal1 = naptotal1 + napadd1 - napreduce1;
                npretotal1 = nartotal1 - naptotal1;

                row["ystotal"] = artotal + artotal1;
                row["yftotal"] = aptotal + aptotal1;
                row["yetotal"] = pretotal + pretotal1;

                row["nystotal"] = nartotal + nartotal1;
                row["nyftotal"] = naptotal + naptotal1;
                row["nyetotal"] = npretotal + npretotal1;

                i++;
            }
            return dt;

        }

    }
}
