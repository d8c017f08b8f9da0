/*
 * Drives an employee profit report page. Initialize puts empty InComeData and OutPayData entries
 * and the branch id into PageParams, then hands that same PageParams object to the report data
 * source, so the data source reads whatever the client later stores under those keys. CheckConfig
 * lets the page ask whether a branch has any EmployeeAtype rows. The data source delegates row
 * loading to its helper. ExpandColumns builds an income column group followed by an expense column
 * group, and the data fields are numbered total1, total2 and so on in one sequence across both
 * groups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Carpa;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Account
{

    public class EmployeeProfitReportService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["title"] = "职员创利报表";
            // These start as empty strings, not lists, so ExpandColumns sees no list and falls
            // back to the EmployeeAtype rows until the client replaces the value with a list.
            this.PageParams.Add("InComeData", "");
            this.PageParams.Add("OutPayData", "");
            this.PageParams.Add("ctypeid", AppUtils.UserInfo.BranchID.ToString());
            // The data source keeps a reference to PageParams rather than a copy, so entries added
            // before or after this line are visible to it.
            this.Context["EmployeeProfitReportDataSource"] = new EmployeeProfitReportDataSource(this.PageParams);
            this.Context["enablePrint"] = UserLimit.ZYCLBB_DY;
            IHashObject ho = new HashObject();
            ho["StartDate"] = AppUtils.CheckMonthProcDate();
            ho["Enddate"] = AppUtils.GetCruDate();
            // Operators with IsJmOperator get their own branch as the default; everyone else gets
            // the fixed id "00001" and the fixed name on the next line.
            ho["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            ho["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
            this.Context["info"] = ho;
        }

        [WebMethod]
        public bool CheckConfig(string ctypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.AddParameter("@branchid", ctypeid);
                    // Only whether any row exists matters here; a branch with at least one
                    // EmployeeAtype row counts as configured.
                    DataTable dt = dbHelper.ExecuteSQL("select 1 from EmployeeAtype where branchid = @branchid ORDER BY AtypeId");
                    if (dt.Rows.Count == 0)
                        return false;
                    else
                        return true;
                }
                catch
                {
                    // Any database error is reported as false, the same result as a branch with no
                    // rows.
                    return false;
                }
            }
        }
    }

    [Serializable]
    public class EmployeeProfitReportDataSource : Galbenia.XiWa.Script.XWDbPagerDataSource, IPagerDataColumnExpands
    {
        /// <summary>
        /// Holds the table from the most recent DoQuery.
        /// </summary>
        private DataTable dt;
        private IList tempInComeData;
        private IList tempOutPayData;
        public EmployeeProfitReportDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            EmployeeProfitReportDataSourceHelper helper = new EmployeeProfitReportDataSourceHelper(dbHelper);
            dt = helper.DoQuery(queryParams);
            return dt;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // This adds a summary for every column except the first one and the last one, counting
            // by TableColumnCount. For example, with TableColumnCount 5, it adds columns 1 to 3.
            // The local dt hides the field of the same name.
            if (this.QueryData.Columns.Count > 1)
            {
                DataTable dt = this.QueryData;
                for (int i = 1; i < this.TableColumnCount - 1; i++)
                {
                    string Agroup = dt.Columns[i].ColumnName;
                    items.Add(Agroup);
                }
            }
            // These three totals are added in every case, even when the loop above adds nothing.
            items.Add("insum");
            items.Add("outsum");
            items.Add("prosum");
        }

        public void ExpandColumns(ColumnExpandInfoList list)
        {
            ColumnExpandInfo _In = new ColumnExpandInfo();
            ColumnExpandInfo _Out = new ColumnExpandInfo();
            int totalNumber = 1;
            // A value that is not an IList, such as the initial empty string, becomes an empty
            // list and leads to the database fallback below.
            IList inComeData = this.queryParams["InComeData"] as IList ?? new ArrayList();
            IList outPayData = this.queryParams["OutPayData"] as IList ?? new ArrayList();
            tempInComeData = inComeData;
            tempOutPayData = outPayData;

            _In.Name = "InExpandColumn";
            _Out.Name = "OutExpandColumn";

            if (inComeData.Count != 0)
            {
                foreach (IHashObject ho in inComeData)//收入
                {
                    // Only entries with selected equal to 1 get a column. For example, two
                    // selected income items give total1 and total2, then insum.
                    if ((int)ho["selected"] == 1) { _In.Captions.Add(ho["fullname"].ToString()); _In.DataFields.Add("total" + totalNumber.ToString()); totalNumber++; }
                }
                _In.Captions.Add("收入合计");//在设置显示的收入科目之后，把收入合计加在最后一栏
                _In.DataFields.Add("insum");
            }
            else
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    try
                    {
                        dbHelper.AddParameter("@branchid", queryParams["ctypeid"].ToString());
                        // typeid 0 rows form the income group, in AtypeId order;
                        // SelectSubjectService.SaveAtype writes the income selection with typeid
                        // 0.
                        DataTable dt = dbHelper.ExecuteSQL("select * from EmployeeAtype where typeid = 0 and branchid = @branchid ORDER BY AtypeId");
                        foreach (DataRow row in dt.Rows)
                        {
                            _In.Captions.Add(Convert.ToString(row["fullname"]));
                            _In.DataFields.Add("total" + totalNumber.ToString());
                            totalNumber++;
                        }
                        _In.Captions.Add("收入合计");//在设置显示的收入科目之后，把收入合计加在最后一栏
                        _In.DataFields.Add("insum");
                    }
                    catch
                    {
                        throw;
                    }
                }
            }

            // totalNumber is not reset here, so the expense fields follow the income fields. With
            // two income columns, the first expense field is total3.
            if (outPayData.Count != 0)
            {
                foreach (IHashObject ho in outPayData)//支出
                {
                    if ((int)ho["selected"] == 1) { _Out.Captions.Add(ho["fullname"].ToString()); _Out.DataFields.Add("total" + totalNumber.ToString()); totalNumber++; }
                }
                _Out.Captions.Add("支出合计");//在设置显示的支出科目之后，把支出合计加在最后一栏
                _Out.DataFields.Add("outsum");
            }
            else
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    try
                    {
                        dbHelper.AddParameter("@branchid", queryParams["ctypeid"].ToString());
                        // typeid 1 rows are the expense subjects that SaveAtype writes from
                        // Outpaydata.
                        DataTable dt = dbHelper.ExecuteSQL("select * from EmployeeAtype where typeid = 1 and branchid = @branchid ORDER BY AtypeId");
                        foreach (DataRow row in dt.Rows)
                        {
                            _Out.Captions.Add(Convert.ToString(row["fullname"]));
                            _Out.DataFields.Add("total" + totalNumber.ToString());
                            totalNumber++;
                        }
                        _Out.Captions.Add("支出合计");//在设置显示的支出科目之后，把支出合计加在最后一栏
                        _Out.DataFields.Add("outsum");
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
            // The income group is added first and the expense group second, the same order as the
            // field numbering.
            list.Add(_In);
            list.Add(_Out);
        }
    }
}
