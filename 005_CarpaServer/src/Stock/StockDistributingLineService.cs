/*
 * Builds the stock distribution-line report, with one column group per customer. Initialize reads
 * a three-character display format from distributingshowformat (defaulting to "011") and stores
 * each digit in the page parameters as fzsl, cbjj and cbje. It also combines each digit with the
 * operator's bill authority to set column visibility. The data source pages through
 * Web_QueryStockDistributingLine, or fetches every row through the print-all procedure when
 * reporting. It gets its totals from a separate total procedure. ExpandColumn reads the table that
 * DoQuery stored, so DoQuery must run first on the same instance. It uses the stored format digits
 * to step through the customer column groups.
 */
namespace CarpaServer.Stock
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    using CarpaServer.Service;
    using CarpaServer;
    using System;
    using System.Collections.Generic;
    using System.Data;

    [NeedLogin]
    public class StockDistributingLineService : PageService
    {  
        public override void Initialize()
        {
            base.Initialize();

            string format = this.GetFormatString();

            // The three digits in order control auxiliary quantity, average cost price and cost
            // amount. The format must be at least three characters long, or Substring throws.
            base.PageParams["fzsl"] = format.Substring(0,1);

            base.PageParams["cbjj"] = format.Substring(1,1);

            base.PageParams["cbje"] = format.Substring(2, 1);


            // The button is hidden only when showptypeinfo is exactly "0".
            base.Context["btnSxVisible"] = base.PageParams["showptypeinfo"].ToString() == "0" ? false : true;
            base.Context["showAssignUnit"] = true;
            StockDistributingLineDataSource dataSource = new StockDistributingLineDataSource(base.PageParams);
            base.Context["StockDistributingLineDataSource"] = dataSource;

            // Cost figures are masked with "****" for operators without the cost-price limit.
            base.Context["replaceText"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";

            OperatorBillAuthority authority = new OperatorBillAuthority(UserInfo.UserID, "stockDistributing");
            base.Context["dwgxVisible"] = authority.CanShow("dwgx") && UserConfig.IfUsePUnitRate;//是否显示单位
            // Each column is shown only when the authority allows it and its format digit is "1".
            // With the default "011", auxiliary quantity is hidden, while price and total are
            // shown if permitted.
            base.Context["fzslVisible"] = authority.CanShow("fzsl") && format.Substring(0, 1) == "1";//是否显示辅助数量
            base.Context["priceVisible"] = authority.CanShow("price") && format.Substring(1, 1) == "1";//是否显示成本均价
            base.Context["totalVisible"] = authority.CanShow("total") && format.Substring(2, 1) == "1";//是否显示成本金额
            base.Context["shownqty"] = UserConfig.DoubleUnit;
        }
        private string GetFormatString()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable table = dbHelper.ExecuteSQL("select value from distributingshowformat");
                // With no stored format, auxiliary quantity is off and both cost columns are on.
                // Otherwise the first row's value is used.
                if (table.Rows.Count == 0) return "011";

                return table.Rows[0]["value"].ToString();
            }
        }
    }

    [Serializable]
    public class StockDistributingLineDataSource
        : Galbenia.XiWa.Script.XWSpPagerDataSource, IPagerDataColumnExpand
    {
        /// <summary>
        /// Customer column groups begin at column index 11 of the result table. The index counts
        /// columns after DoQuery has removed the ptypeid column.
        /// </summary>
        const int cCustomerColumnStartIndex = 11;


        [NonSerialized]
        private DataTable table = null;
        public StockDistributingLineDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.FieldNameIgnoreCase = false;

            this.queryParams = pageParams;

            // These are the defaults for the first query: stock page 1, zero-quantity rows hidden,
            // the current operator and unit conversion mode 3.
            this.queryParams["intBpageNo"] = 1;
            this.queryParams["showzeroqty"] = "0";
            this.queryParams["OperatorID"] = UserInfo.UserID;
            this.queryParams["unitconvert"] = 3;
        }

        #region 查询方法
        protected override DataTable DoQuery(DbHelper dbHelper,
            int first, int count)
        {
            try
            {
                // The selected product id is sent as PTypeIdMx, while Ptypeid is sent empty. The
                // warehouse and entry code are also copied into the parameter names the procedure
                // expects.
                this.queryParams["PTypeIdMx"] = this.queryParams["ptypeid"];
                this.queryParams["Ptypeid"] = "";
                this.queryParams["GoFlag"] = 1;
                this.queryParams["Flag"] = 1;
                this.queryParams["INDEX"] = 1;//客户在此条线上库存的仓库数
                this.queryParams["Sort"] = "ASC";

                this.queryParams["srcKTypeId"] = this.queryParams["ktypeid"];
                this.queryParams["szEntryCode"] = this.queryParams["entrycode"];
                string procName;
                if (this.IsReporting)
                {
                    // When reporting, the page size is large enough to return every row in a
                    // single page.
                    this.queryParams["PageRows"] = 9999999; //要多少数据给多少数据
                    this.queryParams["GoPageNo"] = 1;
                    this.queryParams["StockPageNo"] = 1;
                    procName = "Web_QueryStockDistributingLinePrintAll";
                }
                else
                {
                    this.queryParams["PageRows"] = UserInfo.UserDeRowCount;
                    // This turns the zero-based first row into a one-based page number. For
                    // example, first=40 with 20 rows per page gives ceiling(41/20) = 3, and
                    // first=0 gives page 1.
                    this.queryParams["pageNo"] = (int)Math.Ceiling((first + 1) / (decimal)UserInfo.UserDeRowCount);
                    this.queryParams["StockPageNo"] = this.queryParams["intBpageNo"];

                    procName = "Web_QueryStockDistributingLine";
                }

                this.table = dbHelper.ExecuteProcedure(procName, this.queryParams);

                // The ptypeid column is dropped before the table is returned. This removal is why
                // the customer start index counts from the reduced column set.
                this.table.Columns.Remove("ptypeid");

                return this.table;
            }
            catch
            {
                // Any failure is replaced by a generic "system error, please check" exception,
                // including a missing ptypeid column or a zero rows-per-page value. The original
                // exception is not kept.
                throw new Exception("系统执行出错，请检查!");
            }          
        }

        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            IHashObject sum = new HashObject();

            // The arguments are positional, so their order must match the parameter order of
            // Web_QueryStockDistributingLineCalTotal.
            DataTable pagetable = dbHelper.ExecuteProcedure("Web_QueryStockDistributingLineCalTotal", new object[]{
                    UserInfo.UserID, 
                    this.queryParams["ptypeid"],
                    this.queryParams["usercode"],
                    this.queryParams["fullname"],
                    14,
                    this.queryParams["showzeroqty"],
                    this.queryParams["intBpageNo"],
                    this.queryParams["ktypeid"],
                    1,
                    this.queryParams["entrycode"],
                    this.queryParams["stypeid"],
                    this.queryParams["unitconvert"]
            });

            // When the total procedure returns no rows, or its 总页数 value is zero or less, the item
            // count is 0 and the sum is empty.
            if (!(pagetable.Rows.Count > 0))
            {
                itemCount = 0;
                return sum;
            }

            DataRow itemCountRow = pagetable.Rows[0];

            itemCount = Convert.ToInt32(itemCountRow["总页数"]);
            if (!(itemCount > 0))
                return sum;

            // The first two columns are skipped. Every later column of the first row becomes a sum
            // entry keyed by its column name.
            for (int i = 2; i < pagetable.Columns.Count; i++)
            {
                sum[pagetable.Columns[i].ColumnName] = pagetable.Rows[0][pagetable.Columns[i].ColumnName];
            }

            return sum;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // The customer count comes from the kcount parameter. Convert.ToInt32 turns a null
            // value into 0.
            items.Add("_customercount", Convert.ToInt32(this.queryParams["kcount"])); //合计客户数量

            IHashObject sum = this.GetSumData();
            foreach (KeyValuePair<string, object> item in sum)
            {
                items.Add(item.Key, item.Value);
            }
        }
        #endregion

        #region IPagerDataColumnExpand 成员

        /// <summary>显示客户列</summary>
        public void ExpandColumn(ColumnExpandInfo info)
        {
            info.Name = "Customer";

            // Each customer's group width is the sum of the three format digits plus one. With
            // "011" the width is 3, so the loop reads columns 11, 14, 17 and so on.
            int colCount = int.Parse(this.queryParams["fzsl"].ToString()) + int.Parse(this.queryParams["cbjj"].ToString()) + int.Parse(this.queryParams["cbje"].ToString()) + 1;

            for (int i = cCustomerColumnStartIndex; i < this.TableColumnCount; i += colCount)
            {
                string currentColName = this.table.Columns[i].ColumnName;
                // The last four characters of the column name are removed to get the customer
                // name. For example, "A账面库存" gives "A". Empty or repeated names are skipped.
                currentColName = currentColName.Substring(0, currentColName.Length - 4);
                if (info.Captions.Contains(currentColName) || string.Equals(currentColName, string.Empty))
                    continue;

                info.Captions.Add(currentColName);
                info.DataFields.Add(currentColName + "账面库存");
                // The 浮动数量 field is added when double units are on or when not reporting. The
                // other four fields are always added, whatever the format digits say.
                if (UserConfig.DoubleUnit || !this.IsReporting)
                {
                    info.DataFields.Add(currentColName + "浮动数量");
                }
                info.DataFields.Add(currentColName + "辅助数量");
                info.DataFields.Add(currentColName + "成本均价");
                info.DataFields.Add(currentColName + "成本金额");
            }
        }
        #endregion

        public int GetCargoidCount(Galbenia.Web.Script.IHashObject queryparams)
        {
            IHashObject OutputParameters = new HashObject();

            // Runs the paging procedure only to read its colCount output parameter, which is the
            // value returned.
            DataTable pageTable = AppUtilsFunction.ExecuteProcedureAndOutputParameter("Web_QueryStockDistributingLine", queryparams, out OutputParameters);

            return OutputParameters.GetValue<int>("colCount");
        }
    }
}
