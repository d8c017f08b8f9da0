/*
 * Supplies a report data source. Each query reads its parameters, resets the base class's field
 * lists to three groups of quantity and amount columns plus their companion columns, has the
 * helper build the table, and caches the table before returning it. The helper names its columns
 * to match those lists, so the names in InitField and in the helper's DoQuery must stay in step.
 * The helper's initSource then adds assist columns and, when requested, product category level
 * columns, all derived from ptypeid.
 */
namespace CarpaServer.Report
{
    using Galbenia.Web.Script;
    using CarpaServer.DbPage;
    using CarpaServer.SysUtils;
    using System;
    using System.Data;

    [Serializable, DelayQuery]
    public class BranchSellAnalysisDataSource : DrpDbPagerDataSource, IReportTemplate
    {
        public BranchSellAnalysisDataSource() : base(AppUtils.UserInfo.ConnectionString)
        {
        }

        /// <summary>
        /// Order matters: InitField runs before the helper so the base class knows which columns
        /// are quantities (xl0, je0 and so on, declared decimal in the helper) and which are
        /// carried along as other fields.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            IHashObject queryData = this.QueryParams(this.queryParams);
            InitField(queryData);
            BranchSellAnalysisDataSourceHelper helper = new BranchSellAnalysisDataSourceHelper(dbHelper);
            DataTable table = helper.DoQuery(queryData);
            this.CacheDataTable(table);
            return table;
        }

        public override object GetQueryParams()
        {
            return base.GetQueryParams();
        }

        /// <summary>
        /// Every field list is cleared first so a repeated query keeps no fields from an earlier
        /// run; the default subtotal is branchid_bcusercode.
        /// </summary>
        private void InitField(IHashObject queryData)
        {
            this.ClearDimensionField();
            this.ClearAssistantKeyFields();
            this.ClearOtherFields();
            this.ClearQtyFields();
            this.ClearTotalFields();
            this.AddQtyField("xl0");
            this.AddQtyField("je0");
            this.AddQtyField("xl1");
            this.AddQtyField("je1");
            this.AddQtyField("xl2");
            this.AddQtyField("je2");
            this.AddOtherField("branchid");
            this.AddOtherField("ptypeid");
            this.AddOtherField("xlb0");
            this.AddOtherField("jj0");
            this.AddOtherField("jeb0");
            this.AddOtherField("xlb1");
            this.AddOtherField("jj1");
            this.AddOtherField("jeb1");
            this.AddOtherField("xlb2");
            this.AddOtherField("jj2");
            this.AddOtherField("jeb2");
            this.SetDefaultSubTotalField("branchid_bcusercode");
        }

