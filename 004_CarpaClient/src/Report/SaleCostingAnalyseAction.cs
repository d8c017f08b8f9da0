/*
 * Builds a sales cost analysis report on top of the shared report template. It defines the grid
 * columns, the chart axis choices and the query panel controls. Initialize must run before the
 * refresh and chart methods, because it fills powerList and rePlaceText. Those two fields hide the
 * cost and profit figures, both in grid cells and among the chart options, when the CostView
 * permission is missing. In the query panel, the branch mode radio list and the branch selector
 * both rewrite the customer selector's type and reset dependent controls. SelectorSetParams
 * reapplies those selector parameters each time the branch or customer selector opens.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using DalreMex.Base;
using DalreMex.SysUtils;
using Galbenia.Windows.Controls.Primitives;
using System.Collections;
using CarpaClient.Selector;
using CarpaClient.SysUtils;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using Control = System.Windows.Controls.Control;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Report
{
    /// <summary>
    /// Report action for sales cost analysis; the base template class calls its overrides.
    /// </summary>
    public class SaleCostingAnalyseAction : ReportTemplateAction
    {
        #region 重写方法

        /// <summary>
        /// Calls the base first, then does three things: registers the four base-info data fields
        /// as initially visible, hooks the pre-bind merge logic, and reads the permission list from
        /// the server context.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            RptGridColInitVisibleStateRegister.Add("branchid", true); //机构编号(机构名称)
            RptGridColInitVisibleStateRegister.Add("ktypeid", true); //仓库编号(仓库名称)
            RptGridColInitVisibleStateRegister.Add("btypeid", true); //客户编号(客户名称)
            RptGridColInitVisibleStateRegister.Add("etypeid", true); //业务员编号(业务员名称)
            ((DataGrid)Grid).BeforeDataBind += Grid_BeforeDataBind;
            // powerList keeps this list for later; InitChartYSelectorItems checks it again when
            // building the Y-axis choices.
            powerList = ((GamlContext)ServerContext)["ReportPowerList"] as IHashObject; //权限列表
            bool costIsVisible = powerList.GetValue<bool>("CostView", false);
            // A missing CostView key counts as false, so the mask "****" is used; with the
            // permission the mask is empty and the real values show.
            rePlaceText = costIsVisible ? "" : "****";
        }

        //根据绑定的记录数，是否动态合并单元格
        private void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            // The bound source is read as an ICollection just to count its rows; that count drives
            // both merging and the default row count.
            int rowCount = ((ICollection)((DataGrid)Grid).DataSource).Count;
            foreach (Column column in ((DataGrid)Grid).Columns) //列过滤
            {
                // A column merges equal adjacent cells only if all three hold: it is visible, its
                // name contains "$", and rows exist. With 0 rows every column has merging turned
                // off and the grid shows no placeholder rows.
                if (column.IsVisible && column.ColumnName.Contains("$") && rowCount != 0)
                    column.AutoMerge = true;
                else
                    column.AutoMerge = false;
            }
            ((DataGrid)Grid).DefaultRowCount = rowCount == 0 ? 0 : rowCount; //显示0行
        }

        protected override string DataProcName
        {
            // Fixed procedure name passed to the base template through this override.
            get { return "SaleCostingAnalyse"; }
        }

        #endregion

        #region 初始化Grid的列

        protected override void InitRptGridColumns(XWGrid grid)
        {
            // The list holds two plain leading columns, four base-info columns and five numeric
            // columns. Each base-info column shows a code and a name, taken from its DisplayFields
            // pair in the order of DisplayCaptions.
            var newColumns = new List<TorvoDexColumnBase>
                 {
                     new TorvoDexColumnBase {Caption = "录单日期", DataField = "date", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                     new TorvoDexColumnBase {Caption = "单据编号", DataField = "number", IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                     new TorvoDexColumnBase {TypeName = "bctype", DataField = "branchid", DisplayCaptions = "机构编号,机构名称", DisplayFields = "bcusercode,bcfullname", ColumnName = "bctype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()},
                     new TorvoDexColumnBase {TypeName = "ktype", DataField = "ktypeid", DisplayCaptions = "仓库编号,仓库名称", DisplayFields = "kusercode,kfullname", ColumnName = "ktype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()},
                     new TorvoDexColumnBase {TypeName = "btype", DataField = "btypeid", DisplayCaptions = "客户编号,客户名称", DisplayFields = "busercode,bfullname", ColumnName = "btype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()},
                     new TorvoDexColumnBase {TypeName = "etype", DataField = "etypeid", DisplayCaptions = "经手人编号,经手人名称", DisplayFields = "eusercode,efullname", ColumnName = "ectype", IsVisible = true, ColumnType = typeof(XWBaseInfoColumn).ToString()},

                     new TorvoDexColumnBase {Caption = "数量", DataField = "qty", TypeName = "qty", RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                     new TorvoDexColumnBase {Caption = "销售金额", DataField = "bargaintotal", TypeName = "total", RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                     new TorvoDexColumnBase {Caption = "销售成本", DataField = "costtotal", TypeName = "total", RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                     new TorvoDexColumnBase {Caption = "毛利额", DataField = "profit_total", TypeName = "total", RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()},
                     new TorvoDexColumnBase {Caption = "摘要", DataField = "summary", DecimalScale = AppUtils.Pub_Qty, RoundMode = DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(XWNumberColumn).ToString()}
                 };
            // Adds the column list to the grid through the shared helper.
            FzDrpGridUtils.AppendColumnByUser(grid, newColumns);
        }

        /// <summary>
        /// Runs before each refresh. It first clears the grid's visible-column list, then decides
        /// each column's visibility from whether its DataField is set.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            //先隐藏所有关联列
            ((DrpGrid) grid).ClearVisibleColumns();
            //循环判断是否显示关联列
            foreach (Column column in ((DataGrid) grid).Columns)
            {
                // Columns with a DataField are shown; base-info columns go through the visibility
                // register and the grid's visible list, all others through IsVisible and the
                // common-column setter.
                if (column.DataField != null)
                {
                    if (column is XWBaseInfoColumn)
                    {
                        //显示关联列
                        ChangeRptGridColumnVisibleState(column.DataField, true);
                        ((DrpGrid)grid).AddVisibleColumn(column.DataField);
                    }
                    else
                    {
                        //显示普通列
                        column.IsVisible = true;
                        ((DrpGrid)grid).SetCommonColumnVisible(column.DataField, true);
                    }
                }
                else
                {
                    // Columns without a DataField take the hide path, split the same way between
                    // base-info and common columns.
                    if (column is XWBaseInfoColumn)
                    {
                        //隐藏关联列
                        ChangeRptGridColumnVisibleState(column.DataField, false);
                    }
                    else
                    {
                        //隐藏普通列
                        column.IsVisible = false;
                        ((DrpGrid)grid).SetCommonColumnVisible(column.DataField, false);
                    }
                } 
                // The match is case-insensitive, so "CostTotal" or "PROFIT_TOTAL" also gets
                // masked. For example, without CostView both columns show "****" instead of their
                // values.
                if(column.DataField != null && (column.DataField.ToLower().Equals("costtotal")||column.DataField.ToLower().Equals("profit_total")))
                {
                    column.ReplaceText = rePlaceText;
                }
                
            }
        }

        /// <summary>
        /// 成员属性
        /// </summary>
        private string rePlaceText = string.Empty;
        /// <summary>
        /// Starts as an empty object and is replaced in Initialize by the server's permission list.
        /// </summary>
        private IHashObject powerList = new HashObject();

        #endregion

        #region 图表x和y轴可选项设置

        /// <summary>
        /// Offers four grouping dimensions for the X axis. Each entry holds display text, the key
        /// field to group on, and the name field to show. Index 0 selects the branch dimension by
        /// default.
        /// </summary>
        public override void InitChartXSelectorItems(DropDownEdit selector, IHashObject queruData)
        {
            var data = new HashObjectList
                   {
                       new HashObject(new[] { "text", "key", "showfield" }, new object[] { "机构", "branchid", "bcfullname" }),
                       new HashObject(new[] { "text", "key", "showfield" }, new object[] { "仓库", "ktypeid", "kfullname" }),
                       new HashObject(new[] { "text", "key", "showfield" }, new object[] { "经手人", "etypeid", "efullname" }),
                       new HashObject(new[] {"text", "key", "showfield"}, new object[] { "客户", "btypeid", "bfullname" })
                   };
            selector.DataSource = data;
            selector.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds the Y-axis measure list, with every entry unchecked, and binds it to the grid.
        /// </summary>
        public override void InitChartYSelectorItems(XWGrid grid, IHashObject queruData)
        {
            var data = new HashObjectList
                   {
                       new HashObject(new[] {"text", "key", "Checked"}, new object[] {"销售金额", "BargainTotal", false}),
                       new HashObject(new[] {"text", "key", "Checked"}, new object[] {"数量", "qty", false})
                   };
            // Cost and profit are offered only with CostView, so the list has 2 rows without the
            // permission and 4 with it; the grid's default row count follows that size.
            if (powerList.GetValue<bool>("CostView", false))
            {
                data.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "销售成本", "costtotal", false }));
                data.Add(new HashObject(new[] { "text", "key", "Checked" }, new object[] { "毛利额", "profit_total", false }));
            }
            ((DataGrid)grid).DataSource = data;
            ((DataGrid)grid).DefaultRowCount = data.Count > 0 ? data.Count : 0;
        }

        #endregion

        #region 查询区域控件设置

        /// <summary>
        /// Sets the query panel defaults and wires the change handlers. The branch and customer
        /// selectors get SelectorSetParams as their pre-open hook.
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            (queryControlDict["containsstop"] as CheckBox).IsChecked = true;
            var selEdit = queryControlDict["branchid"] as XWSelectorEdit;
            var btypeEdit = queryControlDict["btypeid"] as XWSelectorEdit;
            var etypeEdit = queryControlDict["etypeid"] as XWSelectorEdit;
            var radioButtonList = queryControlDict["branchmode"] as RadioButtonList;
            (((XWSelectorEdit)queryControlDict["branchid"]).Selector as ReportSelector).SetParamsBeforeBegin = SelectorSetParams;
            (((XWSelectorEdit)queryControlDict["btypeid"]).Selector as ReportSelector).SetParamsBeforeBegin = SelectorSetParams;
            // On each branch mode change, a null mode is read as "0".
            radioButtonList.Change += (sender, e) =>
            {
                object modeValue = ((RadioButtonList)sender).Value;
                string s = modeValue != null ? modeValue.ToString() : null;
                s = s ?? "0";
                // Here btypeId holds the branchid control and btype holds the btypeid control.
                var btypeId = queryControlDict["branchid"] as XWSelectorEdit;
                var kTypeId = queryControlDict["ktypeid"] as XWSelectorEdit;
                var etypeId = queryControlDict["etypeid"] as XWSelectorEdit;
                var btype = queryControlDict["btypeid"] as XWSelectorEdit;
                // Mode "0" sets customer selector type "14" and fills the branch with "00001". Any
                // other mode sets type "32" and clears the branch.
                if (s.Equals("0"))
                {
                    btype.SelectorPageParams["selecttype"] = "14";
                    btypeId.Value = "00001";
                    btypeId.Text = "内部机构";
                }
                else
                {
                    btype.SelectorPageParams["selecttype"] = "32";
                    btypeId.Value = null;
                    btypeId.Text = null;
                }
                // Whatever the mode, warehouse, handler and customer are cleared, and only the
                // branch checkbox stays ticked, so no stale filters survive a mode switch.
                kTypeId.Text = null;
                kTypeId.Value = null;
                etypeId.Text = null;
                etypeId.Value = null;
                btype.Text = null;
                btype.Value = null;
                queryCheckBoxDict["branchid"].IsChecked = true;
                queryCheckBoxDict["ktypeid"].IsChecked = false;
                queryCheckBoxDict["etypeid"].IsChecked = false;
                queryCheckBoxDict["btypeid"].IsChecked = false;
            };
            // Each Tag is a pipe-separated list of KEY=VALUE pairs. The branch Tag names the
            // controls to clear, and the customer and handler Tags name branchid as their required
            // parent.
            if (AppUtils.IsJmOperator)
            {
                selEdit.Tag = "SELECTTYPE=16|ISQUICKQUERY=1|CLEARCONTROL=ktypeid,btypeid,etypeid";//设置查询组件的Tag数据
                btypeEdit.Tag = "SELECTTYPE=32|ISQUICKQUERY=1|PARENTCONTROL=branchid|ISMUSTPARENT=1";//设置查询组件的Tag数据
                etypeEdit.Tag = "SELECTTYPE=0|ISQUICKQUERY=1|PARENTCONTROL=branchid|ISMUSTPARENT=1;";//设置查询组件的Tag数据
                // In this case the branch is fixed to the operator's own branch and the selector
                // is disabled, so the user cannot change it.
                selEdit.Value = AppUtils.branchid;//机构编号
                selEdit.Text = AppUtils.branchname;//机构名称
                selEdit.IsEnabled = false;
            }
            else
            {
                selEdit.Tag = "SELECTTYPE=19|ISQUICKQUERY=1|CLEARCONTROL=ktypeid,btypeid,etypeid";//设置查询组件的Tag数据
                btypeEdit.Tag = "SELECTTYPE=2|ISQUICKQUERY=1|PARENTCONTROL=branchid|ISMUSTPARENT=1";//设置查询组件的Tag数据
                etypeEdit.Tag = "SELECTTYPE=0|ISQUICKQUERY=1|PARENTCONTROL=branchid|ISMUSTPARENT=1";//设置查询组件的Tag数据
                // In this case the handler selector also gets an extra SQL condition excluding
                // typeid '00000', and the branch defaults to "00001".
                SelectorUtils.SetSelectorSqlForWhere(queryControlDict["etypeid"] as XWSelectorEdit, " AND typeid <> '00000' ");
                selEdit.Value = "00001";//内部机构
                selEdit.Text = "内部机构";//内部机构
            }

            // Ticks the branch, customer and handler checkboxes; this method leaves the warehouse
            // checkbox as it is.
            queryCheckBoxDict["branchid"].IsChecked = true;
            queryCheckBoxDict["btypeid"].IsChecked = true;
            queryCheckBoxDict["etypeid"].IsChecked = true;
            (queryControlDict["branchid"] as XWSelectorEdit).Change += (sender, e) =>
            {
                btypeEdit.Text = "";
                btypeEdit.Value = "";
                // A null selEdit.Value leaves the Tag as it is. The first five
                // characters of the branch id pick the customer selector type, either "00001" or
                // "00004". Any other prefix keeps the previous Tag. The customer is cleared first
                // because it depends on the branch.
                if (selEdit.Value == null)
                    return;
                if (AppUtils.Left(selEdit.Value.ToString(), 5) == "00001")
                {
                    btypeEdit.Tag = "SELECTTYPE=2|ISQUICKQUERY=1|PARENTCONTROL=branchid|ISMUSTPARENT=1";
                }
                if (AppUtils.Left(selEdit.Value.ToString(), 5) == "00004")
                {
                    btypeEdit.Tag = "SELECTTYPE=32|ISQUICKQUERY=1|PARENTCONTROL=branchid|ISMUSTPARENT=1";
                }
            };
        }

        /// <summary>
        /// Assigned as the pre-open hook of the branch and customer selectors. It updates their
        /// page parameters and returns true each time.
        /// </summary>
        public bool SelectorSetParams(object sender, string PageUrl, bool IsEnterPress)
        {
            SetSetParams(sender as XWSelectorEdit);
            return true;
        }

        /// <summary>
        /// Reads the current branch mode at each selector open, so the parameters follow the latest
        /// radio value even after the mode has changed.
        /// </summary>
        private void SetSetParams(XWSelectorEdit control)
        {
            // Looks up the branchmode control on the first child form of the report form.
            var radioButtonList = ((ReportTemplateForm)Form).ChildForms[0].FindControl<RadioButtonList>("branchmode");
            string s = ((RadioButtonList)radioButtonList).Value.ToString();
            // Only the branchid and btypeid names are handled; any other control's parameters stay
            // untouched.
            switch (((Control)control).Name)
            {
                case "branchid":
                    // Branch selector: mode "0" gives isvch "0" and type "15"; any other mode
                    // gives isvch "1" and type "16".
                    if (s.Equals("0"))
                    {
                        control.SelectorPageParams["isvch"] = "0";
                        control.SelectorPageParams["selecttype"] = "15";
                    }
                    else
                    {
                        control.SelectorPageParams["isvch"] = "1";
                        control.SelectorPageParams["selecttype"] = "16";
                    }
                    break;
                case "btypeid":
                    // Customer selector: type "14" for mode "0", otherwise "32". These are the
                    // same values the radio change handler sets.
                    if (s.Equals("0"))
                    {
                        control.SelectorPageParams["selecttype"] = "14";
                    }
                    else
                    {
                        control.SelectorPageParams["selecttype"] = "32";
                    }
                    break;
            }
        }
        #endregion
    }
}
