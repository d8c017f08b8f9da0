/*
 * A report page that shows a per-item detail ledger in one of two layouts chosen by the "mode"
 * page parameter, "CKC" or "CLC". InitPage builds the header labels and the view-bill button and
 * wires the grid and page events. AppendGridColumns picks that mode's columns and grid config. On
 * Loaded, GetLableValue fills the header labels from the first grid row. Before each data bind,
 * CheckLimit masks that mode's money columns unless the view permission passes. Any other mode
 * value gets no title, help file or mode-specific columns.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.BillRunner;

namespace CarpaClient.Report
{
    /// <summary>
    /// 委外明细账本
    /// </summary>
    public class Com_BookDetail : CarpaClientScheme.Report.ReportPage<CarpaServer.Report.Proxy.Com_BookDetailServiceProxy>
    {
        string FsDbName = string.Empty;
        private int Flag 
        {
            get {
                return PageParams.GetValue<int>("flag");
            }
        }
        private string fMode
        {
            get
            {
                return PageParams.GetValue<string>("mode");
            }
        }
        public override int Limit()
        {
            return 314;
        }
        public override string HelpFileName()
        {
            string strfilename = "";
            // A mode other than "CKC" or "CLC" falls through and returns an empty name.
            switch (fMode)
            {
                case "CKC":
                    strfilename = "委外库存查询";
                    break;
                case "CLC":
                    strfilename = "委外领料查询";
                    break;
            }
            return strfilename;
        }

        #region 列表相关处理-------------

        //随着单据的不同子类重新定义列表样式------------
        protected override IList<Column> AppendGridColumns()
        {
            // Turns off the tree view so the page shows a flat ledger. Type, date and bill number
            // lead both layouts, and the mode's own columns follow them.
            MainAction.isTree = false;
            IList<Column> gridcolumn = new List<Column>();
            gridcolumn.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true));
            gridcolumn.Add(HHColumn.DateColumn("日期", "date"));
            gridcolumn.Add(HHColumn.TextColumn("单据编号", "number"));
            switch (fMode)
            {
                case "CKC":
                    // Each mode sets its own grid ConfigID, so the two layouts use separate grid
                    // configurations.
                    MainForm.Grid.ConfigID = 633;
                    gridcolumn.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
                    // The location column is added only when TraDevVersion is 4.
                    if (SysData.TraDevVersion == 4)
                        gridcolumn.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
                    gridcolumn.Add(HHColumn.QtyColumn("入库数量", "instock"));
                    gridcolumn.Add(HHColumn.QtyColumn("出库数量", "outstock"));

                    // The casts assume QtyColumn and TotalColumn return an XWNumberColumn; any
                    // other column type would throw InvalidCastException here. Sorting and
                    // expressions are turned off on the two balance columns, qty1 and total1.
                    XWNumberColumn xwqty1 = (XWNumberColumn)HHColumn.QtyColumn("委外库存余量", "qty1");
                    xwqty1.AllowSort = false;
                    xwqty1.AllowExpression = false;
                    gridcolumn.Add(xwqty1);

                    gridcolumn.Add(HHColumn.PriceColumn("成本单价", "price"));
                    XWNumberColumn xwtotal1 = (XWNumberColumn)HHColumn.TotalColumn("当前余额", "total1");
                    xwtotal1.AllowSort = false;
                    xwtotal1.AllowExpression = false;
                    gridcolumn.Add(xwtotal1);
                    gridcolumn.Add(HHColumn.TextColumn("摘要", "summary"));
                    break;

                case "CLC":
                    MainForm.Grid.ConfigID = 634;
                    gridcolumn.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
                    gridcolumn.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
                    gridcolumn.Add(HHColumn.TextColumn("摘要", "summary"));
                    gridcolumn.Add(HHColumn.QtyColumn("领料数量", "instock"));
                    // Both side-unit quantity columns pass true as their third argument only when
                    // TraDevVersion is 1.
                    gridcolumn.Add(HHColumn.QtyColumn("领料副单位数量", "instockside", (SysData.TraDevVersion == 1 ? true : false)));
                    gridcolumn.Add(HHColumn.QtyColumn("退料数量", "outstock"));
                    gridcolumn.Add(HHColumn.QtyColumn("退料副单位数量", "outstockside", (SysData.TraDevVersion == 1 ? true : false)));
                    gridcolumn.Add(HHColumn.PriceColumn("单价", "price"));
                    gridcolumn.Add(HHColumn.TotalColumn("金额", "total"));
                    break;
            }
            return gridcolumn;
        }
      

        //单据查看
        internal void DoBillView(object sender, EventArgs e)
        {
            // -1 means no row is selected, so there is nothing to open.
            if (MainForm.Grid.SelectedRowIndex == -1)
                return;
            // Opens the selected row's bill in the Edit state, passing the whole row data to the
            // helper.
            ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, CarpaServer.Common.Proxy.BillOpenState.Edit, null);
        }
        #endregion

        //行双击
        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            DoBillView(sender, e);
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            // Fills the header labels first, then sets up the grid menu and distribution.
            GetLableValue();
            //重设字段右键菜单
            CarpaClient.Common.ReportCommon.SetFBBGridMenuFFH(MainForm.Grid, true, true);
            MainForm.Grid.AllowDistributing = true;
            // Expects a DropDownEdit named "Filter" to exist by now. FindControl's result is used
            // directly, so a missing control would fail here.
            MainForm.FindControl<DropDownEdit>("Filter").Label = "红冲过滤";
        }

        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            // Runs on every BeforeDataBind, so the masking applies again each time the grid
            // reloads.
            CheckLimit();
        }

        //取计算标签的值
        private void GetLableValue()
        {
            // Row 0 is the earliest row in the ledger, and the carried-forward figures come from
            // it.
            Carpa.Collections.IHashObject CompTotal = MainForm.Grid.FindRowData(0);
            // GetTotal starts hidden and is shown again only in "CKC" mode.
            MainForm.FindControl<TextLabel>("GetTotal").IsVisible = false;
            switch (fMode)
            {
                case "CKC":
                    TextLabel ptype = MainForm.FindControl<TextLabel>("PTypeLable");
                    ptype.Label = "商    品：";
                    // Reads the item name from the base-info cache using the ptypeid page
                    // parameter, which defaults to "00000".
                    ptype.Text = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid", "00000"), "pfullname").ToString();
                    TextLabel btype = MainForm.FindControl<TextLabel>("BTypeLable");
                    btype.Label = "往来单位：";
                    string btypeid = PageParams.GetValue<string>("btypeid", "00000");
                    // An empty or "00000" btypeid shows the all-units text instead of a cache
                    // lookup.
                    if (btypeid == "" || btypeid == "00000")
                        btype.Text = "全部单位";
                    else
                        btype.Text = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeid, "bfullname").ToString();

                    TextLabel gettotal = MainForm.FindControl<TextLabel>("GetTotal");
                    gettotal.IsVisible = true;
                    gettotal.Label = "此前余量：";
                    // Subtracts the first row's own qty from its running balance qty1 to get the
                    // balance before that row. For example, qty1 100 and qty 30 show 70. When no
                    // row data comes back, both labels show 0.
                    gettotal.Text = CompTotal == null ? "0" : CarpaClient.FormatData.FormatQty(CompTotal.GetValue<decimal>("qty1") - CompTotal.GetValue<decimal>("qty")).ToString();
                    TextLabel gettotal1 = MainForm.FindControl<TextLabel>("GetTotal2");
                    gettotal1.Label = "此前余额：";
                    gettotal1.IsVisible = true;
                    // Works the same way for money: total1 minus total of the first row. For
                    // example, total1 500 and total 120 show 380.
                    gettotal1.Text = CompTotal == null ? "0" : CarpaClient.FormatData.FormatTotal(CompTotal.GetValue<decimal>("total1") - CompTotal.GetValue<decimal>("total")).ToString();
                    break;
                case "CLC":
                    break;
            }
        }

        //隐藏价格，合计
        private void CheckLimit()
        {
            // If permission 403 allows viewing, the columns are left as they are. Otherwise each
            // mode masks its own money fields.
            if (CarpaClient.Common.LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.View, 0))
                return;
            switch (fMode)
            {
                case "CKC":
                    // "CKC" masks the unit price and the running amount total1.
                    CarpaClient.Common.ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "price", "total1" });

                    break;
                case "CLC":
                    // "CLC" masks the unit price and the line amount total.
                    CarpaClient.Common.ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "price", "total" });
                    break;
            }
        }
        //初始化界面
        protected override void InitPage()
        {
            #region 标签
            // These four labels are found later by name ("PTypeLable", "BTypeLable", "GetTotal",
            // "GetTotal2"). Renaming one here would break FindControl in GetLableValue. They sit
            // in ThirdLeft, separated by 10-wide panels.
            TextLabel ptype = new TextLabel();
            ptype.Name = "PTypeLable";
            ptype.Width = 150;
            MainForm.Controls.Add(ptype);
            MainForm.ThirdLeft.Items.Add(ptype);

            HPanel panel1 = new HPanel();
            panel1.Width = 10;
            MainForm.Controls.Add(panel1);
            MainForm.ThirdLeft.Items.Add(panel1);

            TextLabel btype = new TextLabel();
            btype.Name = "BTypeLable";
            btype.Width = 150;
            MainForm.Controls.Add(btype);
            MainForm.ThirdLeft.Items.Add(btype);

            HPanel panel2 = new HPanel();
            panel2.Width = 10;
            MainForm.Controls.Add(panel2);
            MainForm.ThirdLeft.Items.Add(panel2);

            TextLabel getTotal = new TextLabel();
            getTotal.Name = "GetTotal";
            getTotal.Width = 150;
            MainForm.Controls.Add(getTotal);
            MainForm.ThirdLeft.Items.Add(getTotal);

            HPanel panel3 = new HPanel();
            panel3.Width = 10;
            MainForm.Controls.Add(panel3);
            MainForm.ThirdLeft.Items.Add(panel3);

            TextLabel getTotal1 = new TextLabel();
            getTotal1.Name = "GetTotal2";
            getTotal1.Width = 150;
            MainForm.Controls.Add(getTotal1);
            MainForm.ThirdLeft.Items.Add(getTotal1);
            #endregion

            string strPageTitle = string.Empty;
            switch (fMode)
            {
                case "CKC":
                    // Both modes set FsDbName to the same value and differ only in their titles.
                    FsDbName = "comptype";
                    strPageTitle = "委外库存明细账本";
                    break;
                case "CLC":
                    FsDbName = "comptype";
                    strPageTitle = "委外领料明细账本";
                    break;
            }

            Form.Title = strPageTitle;
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            MainForm.PageTitle.Text = strPageTitle;
            // Loads the filter with the show-all option as its default label.
            CarpaClient.Common.ReportCommon.ReadFilter(MainForm, "全部显示");
            GraspButton BillView = new GraspButton();
            BillView.Text = "查看单据";
            BillView.Name = "BillView";
            BillView.Click += new EventHandler(this.DoBillView);
            MainForm.Controls.Add(BillView);
            MainForm.BottomLeft.Items.Add(BillView);

            // Events are wired last: double-clicking a row opens the bill, BeforeDataBind applies
            // the masking, and Loaded fills the labels.
            MainForm.Grid.RowDoubleClick += new EventHandler(this.DoGridDoubleClick);
            MainForm.Grid.BeforeDataBind += new EventHandler(this.DoBeforeDataBind);
            MainForm.Loaded += new EventHandler(DoLoaded);
        }

    }
}
