/*
 * Defines a branch profit statistics report on top of ReportTemplateAction. It names the data
 * procedure and builds the grid columns. On load, it limits the base-info columns to branchid. It
 * supplies the chart's X and Y axis choices and masks cost and profit figures with "***" when the
 * report power list denies the permission key. It also presets query controls and locks the branch
 * selector to the operator's own branch when AppUtils.IsJmOperator is true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using DalreMex.Base;
using DalreMex.SysUtils;
using CarpaClient.SysUtils;

namespace CarpaClient.Report
{
    /// <summary>
    ///	机构利润统计表
    /// </summary>
    public class BranchProfitStatAction : ReportTemplateAction
    {
        public override void Initialize()
        {
            base.Initialize();
            Grid.Loaded += Grid_Loaded;
            // Base-info filtering is switched off for this report's grid.
            Grid.AllowBaseInfoFilter = false;
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            // The list is wrapped in commas so each name matches only a whole field. For example,
            // ",branchid," is found, but a field named branchid2 becomes ",branchid2," and is not.
            string
                fields_Visk = ",branchid,";

            DrpGrid g_grid = sender as DrpGrid;

            // After clearing, this loop re-adds only XWBaseInfoColumn columns whose lowercased
            // DataField is in the list. With the current list, that is branchid alone.
            g_grid.ClearVisibleColumns();
            foreach (Column item in g_grid.Columns)
            {
                if (item is XWBaseInfoColumn)
                {
                    if (fields_Visk.IndexOf(string.Format(",{0},", item.DataField.ToLower())) != -1)
                        g_grid.AddVisibleColumn(item.DataField);
                }
            }
        }

        protected override string DataProcName
        {
            get { return "FZBranchProfitStat"; }
        }

        protected override void InitRptGridColumns(XWGrid grid)
        {
            //基本信息
            IList new_columns = new List<DalreMex.Base.TorvoDexColumnBase>()
            {
                new TorvoDexColumnBase() { TypeName ="bctype",DataField = "branchid", DisplayFields = "bcusercode,bcfullname",ColumnName = "bctype",IsVisible=true, ColumnType = typeof(XWBaseInfoColumn).ToString() },//往来单位（bctype、往来单位【编码、名称】）
                new TorvoDexColumnBase() { Caption = "销售数量",DataField = "qty", ColumnName = "Qty",IsVisible=true, ColumnType = typeof(XWNumberColumn).ToString(),TypeName = "qty" ,RoundMode = DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase() { Caption = "销售金额",DataField = "total", ColumnName = "Total",IsVisible=true, ColumnType = typeof(XWNumberColumn).ToString(),TypeName = "total" ,RoundMode = DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase() { Caption = "销售比重(%)",DataField = "totalproportion", ColumnName = "TotalProportion",IsVisible=true, ColumnType = typeof(XWNumberColumn).ToString() ,DecimalScale = 2,RoundMode = DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase() { Caption = "税额",DataField = "taxmoney", ColumnName = "TaxMoney",IsVisible=true, ColumnType = typeof(XWNumberColumn).ToString(),TypeName = "total" ,RoundMode = DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase() { Caption = "成本金额",DataField = "costtotal", ColumnName = "CostTotal",IsVisible=true, ColumnType = typeof(XWNumberColumn).ToString(),TypeName = "total" ,RoundMode = DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase() { Caption = "价税合计",DataField = "tax_total", ColumnName = "Tax_total",IsVisible=true, ColumnType = typeof(XWNumberColumn).ToString(),TypeName = "total" ,RoundMode = DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase() { Caption = "毛利额",DataField = "profit", ColumnName = "Profit",IsVisible=true, ColumnType = typeof(XWNumberColumn).ToString(),TypeName = "total" ,RoundMode = DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase() { Caption = "毛利比重(%)",DataField = "profitproportion", ColumnName = "ProfitProportion",IsVisible=true, ColumnType = typeof(XWNumberColumn).ToString(),DecimalScale = 2,RoundMode = DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase() { Caption = "毛利率(%)",DataField = "profittax", ColumnName = "ProfitTax",IsVisible=true, ColumnType = typeof(XWNumberColumn).ToString(),DecimalScale = 2 ,RoundMode = DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase() { Caption = "费用",DataField = "costmoney", ColumnName = "CostMoney",IsVisible=true, ColumnType = typeof(XWNumberColumn).ToString(),TypeName = "total" ,RoundMode = DataDigits.Digits_QtyRound},
                new TorvoDexColumnBase() { Caption = "利润",DataField = "netprofit", ColumnName = "NetProfit",IsVisible=true, ColumnType = typeof(XWNumberColumn).ToString(),TypeName = "total" ,RoundMode = DataDigits.Digits_QtyRound},
            };

            // The columns are added through FzDrpGridUtils.AppendColumnByUser rather than assigned
            // to the grid directly.
            FzDrpGridUtils.AppendColumnByUser(grid, new_columns);
        }

        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            HashObjectList ds = new HashObjectList();

            //执行
            ds.Add(new HashObject(new[] { "text", "key", "showfield" }, new object[] { "机构", "branchid", "bcfullname" }));
            
            selector.DataSource = ds;
        }

        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            IHashObject data= (IHashObject)((GamlContext)this.ServerContext)["ReportPowerList"];
            //具有报表权限权限
            bool blnQxStyle = (data == null || data.GetValue<bool>("JGYLTJFX_CBCK",true));
            
            HashObjectList ds = new HashObjectList();

            //执行
            ds.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "销售数量", "qty", false }));
            ds.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "销售金额", "total", false }));
            ds.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "税额", "taxmoney", false }));
            ds.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "价税合计", "tax_total", false }));
            // Cost, gross profit and net profit series are listed only with that permission. So
            // the Y list has 8 entries with it and 5 without, and fee and the sales figures always
            // appear.
            if (blnQxStyle == true)
            {
                ds.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "成本金额", "costtotal", false }));
                ds.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "毛利额", "profit", false }));
                ds.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "利润", "netprofit", false }));
            }
            ds.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "费用", "costmoney", false }));


            grid.DataSource = ds;
            // The grid shows exactly one row per series, for example 8 with the permission or 5
            // without it.
            grid.DefaultRowCount = ds.Count > 0 ? ds.Count : 0;
        }

        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            IHashObject data = (IHashObject)((GamlContext)this.ServerContext)["ReportPowerList"];
            //具有报表权限权限
            bool blnQxStyle = (data == null || data.GetValue<bool>("JGYLTJFX_CBCK", true));
            
            // Columns without a DataField are skipped. Each number column shows blank instead of
            // zero.
            foreach (Column gridColumn in grid.Columns)
            {
                if (gridColumn.DataField != null)
                {
                    if (gridColumn is NumberColumn)
                        (gridColumn as NumberColumn).DisplayEmptyForZero = true;

                    // Without permission, the five cost and profit fields, including the two
                    // proportion and rate columns, display "***", and every other column's
                    // ReplaceText is cleared. With permission, ReplaceText is left unchanged.
                    if (blnQxStyle == false)
                    {
                        if (",costtotal,profit,profitproportion,profittax,netprofit,".Contains("," + gridColumn.DataField.ToLower()+","))
                        {
                            gridColumn.ReplaceText = "***";
                        }
                        else
                        {
                            gridColumn.ReplaceText = "";
                        }
                    }
                }
            }
        }

        protected override void QueryItemExtHandler(System.Collections.Generic.Dictionary<string, System.Windows.Controls.Control> queryControlDict, System.Collections.Generic.Dictionary<string, Galbenia.Windows.Controls.CheckBox> queryCheckBoxDict)
        {
            //指定往来是否含停用
            Galbenia.Windows.Controls.CheckBox cbx_containsbran = queryControlDict["containsstop"] as Galbenia.Windows.Controls.CheckBox;
            // The "containsstop" checkbox starts ticked by default.
            cbx_containsbran.IsChecked = true;

            //ctypeid 单位类型；
            XWSelectorEdit se_ctype_id = queryControlDict["ctypeid"] as XWSelectorEdit;
            // The selector is fixed to AppUtils.branchid and branchname and disabled, and its
            // query checkbox is ticked so the filter applies. Only otherwise is the change handler
            // attached, so a locked selector never clears etypeid.
            if (AppUtils.IsJmOperator)//是加盟商操作员
            {
                se_ctype_id.Value = AppUtils.branchid;
                se_ctype_id.Text = AppUtils.branchname;
                se_ctype_id.IsEnabled = false;
                queryCheckBoxDict["ctypeid"].IsChecked = true;
            }
            else
            {
                //加载控件的事件
                se_ctype_id.Change += TCBranch_Change;
            }
        }

        /// <summary>
        /// 往来单位类型 change
        /// </summary>
        void TCBranch_Change(object sender, EventArgs e)
        {
            // Changing ctypeid clears both the value and the text of the etypeid selector in the
            // first child form.
            XWSelectorEdit SE_TCBranch_ID = CommonQueryControl("etypeid") as XWSelectorEdit;
            SE_TCBranch_ID.Value = "";
            SE_TCBranch_ID.Text = "";
        }

        private object CommonQueryControl(string fieldName)
        {
            // Lookup happens only in the first child form, and null is returned when the form has
            // none.
            if (this.Form.ChildForms.Length > 0)
                return this.Form.ChildForms[0].FindControl(fieldName);
            return null;
        }
    }
}
