/*
 * Builds a report page that lists distribution detail rows per bill and product, with delivering
 * and requesting warehouse, quantities, amounts and derived prices. AppendGridColumns assembles
 * the grid columns, adding some only under certain settings, and InitPage adds a red-reversal
 * filter, a condition-query button and a bill-view button, moves the product label and hooks the
 * grid events. Before each bind, the cost columns are masked unless the operator holds permission
 * 403, and a multi-unit quantity column is built from "rationqty". Filter and query changes write
 * into PageParams and then refresh the grid pager, which restores focus, and where saved, the
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaClient.Tc;
using GraspControls;
using GraspControls.Tc;
using CarpaClient;
using CarpaClient.BillRunner;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Report
{
    public class RationDetailStat : ReportPage<CarpaServer.Report.Proxy.RationDetailStatServiceProxy>
    {
        /// <summary>
        /// Overrides the base page's limit number with a constant; this is separate from the 403
        /// number that CheckLimit tests for the cost fields.
        /// </summary>
        public override int Limit()
        {
            return 489;
        }

        #region 初始化
        protected override IList<Column> AppendGridColumns()
        {
            // Turns off tree display so the report shows as a flat list of detail rows.
            MainAction.isTree = false;
            MainForm.Grid.ConfigID = 843;
            // This Loaded handler is attached here, and InitPage attaches DoLoaded as a second
            // Loaded handler on the same grid.
            MainForm.Grid.Loaded += Grid_Loaded;

            IList<Column> s = new List<Column>();
            s.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype"));
            s.Add(HHColumn.IntColumn("单据号", "vchcode"));
            s.Add(HHColumn.DateColumn("日期", "date"));
            s.Add(HHColumn.TextColumn("单据编号", "number"));
            s.Add(HHColumn.PtypeColumn("pusercode,pfullname,unit2", "", "ptypeid", true, true, "*@#$%8"));
            // The location column is added only when TraDevVersion is exactly 4.
            if (SysData.TraDevVersion == 4)
            {
                //显示货位
                s.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid"));
            }

            s.Add(HHColumn.TextColumn("配送仓库", "kname"));
            // When stock locations are in use, each warehouse column is followed by its location
            // name column, so the column order changes with this setting.
            if (SysCon.UseStockLocation)
            {
                s.Add(HHColumn.TextColumn("配送货位", "slname"));
            }
            s.Add(HHColumn.TextColumn("要货仓库", "kname2"));
            if (SysCon.UseStockLocation)
            {
                s.Add(HHColumn.TextColumn("要货货位", "slname2"));
            }


            s.Add(HHColumn.TextColumn("辅助数量", "unitqty"));
            s.Add(HHColumn.QtyColumn("配送入库数量", "rationqty"));
            s.Add(HHColumn.QtyColumn("验收数量", "acceptqty"));
            // The price is computed per row from the shown fields, for example a total of 100 over
            // a rationqty of 4 gives 25.
            s.Add(HHColumn.ExpressionNumberColumn("配送单价", "rationPrice", "total/rationqty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
            s.Add(HHColumn.TotalColumn("配送金额", "total"));
            s.Add(HHColumn.ExpressionNumberColumn("折后单价", "zhprice", "discounttotal/rationqty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
            s.Add(HHColumn.TotalColumn("折后金额", "discounttotal"));
            s.Add(HHColumn.ExpressionNumberColumn("成本均价", "costprice", "costtotal/rationqty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
            s.Add(HHColumn.TotalColumn("成本金额", "costtotal"));
            // The difference is the distribution amount minus the cost amount, for example 100 -
            // 80 = 20.
            s.Add(HHColumn.ExpressionNumberColumn("配送差额", "balancetotal", "total - costtotal", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));

            // The third argument is true only when TraDevVersion is 1, and the next two columns
            // use version 2 in the same way.
            s.Add(HHColumn.QtyColumn("副单位数量", "sideqty", SysData.TraDevVersion == 1 ? true : false));
            s.Add(HHColumn.QtyColumn("整件数量", "pgholqty", SysData.TraDevVersion == 2 ? true : false));
            s.Add(HHColumn.QtyColumn("总件数", "pgholinqty", SysData.TraDevVersion == 2 ? true : false));
            s.Add(HHColumn.TextColumn("摘要", "summary"));
            s.Add(HHColumn.TextColumn("单据备注", "comment"));

            // Runs only after every column is in the list, so it receives the complete set before
            // the list is returned.
            ReportCommon.ReportIniGridDsfData(MainForm.Grid, s);
            return s;
        }
        #endregion

        #region EventHandler
        /// <summary>
        /// Grid加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Grid_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            ReportCommon.ReportVisbleDsfData(MainForm.Grid, true);
        }
        /// <summary>
        /// 处理分类选择改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoChange(object sender, EventArgs e)
        {
            // Writes the same "filter" key that DoRedWordChange also writes, so whichever control
            // changed last decides the value sent.
            PageParams["filter"] = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
            // The row and page are captured before the refresh so that the callback can reselect
            // the old row on the same page and return focus to the filter.
            var selectedRowIndex = MainForm.Grid.SelectedRowIndex;
            var pageIndex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, delegate
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, selectedRowIndex);
                MainForm.FindControl<DropDownEdit>("Filter").Focus();
            });
        }
        /// <summary>
        /// 处理查询条件事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            // Opens a modal input dialog with the warehouse labels renamed and the units limited
            // to product code and the two warehouses.
            InputBasePageAction idm = new InputBasePageAction();
            //仓库显示方式A_配送仓库,S_要货仓库
            idm.Form.Ktype.Label = "配送仓库";
            idm.Form.Ktype2.Label = "要货仓库";
            idm.Form.Ptype.Mode = GraspSelectorManager.FindSelector(idm.Form.Ptype.TypeName, idm.Form.Ptype.ModeName);
            idm.Form.Ptype.Mode.Units.Add(SelectorUnit.商品名称);
            InputMode im = new InputMode();
            im.DataMode = InputDataMode.ItemAndExtension;
            im.Units.Add(InputUnit.商品编码);
            im.Units.Add(InputUnit.配送仓库);
            im.Units.Add(InputUnit.要货仓库);

            im.Lable.Add(InputUnit.商品名称);
            im.Lable.Add(InputUnit.商品编码);
            im.Lable.Add(InputUnit.配送仓库);
            im.Lable.Add(InputUnit.要货仓库);

            idm.PageParams["mode"] = im;
            // On OK, the dialog result is copied over PageParams before the grid refresh, so the
            // new conditions are used by that refresh and by the label update.
            idm.Form.Ok += delegate { IHashObject hash = idm.result; hash.CopyTo(PageParams); ReportCommon.RefreshGridData(MainForm.Grid); 
                MainAction.UpdateLable(PageParams); };
            idm.ExecuteModal();
        }
        /// <summary>
        /// 处理前台Grid绑定前的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            //权限控制
            CheckLimit();
            //添加自定义多单位显示
            ReportCommon.NewAddUnitQtyColumn(sender, "unitqty", "rationqty");
        }
        /// <summary>
        /// 双击行时查看单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            DoBillView(sender, e);
        }

        /// <summary>
        /// 红冲状态改变刷新数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoRedWordChange(object sender, EventArgs e)
        {
            var pageParams = PageParams;
            // The value is "0" or "1", taken from the two items added in InitPage, and is parsed
            // into the shared "filter" key.
            int filter = int.Parse(MainForm.FindControl<DropDownEdit>("RedWord").Value.ToString());
            pageParams["filter"] = filter;
            MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(pageParams, () =>
            {
                MainForm.FindControl<DropDownEdit>("RedWord").Focus();
            });
        }
        /// <summary>
        /// 查看单据按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBillView(object sender, EventArgs e)
        {
            // A selected index of -1 means no row is selected, so nothing opens.
            if (MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid)) { return; }
            ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, BillOpenState.明细表单据查看);
        }

        #endregion

        #region 方法

        /// <summary>
        /// 敏感字段权限判断
        /// </summary>
        private void CheckLimit()
        {
            // Authorized operators keep the real values, and everyone else has the cost price,
            // cost total and balance columns passed to ReplaceToMack.
            if (CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.已授权)){ return; }
            ReportCommon.ReplaceToMack(MainForm.Grid,new string[]{"costprice","costtotal","balancetotal"});
        }
        #endregion

        internal void DoLoaded(object sender, EventArgs e)
        {
            // Runs from the grid's Loaded event, which is attached in InitPage.
            MainForm.Grid.AllowDistributing = true;
        }



        protected override void InitPage()
        {

            Form.Title = "配送明细统计";
            MainForm.PageTitle.Text = Form.Title;

            // The red-reversal filter offers "0" to show all rows and "1" to hide reversed bills,
            // and every change refreshes the pager through DoRedWordChange.
            DropDownEdit RedDDL = new DropDownEdit();
            RedDDL.Label = "红冲过滤";
            RedDDL.Name = "RedWord";
            RedDDL.DropDownStyle = DropDownStyle.DropDownList;
            RedDDL.SelectedIndex = 0;
            RedDDL.Change += DoRedWordChange;
            ListItem li = new ListItem() { Text = "显示全部", Value = "0" };
            RedDDL.Items.Add(li);
            li = new ListItem() { Text = "不显示红冲单据", Value = "1" };
            RedDDL.Items.Add(li);
            MainForm.Controls.Add(RedDDL);
            MainForm.ThirdRight.Items.Add(RedDDL);

            GraspButton conditionQuery = new GraspButton();
            conditionQuery.Text = "查询条件";
            conditionQuery.Name = "ConditionQuery";
            conditionQuery.Click += DoConditionQuery;
            MainForm.Controls.Add(conditionQuery);
            MainForm.BottomLeft.Items.Add(conditionQuery);

            GraspButton billView = new GraspButton();
            billView.Text = "查看单据";
            billView.Name = "BillView";
            billView.Click += DoBillView;
            MainForm.Controls.Add(billView);
            MainForm.BottomLeft.Items.Add(billView);

            // Moves the product label to the front of the third-left bar and puts a 10-wide spacer
            // after it.
            TextLabel PtypeLable = MainForm.FindControl<TextLabel>("PtypeLable");
            MainForm.RemoveControl(PtypeLable);
            MainForm.ThirdLeft.Items.Remove(PtypeLable);
            MainForm.Controls.Add(PtypeLable);
            MainForm.ThirdLeft.Items.Insert(0, PtypeLable);
            MainForm.ThirdLeft.Items.Insert(1, Panel());
            // Relabels the warehouse label to match the delivering-warehouse column.
            MainForm.FindControl<TextLabel>("KtypeLable").Label = "配送仓库:";

            //Grid相关
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.Loaded += DoLoaded;
            MainForm.Grid.RowDoubleClick += DoRowDoubleClick;

        }

      
  
     

        /// <summary>
        /// Returns a new empty horizontal panel that is 10 units wide, used only as spacing.
        /// </summary>
        private static Galbenia.Windows.Controls.HPanel Panel()
        {
            return new Galbenia.Windows.Controls.HPanel() { Width = 10 };
        }
    }
}
