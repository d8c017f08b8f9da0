/*
 * Configures a report that compares purchases by supplier and product on top of
 * ReportTemplateAction. It names the stored procedure, defines the columns and sets the default
 * query conditions. Before each refresh it shows only the listed statistic columns, and it masks
 * amount columns when the user lacks the CBCK permission. It reorders the supplier and product
 * columns by searchtype and fills the chart axis selectors. Two grid events complete the setup:
 * Loaded limits the visible dimensions to supplier and product, and BeforeDataBind merges repeated
 * cells in visible dimension columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using DalreMex.Base;
using CarpaClient.SysUtils;
using DalreMex.SysUtils;
namespace CarpaClient.Report
{
    /// <summary>
    /// 供应商商品采购对比
    /// </summary>
    [Carpa.Serializable("CarpaClient.Report.SupplierGoodsCompareAction")]
    public class SupplierGoodsCompareAction : ReportTemplateAction
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            // The handlers are attached after base initialization, once Grid is available.
            base.Initialize();

            Grid.BeforeDataBind += Grid_BeforeDataBind;
            Grid.Loaded += Grid_Loaded;
        }
        /// <summary>
        /// 存储过程名即要调用的命令名
        /// </summary>
        protected override string DataProcName
        {
            get
            {
                // The base class uses this name as the command that fetches the report rows.
                return "FZSupplierGoodsCompare";
            }
        }
        //初始化报表列对象集合
        protected override void InitRptGridColumns(XWGrid grid)
        {
            // The supplier and product base-info columns each display two fields,
            // busercode/bfullname and pusercode/pfullname. The remaining entries are statistic
            // columns, and the min, max and last values are shown under price captions.
            List<TorvoDexColumnBase> listColumns = (new List<TorvoDexColumnBase>() 
                {
                    new TorvoDexColumnBase(){TypeName="btype",DataField="btypeid",DisplayCaptions="供应商编号,供应商名称",DisplayFields="busercode,bfullname",ColumnName="btype",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()},
                    new TorvoDexColumnBase(){TypeName="ptype",DataField="ptypeid",DisplayCaptions="商品编号,商品名称",DisplayFields="pusercode,pfullname",ColumnName="ptype",IsVisible=true,ColumnType=typeof(XWBaseInfoColumn).ToString()},
                    new TorvoDexColumnBase(){Caption="采购次数",DataField="allcount",DecimalScale=0,RoundMode=DataDigits.Digits_QtyRound,IsVisible=true,ColumnType=typeof(NumberColumn).ToString()},
                    new TorvoDexColumnBase(){Caption="采购数量",TypeName="qty",DataField="allqty",RoundMode=DataDigits.Digits_QtyRound,IsVisible=true,ColumnType=typeof(XWNumberColumn).ToString()},
                    new TorvoDexColumnBase(){Caption="采购金额",TypeName="total",DataField="alltotal",RoundMode=DataDigits.Digits_QtyRound,IsVisible=true,ColumnType=typeof(XWNumberColumn).ToString()},
                    new TorvoDexColumnBase(){Width=95,Caption="最低采购单价",TypeName="price",DataField="mintotal",RoundMode=DataDigits.Digits_QtyRound,IsVisible=true,ColumnType=typeof(XWNumberColumn).ToString()},
                    new TorvoDexColumnBase(){Width=95,Caption="最高采购单价",TypeName="price",DataField="maxtotal",RoundMode=DataDigits.Digits_QtyRound,IsVisible=true,ColumnType=typeof(XWNumberColumn).ToString()},
                    new TorvoDexColumnBase(){Caption="均价",TypeName="price",DataField="avgtotal",RoundMode=DataDigits.Digits_QtyRound,IsVisible=true,ColumnType=typeof(XWNumberColumn).ToString()},
                    new TorvoDexColumnBase(){Width=130,Caption="最后一次采购价",TypeName="total",DataField="lasttotal",RoundMode=DataDigits.Digits_QtyRound,IsVisible=true,ColumnType=typeof(XWNumberColumn).ToString()},
                    new TorvoDexColumnBase(){Width=130,Caption="最后一次采购日期",DataField="lastdate",IsVisible=true,ColumnType=typeof(TextColumn).ToString()}
                });

            // The column definitions are handed to the helper together with the grid so they are
            // added to it.
            FzDrpGridUtils.AppendColumnByUser(grid, listColumns);

        }
        //配置条件对象
        protected override void QueryItemExtHandler(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            // searchtype starts at "0", which later selects supplier-first column order and the
            // supplier chart axis.
            DropDownEdit sortField = queryControlDict["searchtype"] as DropDownEdit;
            sortField.Value = "0";
            queryCheckBoxDict["searchtype"].IsChecked = true;

            CheckBoxList opid = queryControlDict["opid"] as CheckBoxList;

            // The operator list is fetched with argument 2. Every option's value is collected into
            // ops, so all operators start out selected.
            IList opList = base.Service.GetOpList(2);
            opid.DataSource = opList;
            opid.DataTextField = "text";
            opid.DataValueField = "value";
            object[] ops = new object[opList.Count];
            for (int i = 0; i < opList.Count; i++)
            {
                ops[i] = ((IHashObject)opList[i]).GetValue<string>("value");
            }
            opid.Value = ops;
            queryCheckBoxDict["opid"].IsChecked = true;

            // The include-stopped condition starts checked.
            CheckBox containsstop = queryControlDict["containsstop"] as CheckBox;
            containsstop.IsChecked = true;

        }
        //设置报表属性
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            (grid as DrpGrid).ClearVisibleColumns();
            //先设置不应显示的统计项目
            string showFieldsB = GetShowFieldsB(queryParams);

            // The two dimension fields are prepended so that they pass the visibility filter
            // below.
            showFieldsB = "btypeid,ptypeid," + showFieldsB;

            // The surrounding commas force exact matches. DataField "allqty" searches for
            // ",allqty," and is found, while a field named "qty" searches for ",qty," and is not,
            // even though it is a substring.
            showFieldsB = "," + showFieldsB + ",";


            // When the CBCK flag is missing, it defaults to true only for user "00000".
            IHashObject dto = (IHashObject)ServerContext["ReportPowerList"];
            if (!dto.GetValue<bool>("CBCK", AppUtils.UserID.Equals("00000")))
            {
                // Without permission these five amount and price columns show **** instead of
                // values, while allcount and allqty stay readable.
                grid.Columns["alltotal"].ReplaceText = "****";
                grid.Columns["mintotal"].ReplaceText = "****";
                grid.Columns["maxtotal"].ReplaceText = "****";
                grid.Columns["avgtotal"].ReplaceText = "****";
                grid.Columns["lasttotal"].ReplaceText = "****";
            } 
            // Every numeric column shows zero as blank. Then each column is shown or hidden by the
            // filter.
            foreach (var column in grid.Columns)
            {
                if (column is NumberColumn)
                    (column as NumberColumn).DisplayEmptyForZero = true;
                // The DataField is lowercased and trimmed before the lookup. Columns with a null
                // DataField go to ColumnHide.
                if (column.DataField != null && showFieldsB.IndexOf("," + column.DataField.ToLower().Trim() + ",") != -1)
                {
                    ColumnDisplay(grid, column);
                }
                else
                {
                    ColumnHide(grid, column);
                }
            }
        }
        // 重排列顺序
        protected override void ReSortGridColumn(HashObject queryParams)
        {
            // Columns are matched by the part of the name after the last "$", so "btype$busercode"
            // gives "busercode". A name without "$" is compared whole, because LastIndexOf returns
            // -1 and the substring starts at 0.
            Column cl4 = null;
            Column cl5 = null;
            Column cl6 = null;
            Column cl7 = null;
            foreach (Column column in Grid.Columns)
            {
                if (column.ColumnName.Substring(column.ColumnName.LastIndexOf("$") + 1).Equals("busercode"))
                    cl4 = column;
                if (column.ColumnName.Substring(column.ColumnName.LastIndexOf("$") + 1).Equals("bfullname"))
                    cl5 = column;
                if (column.ColumnName.Substring(column.ColumnName.LastIndexOf("$") + 1).Equals("pusercode"))
                    cl6 = column;
                if (column.ColumnName.Substring(column.ColumnName.LastIndexOf("$") + 1).Equals("pfullname"))
                    cl7 = column;
            }
            // With searchtype "0" the supplier code and name take positions 0 and 1 and the
            // product columns take 3 and 4; otherwise the two pairs swap. Position 2 is left for
            // another column.
            if (queryParams.GetValue<string>("searchtype", "").Equals("0"))
            {
                cl4.DisplayIndex = 0;
                cl5.DisplayIndex = 1;
                cl6.DisplayIndex = 3;
                cl7.DisplayIndex = 4;
            }
            else
            {
                cl4.DisplayIndex = 3;
                cl5.DisplayIndex = 4;
                cl6.DisplayIndex = 0;
                cl7.DisplayIndex = 1;
            }

        }
        // 设置显示维度
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            // Maps each dimension field to its chart caption.
            IHashObject gridStatic = new HashObject();
            gridStatic.Add(new string[] { "ptypeid", "btypeid" }, new object[] { "商品", "供应商" });

            string grouptype = queruData.GetValue<string>("searchtype", "");
            
            HashObjectList xAxisSources = new HashObjectList();

            // searchtype "0" puts the supplier on the X axis; any other value puts the product
            // there. The showfield is the first letter plus "fullname", so "btypeid" gives
            // "bfullname".
            string dataSource=grouptype.Equals("0")?"btypeid":"ptypeid";
            if (gridStatic.ContainsKey(dataSource))
                xAxisSources.Add(new HashObject(new string[] { "text", "key", "showfield" }, new object[] { gridStatic.GetValue<string>(dataSource), dataSource, dataSource.Substring(0, 1) + "fullname" }));
            selector.DataSource = xAxisSources;
            // Only one item is added, and it is preselected.
            selector.SelectedIndex = 0;

        }
        //统计项目
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            // Only quantity and amount can be charted as Y values.
            IHashObject gridStatic = new HashObject();
            gridStatic.Add(new string[] { "allqty", "alltotal" }, new object[] { "采购数量", "采购金额" });

            IHashObject dto = (IHashObject)ServerContext["ReportPowerList"];
            if (!dto.GetValue<bool>("CBCK", AppUtils.UserID.Equals("00000")))
            {
                // Without permission, the amount is removed so it cannot be charted.
                gridStatic.Remove("alltotal");
            } 

            string showFieldsB =GetShowFieldsB(queruData);

            // Both separators are a comma, and empty pieces are dropped.
            string[] yAxisSources = showFieldsB.Split(new string[] { ",",","}, StringSplitOptions.RemoveEmptyEntries);

            HashObjectList yAxisSourceItems = new HashObjectList();
            foreach (var ys in yAxisSources)
            {
                // Only fields that appear both in the shown list and in gridStatic become items,
                // so allcount is skipped. Each item starts unchecked.
                if (gridStatic.ContainsKey(ys))
                    yAxisSourceItems.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { gridStatic.GetValue<string>((ys).ToString()), ys, false }));
            }

            grid.DataSource = yAxisSourceItems;
            // The row count equals the number of items, and it is 0 when there are none.
            grid.DefaultRowCount = yAxisSourceItems.Count > 0 ? yAxisSourceItems.Count : 0;
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            //可视维度默认显示供应商与商品
            string startViewFields = ",btypeid,ptypeid,";
            DrpGrid grid = sender as DrpGrid;

            grid.ClearVisibleColumns();

            foreach (Column column in grid.Columns)
            {
                // Only base-info columns whose DataField is btypeid or ptypeid become visible
                // dimensions. The lowercase form is matched against the comma-wrapped list.
                if (column is XWBaseInfoColumn && startViewFields.IndexOf(string.Format(",{0},", column.DataField.ToLower())) != -1)
                    grid.AddVisibleColumn(column.DataField);
            }
        }
        private void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            // The row count is taken from the data source before binding.
            IList dataSource = Grid.DataSource as IList;
            int oldCount = dataSource.Count;
            foreach (var column in Grid.Columns)
            {
                // Cells merge only in visible columns whose name contains "$", like the code and
                // name columns matched in ReSortGridColumn, and only when there are rows.
                if (column.IsVisible && column.ColumnName.Contains("$") && oldCount != 0)
                    column.AutoMerge = true;
                else
                    column.AutoMerge = false;
            }
            Grid.DefaultRowCount = oldCount == 0 ? 0 : oldCount;
        }

        private void ColumnDisplay(XWGrid grid, Column column)
        {
            // Top-level columns are toggled through the grid. A column with a parent only has
            // DesignVisible set.
            if (column.Parent == null)
            {
                if (column is XWBaseInfoColumn)
                {
                    // For a base-info column, its visible state is recorded and it is added to the
                    // grid's visible dimension list. Other columns are made visible directly and
                    // registered as common visible columns.
                    ChangeRptGridColumnVisibleState(column.DataField, true);
                    (grid as DrpGrid).AddVisibleColumn(column.DataField);
                }
                else
                {
                    if (column is NumberColumn)
                        (column as NumberColumn).DisplayEmptyForZero = true;
                    column.IsVisible = true; 
                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);
                }
            }
            else
                column.DesignVisible = true;
        }
        private void ColumnHide(XWGrid grid, Column column)
        {
            if (column.Parent == null)
            {
                // Hiding a base-info column only records the state. The visible list was already
                // emptied by ClearVisibleColumns at the start of SetRptGridBeforeRefresh.
                if (column is XWBaseInfoColumn)
                    ChangeRptGridColumnVisibleState(column.DataField, false);
                else
                {
                    column.IsVisible = false;
                    (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
                }
            }
            else
                column.DesignVisible = false;
        }
        //设置数据源
        protected string GetShowFieldsB(IHashObject queryParams)
        {
            // The list is the same whatever queryParams holds. SetRptGridBeforeRefresh and
            // InitChartYSelectorItems both read it.
            string show = "allcount,allqty,alltotal,mintotal,maxtotal,avgtotal,lasttotal,lastdate";
            return show;
        }
    }
}
