/*
 * Builds a report over the data named GiftsAnalyse on top of ReportTemplateAction. It defines the
 * report's columns, sets the defaults of the query panel, and fills the chart's X and Y selectors.
 * Before each refresh it shows only the columns picked in the dlistfield query list, plus five
 * fixed measure columns and the chosen product-category levels. The SalepriceIsNull flag is the
 * state shared across methods: QueryItemExtHandler sets it when no sale prices exist, and
 * SetRptGridBeforeRefresh reads it to mask reference amounts. Masking therefore depends on
 * QueryItemExtHandler having run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CarpaClient.SysUtils;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using DalreMex.SysUtils;
using CarpaClient.Controls;
using DalreMex.Base;
using Carpa.Collections;
using CarpaServer.Report;
using System.Windows;
using CarpaClient;
using Carpa.Net;

namespace CarpaClient.Report
{
    public class GiftsAnalyseAction : ReportTemplateAction
    {
        /// <summary>
        /// Set to true only in QueryItemExtHandler, when GetPrice_RSB returns no sale prices. When
        /// true and the ZPFX_CBCK power is off, the dhref amount columns are shown as "***".
        /// </summary>
        private bool SalepriceIsNull = false;
        public override void Initialize()
        {
            base.Initialize();
            // The Loaded handler resets the visible base-info columns, and the BeforeDataBind
            // handler sets row merging each time data is bound.
            Grid.Loaded += new RoutedEventHandler(Grid_Loaded);
            Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
            Grid.AllowBaseInfoFilter = false;

            //针对主栏位的隐藏/显示判断，主要是通过此隐藏/显示功能，实现重新(定义布局,不同状态下的表格显示状况,同时这里的实现，是基于商品的配置管理功能正确定义了各个默认初始化情况下的表格显示列)
            RptGridColInitVisibleStateRegister.Add("branchid", false);
            // ptypeid1 is not registered here, because Grid_Loaded makes it the only base-info
            // column visible at first.
            RptGridColInitVisibleStateRegister.Add("ptypeid", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid3", false);
            RptGridColInitVisibleStateRegister.Add("colorid", false);
            RptGridColInitVisibleStateRegister.Add("sizeid", false);
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // The commas on both sides make the match exact. For example, ",ptypeid1," contains
            // ",ptypeid1," but not ",ptypeid,", so the ptypeid column stays hidden.
            string majorCols = ",ptypeid1,";
            var grid = sender as DrpGrid;
            grid.ClearVisibleColumns();
            foreach (var col in grid.Columns)
            {
                if (col is XWBaseInfoColumn && majorCols.Contains(string.Format(",{0},", col.DataField.ToLower())))
                {
                    grid.AddVisibleColumn(col.DataField);
                }
            }
        }

        protected void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            // DefaultRowCount 0 keeps placeholder rows out of the grid.
            Grid.DefaultRowCount = 0;
            foreach (Column col in Grid.Columns)
            {
                // Merging of equal cells is turned on only for visible columns whose ColumnName
                // contains "$", and only when there is data. Every other column has merging reset
                // to false, so a column hidden later does not keep it.
                if (col.ColumnName.Contains("$") && col.IsVisible && Grid.DataSource.Count != 0)
                    col.AutoMerge = true;
                else
                    col.AutoMerge = false;

            }
        }

        #region 重载基类方法
        protected override string DataProcName
        {
            get
            {
                return "GiftsAnalyse";
            }
        }
        /// <summary>
        /// 初始化表格列属性
        /// </summary>
        /// <param name="grid"></param>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            // Defines base-info columns for branch, the three category levels, product, color and
            // size. It then adds eight hidden assist text columns and five numeric measures that
            // all round with Digits_QtyRound. The DataField values here must match the keys that
            // SetRptGridBeforeRefresh and the visibility register look for.
            List<TorvoDexColumnBase> cols = new List<TorvoDexColumnBase>() 
            {
                new TorvoDexColumnBase() { TypeName = "bctype", DataField = "branchid",DisplayFields="bcusercode,bcfullname", ColumnName = "bctype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()},
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "ptypeid1",DisplayCaptions="商品类别1编号,商品类别1名称", DisplayFields = "pusercode,pfullname" , ColumnName = "ptypeid1", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()},
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "ptypeid2",DisplayCaptions="商品类别2编号,商品类别2名称", DisplayFields = "pusercode,pfullname" , ColumnName = "ptypeid2", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()},
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "ptypeid3",DisplayCaptions="商品类别3编号,商品类别3名称", DisplayFields = "pusercode,pfullname" , ColumnName = "ptypeid3", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()},
                new TorvoDexColumnBase() { TypeName = "ptype", DataField = "ptypeid",  DisplayFields = "pusercode,pfullname" , ColumnName = "ptype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()},
                new TorvoDexColumnBase() { TypeName = "pctype", DataField = "colorid",  DisplayFields = "pcusercode,pcfullname" , ColumnName = "colorid", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()},
                new TorvoDexColumnBase() { TypeName = "pstype", DataField = "sizeid",  DisplayFields = "psusercode,psfullname" , ColumnName = "sizeid", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()},
                new TorvoDexColumnBase() { DataField = "assist1",  ColumnName = "assist1", IsVisible = false, ColumnType = typeof(TextColumn).ToString()},
                new TorvoDexColumnBase() { DataField = "assist2",  ColumnName = "assist2", IsVisible = false, ColumnType = typeof(TextColumn).ToString()},
                new TorvoDexColumnBase() { DataField = "assist3",  ColumnName = "assist3", IsVisible = false, ColumnType = typeof(TextColumn).ToString()},
                new TorvoDexColumnBase() { DataField = "assist4",  ColumnName = "assist4", IsVisible = false, ColumnType = typeof(TextColumn).ToString()},
                new TorvoDexColumnBase() { DataField = "assist5",  ColumnName = "assist5", IsVisible = false, ColumnType = typeof(TextColumn).ToString()},
                new TorvoDexColumnBase() { DataField = "assist6",  ColumnName = "assist6", IsVisible = false, ColumnType = typeof(TextColumn).ToString()},
                new TorvoDexColumnBase() { DataField = "assist7",  ColumnName = "assist7", IsVisible = false, ColumnType = typeof(TextColumn).ToString()},
                new TorvoDexColumnBase() { DataField = "assist8",  ColumnName = "assist8", IsVisible = false, ColumnType = typeof(TextColumn).ToString()},
                new TorvoDexColumnBase() { Caption = "数量", DataField = "qty",   ColumnName = "qty", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString(), TypeName = "qty" , RoundMode = DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase() { Caption = "参考金额",DataField = "dhreftotal", ColumnName = "dhreftotal", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString(), TypeName = "total" , RoundMode = DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase() { Caption = "成交金额",DataField = "BargainTotal",  ColumnName = "BargainTotal", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString(), TypeName = "total" , RoundMode = DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase() { Caption = "成本金额",DataField = "CostTotal",  ColumnName = "CostTotal", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString(), TypeName = "total" , RoundMode = DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase() { Caption = "库存数量", DataField = "stockqty",ColumnName = "stockqty", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString(), TypeName = "qty" , RoundMode = DataDigits.Digits_QtyRound}
            };

            // Columns go through AppendColumnByUser first. The product assist columns are added
            // afterwards.
            FzDrpGridUtils.AppendColumnByUser(grid, cols);
            AddPtypeAssists(grid);
        }

        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            // Only ptypeid and branchid can act as X axes. Any other dlistfield entry is skipped.
            IHashObject queryXDict = new HashObject(new string[] { "ptypeid", "branchid" }, new object[] { "商品", "机构" });

            string dlistFsStr = queruData.GetValue<string>("dlistfield", "");
            var dlistFs = dlistFsStr.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            HashObjectList items = new HashObjectList();
            foreach (var dlistF in dlistFs)
            {
                if (queryXDict.ContainsKey(dlistF))
                {
                    // showfield is "bcfullname" for branchid, and for any other key it is the
                    // key's first letter plus "fullname". For example, "ptypeid,colorid,branchid"
                    // yields two items in that order: ptypeid with pfullname and branchid with
                    // bcfullname.
                    items.Add(new HashObject(new string[] { "text", "key", "showfield" }, 
                                             new object[] { queryXDict.GetValue<string>(dlistF), dlistF, string.Format("{0}fullname", dlistF == "branchid" ? "bc" : dlistF.Substring(0, 1)) }
                            ));
                }
            }
            selector.DataSource = items;
            // The first item is selected. When no dlistfield entry qualifies, the index is -1 and
            // nothing is selected.
            selector.SelectedIndex = items.Count > 0 ? 0 : -1;
        }

        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            HashObjectList GridDataSource = new HashObjectList();
            // Three Y measures are offered, with quantity checked by default. The keys are lower
            // case, so "bargaintotal" differs in case from the column's DataField "BargainTotal".
            GridDataSource.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "数量", "qty", true }));
            GridDataSource.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "成交金额", "bargaintotal", false }));
            GridDataSource.Add(new HashObject(new string[] { "text", "key", "Checked" }, new object[] { "库存数量", "stockqty", false }));

            grid.DataSource = GridDataSource;
            // With three entries, this always sets DefaultRowCount to 3.
            grid.DefaultRowCount = GridDataSource.Count > 0 ? GridDataSource.Count : 0;
        }

        //公共查询前的额外验证
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            var rpinfo = ((GamlContext)ServerContext)["ReportPowerList"] as IHashObject;
            // The permission defaults to true both when ReportPowerList is absent and when the
            // ZPFX_CBCK key is missing, so masking happens only when the flag is explicitly false.
            bool zpfx = rpinfo == null ? true : rpinfo.GetValue<bool>("ZPFX_CBCK", true);
            string dlistFs = queryParams.GetValue<string>("dlistfield", "");
            // Appends the fixed measure fields and wraps the result in commas before lowering it.
            // For example, "ptypeid,branchid" becomes
            // ",ptypeid,branchid,qty,dhreftotal,bargaintotal,costtotal,stockqty,". An empty
            // dlistfield gives ",,qty,...", which still matches the five measures.
            dlistFs = string.Format(",{0}{1},", dlistFs, ",qty,dhreftotal,BargainTotal,CostTotal,stockqty").ToLower();
            foreach (Column col in grid.Columns)
            {
                // Each column's lowered, trimmed DataField is wrapped in commas and looked up in
                // that list. Base-info columns also have their visibility recorded through
                // ChangeRptGridColumnVisibleState.
                if (col.DataField != null && dlistFs.IndexOf(string.Format(",{0},", col.DataField.ToLower().Trim())) >= 0)  //根据查询定义的纵栏位信息过来相关的纵栏位
                {
                    if (col is XWBaseInfoColumn)
                    {
                        (grid as DrpGrid).AddVisibleColumn(col.DataField);
                        ChangeRptGridColumnVisibleState(col.DataField, true);
                    }
                    else
                    {
                        // Without the permission, CostTotal is always masked, and dhref columns
                        // are masked only when no sale prices were found. Other columns have their
                        // mask cleared. With the permission, ReplaceText is left as it was.
                        if (!zpfx)
                        {
                            if (col.DataField.ToLower().Equals("costtotal"))
                                col.ReplaceText = "***";
                            else if (SalepriceIsNull && col.DataField.ToLower().Contains("dhref"))
                                col.ReplaceText = "***";
                            else
                                col.ReplaceText = "";
                        }
                        // A matched ordinary column is shown both through its own IsVisible and
                        // through the DrpGrid's common-column visibility.
                        col.IsVisible = true;
                        (grid as DrpGrid).SetCommonColumnVisible(col.DataField, true);
                    }
                }
                else
                {
                    // Unmatched ordinary columns are hidden at design level as well. The DrpGrid
                    // call is skipped for a column without a DataField, because it is keyed by
                    // that field.
                    if (col is XWBaseInfoColumn)
                        ChangeRptGridColumnVisibleState(col.DataField, false);
                    else
                    {
                        col.DesignVisible = false;
                        col.IsVisible = false;
                        if (col.DataField != null)
                            (grid as DrpGrid).SetCommonColumnVisible(col.DataField, false);
                    }
                }

                //以下辅栏位的判断，前提属性的商品类别级次数必须与辅栏位个数和名称的配置保持一致
                if (dlistFs.IndexOf("ptypecategory") != -1)
                {
                    //显示商品类别
                    string[] ptypes = queryParams.GetValue<string>("ptypecategory", "").Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    // This check runs once per column and uses a plain substring search for
                    // "ptypecategory". Only 8-character ptypeid fields, ptypeid1 to ptypeid3,
                    // qualify. Their eighth character gives the level.
                    if (col.DataField != null && col.DataField.IndexOf("ptypeid") != -1 && col.DataField.Length == 8)
                    {
                        int maxLen = ptypes.Length == 0 ? 1 : ptypes.Length;
                        // Levels up to the number of chosen categories are shown, with at least
                        // one. For example, ptypecategory "1,2" gives maxLen 2, so ptypeid1 and
                        // ptypeid2 become visible and ptypeid3 does not.
                        if (Convert.ToInt32(col.DataField.Substring(7, 1)) <= maxLen)
                        {
                            ChangeRptGridColumnVisibleState(col.DataField, true);
                            (grid as DrpGrid).AddVisibleColumn(col.DataField);
                        }
                    }
                }
            }
        }


        #endregion

        protected override void QueryItemExtHandler(Dictionary<string, System.Windows.Controls.Control> queryControlDict, Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {
            // Entries of the dlistfield list whose value is a key here, only ptypecategory, are
            // marked checked by default.
            IHashObject queryDefValues = new HashObject(new string[] { "ptypecategory" }, new object[] { "" });
            //组合纵栏位
            var dlistfield = (queryControlDict["dlistfield"] as DataGrid);
            var itemSource = dlistfield.SaveData();
            foreach (IHashObject item in itemSource)
            {
                if (queryDefValues.ContainsKey(item.GetValue<string>("value", "")))
                {
                    item["checked"] = true;
                }
            }

            //销售价格
            var salepriceid = queryControlDict["salepriceid"] as DropDownEdit;
            // When the service returns null or no prices, a blank text/value entry is inserted so
            // the dropdown still has an item at index 0, and SalepriceIsNull is set for the
            // masking done before refresh.
            var salepriceDS = Service.GetPrice_RSB();
            if (salepriceDS == null || salepriceDS.Count == 0)
            {
                if (salepriceDS == null)
                    salepriceDS = new HashObjectList();
                salepriceDS.Insert(0, new HashObject(new string[] { "text", "value" }, new object[] { "", "" }));
                SalepriceIsNull = true;
            }
            salepriceid.DropDownStyle = DropDownStyle.Static;
            salepriceid.DataTextField = "text";
            salepriceid.DataValueField = "value";
            salepriceid.DataSource = salepriceDS;
            ((EditControl)salepriceid).Value = "";
            // Clears the value and then selects index 0. That is the blank entry when no prices
            // exist, and otherwise the first price returned.
            salepriceid.SelectedIndex = 0;

            // By default, all four sale types are selected, stopped items are included, and only
            // the first category level is grouped.
            var ckSaleType = queryControlDict["saletype"] as CheckBoxList;
            ((EditControl)ckSaleType).Value = new object[] { "1", "2", "3", "4" };

            var ckZctsz = queryControlDict["containsstop"] as CheckBox;
            ckZctsz.IsChecked = true;
            
            var ckGrouping = queryControlDict["ptypecategory"] as CheckBoxList;
            ((EditControl)ckGrouping).Value = new object[] { "1" };

            var ctype = queryControlDict["ctypeid"] as XWSelectorEdit;
            // For this operator type, the ctypeid condition is fixed to the operator's own branch,
            // locked, and switched on.
            if (AppUtils.IsJmOperator)
            {
                ((EditControl)ctype).Value = AppUtils.branchid;
                ((EditBase)ctype).Text = AppUtils.branchname;
                ctype.IsEnabled = false;
                queryCheckBoxDict["ctypeid"].IsChecked = true;

                // Removes the first sale-type entry whose text contains "加盟" from the list's own
                // data source, then assigns that list back to the control.
                HashObjectList jmDataSource = ckSaleType.DataSource as HashObjectList;
                HashObject ctypeCus = null;
                foreach (HashObject item in jmDataSource)
                {
                    if (item["text"].ToString().Contains("加盟"))
                    {
                        ctypeCus = item;
                        break;
                    }
                }
                if (ctypeCus != null)
                    jmDataSource.Remove(ctypeCus);
                ckSaleType.DataSource = jmDataSource;
                //加盟条件下类型本身已去除，默认1,2,4
                ((EditControl)ckSaleType).Value = new object[] { "1", "2", "4" };
            }

            //条件不容许为空
            queryCheckBoxDict["salepriceid"].IsChecked = true;
            // These four conditions are forced on regardless of the earlier defaults, so the query
            // always carries them.
            queryCheckBoxDict["saletype"].IsChecked = true;
            queryCheckBoxDict["dlistfield"].IsChecked = true;
            queryCheckBoxDict["ptypecategory"].IsChecked = true;
        }
    }
}