        /// <summary>
        /// Builds a new object on each read, with printing and the previous and next buttons all
        /// enabled whatever the user's rights.
        /// </summary>
        public IHashObject ReportPowerList
        {
            get
            {
                IHashObject powerList = new HashObject();
                powerList.Add("ReportPrintEnable", true);
                powerList.Add("preBtn", true);
                powerList.Add("nextBtn", true);
                return powerList;
            }
        }
    }

    public class BranchSellAnalysisDataSourceHelper
    {
        private DbHelper dbHelper;

        public BranchSellAnalysisDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Builds the table in memory: the xl and je columns of the three groups are typed decimal
        /// and the rest are untyped. Two rows sharing one ptypeid are added before initSource
        /// extends the table.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            DataTable table = new DataTable();
            table.Columns.Add("branchid");
            table.Columns.Add("ptypeid");
            table.Columns.Add("xl0", typeof(decimal));
            table.Columns.Add("xlb0");
            table.Columns.Add("jj0");
            table.Columns.Add("je0", typeof(decimal));
            table.Columns.Add("jeb0");
            table.Columns.Add("xl1", typeof(decimal));
            table.Columns.Add("xlb1");
            table.Columns.Add("jj1");
            table.Columns.Add("je1", typeof(decimal));
            table.Columns.Add("jeb1");
            table.Columns.Add("xl2", typeof(decimal));
            table.Columns.Add("xlb2");
            table.Columns.Add("jj2");
            table.Columns.Add("je2", typeof(decimal));
            table.Columns.Add("jeb2");
            DataRow row = table.NewRow();
            row["branchid"] = "0000100002";
            row["ptypeid"] = "00004";
            row["xl0"] = 11M;
            row["xlb0"] = 11;
            row["jj0"] = 11;
            row["je0"] = 11M;
            row["jeb0"] = 11;
            row["xl1"] = 21M;
            row["xlb1"] = 21;
            row["jj1"] = 21;
            row["je1"] = 21M;
            row["jeb1"] = 21;
            row["xl2"] = 31M;
            row["xlb2"] = 31;
            row["jj2"] = 31;
            row["je2"] = 31M;
            row["jeb2"] = 31;
            DataRow row2 = table.NewRow();
            row2["branchid"] = "0000100001";
            row2["ptypeid"] = "00004";
            row2["xl0"] = 11M;
            row2["xlb0"] = 11;
            row2["jj0"] = 11;
            row2["je0"] = 11M;
            row2["jeb0"] = 11;
            row2["xl1"] = 21M;
            row2["xlb1"] = 21;
            row2["jj1"] = 21;
            row2["je1"] = 21M;
            row2["jeb1"] = 21;
            row2["xl2"] = 31M;
            row2["xlb2"] = 31;
            row2["jj2"] = 31;
            row2["je2"] = 31M;
            row2["jeb2"] = 31;
            table.Rows.Add(row);
            table.Rows.Add(row2);

            return this.initSource(table, queryParams);
        }

        /// <summary>
        /// Returns the table unchanged when it has no ptypeid column, because every column added
        /// below is derived from it.
        /// </summary>
        private DataTable initSource(DataTable dt, IHashObject queryParams)
        {
            string dlistfield = queryParams.GetValue<string>("dlistfield");
            if (!dt.Columns.Contains("ptypeid"))
            {
                return dt;
            }
            // Adds assist1 through assist8 (i runs 1 to 8) and fills each with the row's ptypeid,
            // so any assist grouping falls back to the product id.
            for (int i = 1; i < 9; i++)
            {
                dt.Columns.Add("assist" + i);
            }
            foreach (DataRow row in dt.Rows)
            {
                for (int i = 1; i < 9; i++)
                {
                    row["assist" + i] = row["ptypeid"];
                }
            }
            // Category columns are built only when dlistfield mentions ptypecategory. The
            // ptypecategory value is a comma list of levels with empty entries dropped: for "1,3"
            // the columns are ptypeid1 and ptypeid2, filled through AppUtils.Left with lengths 5
            // and 15. With no levels, a single ptypeid1 uses length 5.
            if (queryParams.GetValue<string>("dlistfield", "").IndexOf("ptypecategory") >= 0)
            {
                string[] strArray = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                if (strArray.Length > 0)
                {
                    int index = 1;
                    foreach (string str2 in strArray)
                    {
                        dt.Columns.Add("ptypeid" + index);
                        index++;
                    }
                }
                else
                {
                    dt.Columns.Add("ptypeid1");
                }
                foreach (DataRow row in dt.Rows)
                {
                    if (strArray.Length > 0)
                    {
                        for (int i = 1; i <= strArray.Length; i++)
                        {
                            // Each level must parse as an integer, otherwise Convert.ToInt32
                            // throws a FormatException.
                            row["ptypeid" + i] = AppUtils.Left(row["ptypeid"].ToString(), Convert.ToInt32(strArray[i - 1]) * 5);
                        }
                    }
                    else
                    {
                        row["ptypeid1"] = AppUtils.Left(row["ptypeid"].ToString(), 5);
                    }
                }
            }
            return dt;
        }

        private string RemoveFields(string fieldlists)
        {
            if ((fieldlists.IndexOf("ptypeid") == -1) && ((fieldlists.IndexOf("assist") != -1) || (fieldlists.IndexOf("ptypecategory") != -1)))
                fieldlists = string.Format("{0}{1}", "ptypeid,", fieldlists);
            if (fieldlists.IndexOf("ptypecategory") >= 0)
            {
                fieldlists = fieldlists.Replace("ptypecategory", "");
            }
            for (int i = 1; i <= 8; i++)
            {
                fieldlists = fieldlists.Replace(string.Format("{0}{1}{2}", "assist", i, ","), "");
            }
            fieldlists = fieldlists.Trim(new char[] { ',' });
            return fieldlists;
        }
    }
}
