/*
 * Builds the context for a multi-column account report page. BindData fills the header values,
 * then GetDataSource picks one of four report procedures from the account's FLAG and the isori
 * parameter, and the first table it returns becomes the list. Either GetOriDynCols or
 * GetSelfDynCols then calls Web_QueryMulColAccount for the per-item debit/credit values and an
 * overall direction label; the original-currency path also gets a currency column map. Finally the
 * report's second table is turned into a caption-to-code map for the dynamic columns. All queries
 * are driven by PageParams.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class AcMulColumnService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            //单位名称、帐期
            BindData();
            //表格数据
            DataTable[] o = GetDataSource(base.PageParams);
            // The report procedure must return at least two tables: index 0 holds the rows shown
            // in the list and index 1 holds the dynamic column definitions read below.
            Context["list"] = o[0];
            // The comparison ignores case, so "True" or "TRUE" selects original-currency mode; any
            // other text, such as "1" or "false", takes the home-currency branch.
            if (base.PageParams.GetValue<string>("isori").ToLower().Equals("true"))
            {
                //币种
                GetOriDynCols();

                // Each row maps its fullname caption to its usercode; for example, a row with
                // fullname "X" and usercode "01" gives temp["X"] = "01".
                DataTable dt = o[1];
                IHashObject temp = new HashObject();
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                        temp[row["fullname"].ToString()] = row["usercode"];
                    Context["oridyncol"] = temp;
                }
                else
                {
                    // When there are no dynamic columns, a single "null" → "null" entry is stored
                    // so the page still receives a non-empty map under the same key.
                    temp["null"] = "null";
                    Context["oridyncol"] = temp;
                }
            }
            else
            {
                GetSelfDynCols();

                DataTable dt = o[1];
                IHashObject temp = new HashObject();
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                        temp[row["fullname"].ToString()] = row["usercode"];
                    Context["selfdyncol"] = temp;
                }
                else
                {
                    // Same placeholder as in the original-currency branch, so "selfdyncol" is
                    // never an empty map.
                    temp["null"] = "null";
                    Context["selfdyncol"] = temp;
                }

            }
        }

        /// <summary>
        /// 单位名称、帐期
        /// </summary>
        private void BindData()
        {
            Context["branch"] = PageParams["sfullname"];

            // For example, start 3 and end 5 give "<year>年第3-5期", while start 3 and end 3 give
            // "<year>年第3期".
            string bperiod = PageParams["fperiodstart"].ToString();
            string eperiod = PageParams["fperiodend"].ToString();
            string year = PageParams["year"].ToString();
            if (bperiod.Equals(eperiod))
                Context["period"] = year + "年第" + bperiod + "期";
            else
                Context["period"] = year + "年第" + bperiod + "-" + eperiod + "期";
            // The helper is created before the try block, so the finally block only disposes it
            // once it exists.
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                dbHelper.AddParameter("@assistid", PageParams.GetValue<string>("assistid"));
                // The account label is the account's usercode joined directly to its fullname,
                // found through the multi-column account row that has this assistid.
                Context["accountname"] = dbHelper.ExecuteScalerSQL(
                    "SELECT a.USERCODE+a.FULLNAME FROM AC_ACCOUNT a JOIN AC_MULCOLUMNACCOUNT b ON a.STYPEID=b.STYPEID and a.TYPEID=b.ATYPEID WHERE ASSISTID=@assistid"
                    );
                // SYSROW = 1 marks the home-currency row whose name is shown as "selfcid".
                Context["selfcid"] = dbHelper.ExecuteScalerSQL("SELECT FULLNAME FROM AC_CURRENCY WHERE SYSROW=1").ToString();
            }
            finally
            {
                if (dbHelper != null)
                    dbHelper.Dispose();
            }
        }

        /// <summary>
        /// 获得上机位币种动态列
        /// </summary>
        private void GetSelfDynCols()
        {
            // Runs Web_QueryMulColAccount with the page parameters; table 1 gives each item's fdc
            // value keyed by usercode, and table 3 decides the overall direction label.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable[] ds = dbHelper.ExecuteProcedureEx("Web_QueryMulColAccount", PageParams);
                IHashObject dyn = new HashObject();
                foreach (DataRow row in ds[1].Rows)
                    dyn[row["usercode"].ToString()] = row["fdc"].ToString();

                Context["itemfdc"] = dyn;

                bool a = false;
                bool b = false;
                // A "0" row sets "所有" and leaves at once. Otherwise, seeing both "1" and "-1"
                // gives "所有", only "1" gives "借", and everything else gives "贷", including only
                // "-1", no rows, or unknown values. For example, rows 1 and 1 give "借", and rows
                // -1 and 1 give "所有".
                foreach (DataRow item in ds[3].Rows)
                {
                    if (item["fdc"].ToString().Equals("0"))
                    {
                        Context["fdc"] = "所有";
                        return;
                    }
                    if (item["fdc"].ToString().Equals("1"))
                        a = true;
                    if (item["fdc"].ToString().Equals("-1"))
                        b = true;
                }
                if (a && b)
                    Context["fdc"] = "所有";
                else
                    if (a)
                        Context["fdc"] = "借";
                    else
                        Context["fdc"] = "贷";

            }
        }

        /// <summary>
        /// 获得原币币种动态列
        /// </summary>
        private void GetOriDynCols()
        {
            // Same procedure and same direction logic as GetSelfDynCols, but it also publishes
            // table 2 as a currency map under "ciddyncol".
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable[] ds = dbHelper.ExecuteProcedureEx("Web_QueryMulColAccount", PageParams);
                IHashObject dyn = new HashObject();
                foreach (DataRow row in ds[1].Rows)
                    dyn[row["usercode"].ToString()] = row["fdc"].ToString();

                Context["itemfdc"] = dyn;

                IHashObject curr = new HashObject();
                // Maps each currency's fullname to its usercode, in the same way as the dynamic
                // column map in Initialize.
                foreach (DataRow row in ds[2].Rows)
                    curr[row["fullname"].ToString()] = row["usercode"];

                Context["ciddyncol"] = curr;

                bool a = false;
                bool b = false;
                foreach (DataRow item in ds[3].Rows)
                {
                    if (item["fdc"].ToString().Equals("0"))
                    {
                        Context["fdc"] = "所有";
                        return;
                    }
                    if (item["fdc"].ToString().Equals("1"))
                        a = true;
                    if (item["fdc"].ToString().Equals("-1"))
                        b = true;
                }
                if (a && b)
                    Context["fdc"] = "所有";
                else
                    if (a)
                        Context["fdc"] = "借";
                    else
                        Context["fdc"] = "贷";

            }
        }

        /// <summary>
        /// 获得报表数据源
        /// </summary>
        private DataTable[] GetDataSource(IHashObject o)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@assistid", o.GetValue<string>("assistid"));
                // FLAG "1" selects the plain query procedure; any other FLAG value selects the
                // assist variant of the procedure.
                string flag = dbHelper.ExecuteScalerSQL(
                    "SELECT FLAG FROM AC_MULCOLUMNACCOUNT WHERE ASSISTID=@assistid"
                ).ToString();
                // The two-element array is replaced in every branch by whatever the chosen
                // procedure returns.
                DataTable[] rs = new DataTable[2];
                // The operator id is written into the parameter hash before the call so the
                // procedure receives it as chvOperatorID.
                o["chvOperatorID"] = UserInfo.UserID;
                if (o.GetValue<string>("isori").ToLower().Equals("true"))
                {
                    if (flag.Equals("1"))
                        rs = dbHelper.ExecuteProcedureEx("Web_MulColOriQuery", o);
                    else
                        rs = dbHelper.ExecuteProcedureEx("Web_MulColOriAssistQuery", o);
                }
                else
                {
                    if (flag.Equals("1"))
                        rs = dbHelper.ExecuteProcedureEx("Web_MulColSelfQuery", o);
                    else
                        rs = dbHelper.ExecuteProcedureEx("Web_MulColSelfAssistQuery", o);
                }
                return rs;
            }
        }
    }
}
