/*
 * Builds a paged sales-distribution report whose customer columns are expanded in groups of three.
 * The constructor fixes the procedure's arguments in the page parameters. DoQuery runs
 * web_saledistributing, adds a sonnum flag to each row and records the counts that DoSum and
 * AddSummaryItems report. ExpandColumn reads the columns of the table that DoQuery stored, so
 * DoQuery must have run on the same instance first.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
namespace CarpaServer.Sale
{
    [NeedLogin]
    public class SaleHzFxService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["SaleHzFxDataSource"] = new SaleHzFxDataSource(this.PageParams);
        }
    }


    [Serializable]
    public class SaleHzFxDataSource : XWSpPagerDataSource, IPagerDataColumnExpand,IPagerDataSourceSupportsShowAll
    {
        /// <summary>
        /// Not serialized, so after deserialization it stays null until DoQuery runs again.
        /// </summary>
        [NonSerialized]
        public System.Data.DataTable table;
        public int intBillCount = 0;
        public int sumCount = 0;
        private const int cCustomerColumnStartIndex = 3;

        public SaleHzFxDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.FieldNameIgnoreCase = false;
            queryParams = pageParams;
            queryParams["mPageNo"] = 1;
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["flag"] = "2";
            queryParams["intPageSize"] = 10;
            if (!UserConfig.BtypeAll)
                queryParams["btypeid"] = "00001";
            else
                queryParams["btypeid"] = "00000";
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            // first and count are not passed on; the procedure receives the whole queryParams
            // dictionary.
            table = dbHelper.ExecuteProcedure("web_saledistributing", queryParams); 
            table.Columns.Add("sonnum", typeof(int));

            intBillCount = 0;
            sumCount = 0;
            foreach (System.Data.DataRow row in table.Rows)
            {
                if (row["片区"].ToString() != "合计")
                {
                    // sonnum is 1 when GetBaseSonTypeId returns an empty string for the row's 片区
                    // value, and 0 otherwise.
                    row["sonnum"] = AppUtils.GetBaseSonTypeId("btype", row["片区"].ToString(), " and 1=1") == "" ? 1 : 0;
                }
                else
                {
                    row["sonnum"] = 0;
                    sumCount = Convert.ToInt32(row["Btypeid"]);
                }
            }
            if (table.Rows.Count > 0)
                intBillCount = table.Rows.Count - 1;
            return table;
        }

        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            IHashObject sumValues = new HashObject();
            itemCount = intBillCount;
            return sumValues;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("_customercount", Convert.ToInt32(sumCount));
        }

        public void ExpandColumn(ColumnExpandInfo info)
        {
            info.Name = "Customer";
            // Example: with 12 columns, i takes the values 3 and 6 and stops before 9, so the last
            // three columns are never read. Each group's caption is its first column's name with
            // the last two characters cut off.
            for (int i = cCustomerColumnStartIndex; i < table.Columns.Count - 3; i += 3)
            {
                string columnName = table.Columns[i].ColumnName;
                columnName = columnName.Substring(0, columnName.Length - 2);
                if (info.Captions.Contains(columnName))
                    continue;
                info.Captions.Add(columnName);
                info.DataFields.Add(columnName + "数量");
                info.DataFields.Add(columnName + "金额");
                info.DataFields.Add(columnName + "比例");
            }
        }
    }
}
