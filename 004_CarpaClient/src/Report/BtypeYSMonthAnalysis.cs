/*
 * A report page that shows one row per trading unit (keyed by btypeid), with an opening amount in
 * total0, twelve monthly balance columns total1 to total12, and a current total. It runs either as
 * a tree, browsed one level at a time through the "parid" parameter, or as a flat list, depending
 * on the "treeOrList" page parameter. PageParams is the shared state: the condition dialog, the
 * filter dropdown and the list button all write into it, and every grid refresh sends it back to
 * the server proxy. The list button opens a second instance of this same class in list mode. The
 * detail button, or a double-click on a row that has no children, opens a ledger page after a
 * year-period dialog.
 */
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using GraspControls;
using GraspControls.Tc;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using CarpaServer.Report.Proxy;
using Column = Galbenia.Windows.Controls.Column;
using InputMode = CarpaClientScheme.Input.InputMode;
using ListItem = Galbenia.Windows.Controls.ListItem;


namespace CarpaClient.Report
{
    public class BtypeYSMonthAnalysis : ReportPage<BtypeYSMonthAnalysisServiceProxy>
    {
        /// <summary>
        /// Selected unit id; starts as the "btypeid" page parameter, or "00000" when that is
        /// absent, and is replaced after each condition query.
        /// </summary>
        string Fbtypeid { get; set; }

        /// <summary>
        /// True only when "treeOrList" is explicitly List; a missing value counts as NODE, so the
        /// page defaults to tree mode.
        /// </summary>
        bool IsList
        {
            get
            {
                return PageParams.GetValue<CarpaServer.Common.Proxy.TreeOrList>("treeOrList", CarpaServer.Common.Proxy.TreeOrList.NODE) == CarpaServer.Common.Proxy.TreeOrList.List;
            }
        }
            
        public override void Initialize()
        {
            base.Initialize();
            // Tree browsing on the main action is the inverse of list mode.
            this.MainAction.isTree = !IsList;
            Fbtypeid = PageParams.GetValue("btypeid", "00000");
            // The grid configuration id depends on the mode.
            this.MainForm.Grid.ConfigID = IsList ? 1218 : 1209;
        }

        public override int Limit()
        {
            int myLimit = 0;
            // The initial 0 is overwritten, so this always returns 534.
            myLimit=534; 
            return myLimit;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // Each DataField here must match a field the server returns; the monthly children are
            // grouped under one header so the twelve months display as a single band.
            this.MainForm.Grid.ConfigID = 1209;
            IList<Column> ret = new List<Column>();
            ret.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true));
            ret.Add(HHColumn.TotalColumn("期初数据", "total0", true, true));
            Column group = new Column { Caption = "当月余额", DataField = "yutotal" };
            group.Children.Add(HHColumn.MaxDitColumn("一月", "total1", true, true));
            group.Children.Add(HHColumn.MaxDitColumn("二月", "total2", true, true));
            group.Children.Add(HHColumn.MaxDitColumn("三月", "total3", true, true));
            group.Children.Add(HHColumn.MaxDitColumn("四月", "total4", true, true));
            group.Children.Add(HHColumn.MaxDitColumn("五月", "total5", true, true));
            group.Children.Add(HHColumn.MaxDitColumn("六月", "total6", true, true));
            group.Children.Add(HHColumn.MaxDitColumn("七月", "total7", true, true));
            group.Children.Add(HHColumn.MaxDitColumn("八月", "total8", true, true));
            group.Children.Add(HHColumn.MaxDitColumn("九月", "total9", true, true));
            group.Children.Add(HHColumn.MaxDitColumn("十月", "total10", true, true));
            group.Children.Add(HHColumn.MaxDitColumn("十一月", "total11", true, true));
            group.Children.Add(HHColumn.MaxDitColumn("十二月", "total12", true, true));
            ret.Add(group);
            ret.Add(HHColumn.TotalColumn("当前余额", "total", true, true));
            return ret;
        }

        internal void DoFilter(object sender, EventArgs e)
        {
            // The filter is stored as the dropdown index: 0 shows all rows, 1 hides rows with no
            // activity, and the server reads it from PageParams on refresh.
            this.PageParams["filter"] = this.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
            // Row and page are captured before the refresh so the callback can restore the same
            // selection once the reloaded page arrives.
            int rowindex = this.MainForm.Grid.SelectedRowIndex;
            int indexPage = this.MainForm.Grid.Pager.PageIndex;
            this.MainForm.Grid.Pager.RefreshPage(this.PageParams, indexPage, () =>
            {
                ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                this.MainForm.FindControl<DropDownEdit>("Filter").Focus();
            });
        }

        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputSpecialPageAction action = new InputSpecialPageAction();
            // The selector mode is cloned before AntSpace is added, so the shared "btype" selector
            // registered with the manager is not changed.
            action.Form.Btype.Mode = GraspSelectorManager.FindSelector("btype", "balltypemode").Clone();
            action.Form.Btype.Mode.Units.Add(SelectorUnit.AntSpace);
            action.Form.FindControl<GraspXWSelectorEdit>("Rtype").Label = "地区全名";
            InputMode inputmode = new InputMode();
            inputmode.Units.Add(InputUnit.Date);
            inputmode.Units.Add(InputUnit.Year);
            action.PageParams["mode"] = inputmode;// 设置查询条件 地区单位的
            action.PageParams["type"] = 9;
            // Runs only when the dialog is confirmed; cancelling leaves PageParams and the grid
            // unchanged.
            action.Form.Ok += (object sender1, CancelEventArgs e1) =>
            {
                // A new query resets the filter to "show all" in both the control and the
                // parameters, so the two stay in step.
                this.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex = 0;
                this.PageParams["filter"] = 0;
                IHashObject selectResult = action.result;
                // The dialog result is copied into PageParams first, because the btypeid read on
                // the next line comes from it.
                selectResult.CopyTo(this.PageParams);
                Fbtypeid = PageParams.GetValue<string>("btypeid");
                string par = Fbtypeid;
                // sonnum comes from the client base-info cache; int.Parse throws if the cached
                // value is not an integer string.
                int sonnum = int.Parse(AppUtilsClient.GetBaseInfoCacheKeyValue("btype", Fbtypeid, "sonnum").ToString());
                if (sonnum == 0)
                {
                    // For a unit with no children, the tree is opened at its parent by removing
                    // the last five characters; for example "0000100002" becomes "00001", and an
                    // id of five or fewer characters falls back to "00000". A unit with children
                    // is used as its own parent, so its children are listed.
                    par = Fbtypeid.Length > 5 ? Fbtypeid.Substring(0, Fbtypeid.Length - 5) : "00000";
                }
                PageParams["parid"] = par;
                this.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex = 0;
                this.PageParams["filter"] = 0;
                // The tree is refreshed before the grid so both reflect the new "parid".
                ReportCommon.RefreshTree(this.MainForm, true);
                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                int indexPage = this.MainForm.Grid.Pager.PageIndex;
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, indexPage, () =>
                {
                    ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                });
                // Updates the header labels from the raw dialog result.
                this.MainAction.UpdateLable(action.result);
            };
            action.ExecuteModal();
        }

        internal void DoShowList(object sender, EventArgs e)
        {
            // Does nothing unless a grid row is selected.
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid)) { return; }
            GetListStyleAction action = new GetListStyleAction();
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", data["btypeid"].ToString(), "bfullname");
            action.Form.Ok += (object sender1, CancelEventArgs e1) =>
            {
                int index = action.Form.ListStyle.SelectedIndex;
                // List style index 0 lists under the current query unit, and index 1 lists under
                // the selected row; index 1 needs a row with children, so a leaf row closes the
                // dialog and calls CheckError with true.
                if (data.GetValue<int>("sonnum") <= 0 && index == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类单位进行列表!");
                }
                // The list view is a fresh instance of this page; its IsList becomes true from the
                // parameters set below.
                BtypeYSMonthAnalysis analysis = new BtypeYSMonthAnalysis();

                // All current parameters are copied first, then the four list-specific keys are
                // overwritten so they take precedence.
                this.PageParams.CopyTo(analysis.PageParams);
                analysis.PageParams["parid"] = "%";
                analysis.PageParams["filter"] = 0;
                analysis.PageParams["treeOrList"] = CarpaServer.Common.Proxy.TreeOrList.List; // 列表报表
                // The id and the full name are chosen with the same index test, so the list
                // caption matches the unit being listed.
                analysis.PageParams["btypeid"] = index == 0 ? this.Fbtypeid : data["btypeid"];
                analysis.PageParams["bfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", index == 0 ? this.Fbtypeid : data["btypeid"].ToString(), "bfullname");
                analysis.ExecuteMDI();
            };
            action.ExecuteModal();
        }

        internal void DoBtypeDetail(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid)) { return; }
            IHashObject data = this.MainForm.Grid.SelectedRowData;

            // Returns silently when the operator lacks query permission for this detail view.
            if (!LimitUtils.Limit(314, CarpaServer.Common.Proxy.OperatorLimit.Query, 1))
            {
                return;
            }
            InputBasePageAction action = new InputBasePageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.YearPeriod;
            mode.Lable.Add(InputUnit.Btype2);
            // "mode" holds an InputMode only while the dialog is open; after confirmation it is
            // overwritten with the string "B" for the ledger page.
            action.PageParams["mode"] = mode;

            action.Form.Ok += (object sender1, CancelEventArgs e1) =>
            {
                IHashObject selectResult = action.result;
                // The dialog result is merged into the dialog's own parameters, and the fixed keys
                // below then take precedence over anything it returned.
                selectResult.CopyTo(action.PageParams);
                action.PageParams["modeflag"] = "M";
                action.PageParams["mode"] = "B";
                action.PageParams["typeMode"] = TypeMode.Type0;
                action.PageParams["vchtype"] = 0;
                action.PageParams["atypeid"] = "0000100005";
                action.PageParams["ptypeid"] = "";
                action.PageParams["etypeid"] = "";
                action.PageParams["ktypeid"] = "";
                action.PageParams["sltypeid"] = "";
                action.PageParams["dtypeid"] = "";
                action.PageParams["ztypeid"] = "";
                action.PageParams["ktypeid2"] = "";
                action.PageParams["period"] = SysData.Period;
                action.PageParams["operator"] = UserInfo.UserID;
                // Uses the row captured when the button was clicked, not whatever row is selected
                // when the dialog closes.
                action.PageParams["btypeid"] = data.GetValue<string>("btypeid");

                // The ledger page receives a copy of the parameters, so later changes to
                // action.PageParams do not affect it.
                TfrmBookBasedetail frmbooksti = new TfrmBookBasedetail();
                action.PageParams.CopyTo(frmbooksti.PageParams);
                frmbooksti.ExecuteMDI();
            };
            action.ExecuteModal();
        }

        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            // Recomputes typeMode before every bind, so a changed region condition takes effect on
            // the next load.
            IsShowTree();
            // Falls back to a fixed "all units" caption when no unit full name is in the
            // parameters.
            this.MainForm.FindControl<TextLabel>("Btype").Text = string.IsNullOrEmpty(this.PageParams.GetValue<string>("bfullname")) ? "全部单位" : this.PageParams.GetValue<string>("bfullname");
            this.MainForm.FindControl<TextLabel>("Year").Text = this.PageParams.GetValue<string>("year", "") + "年";
            if (!IsList)
            {
                // The list button is hidden whenever a region condition is set; "" and "00000"
                // count as no region, the same test IsShowTree uses.
                if (this.PageParams.GetValue<string>("rtypeid") != "" && this.PageParams.GetValue<string>("rtypeid") != "00000")
                {
                    this.MainForm.FindControl<GraspButton>("ShowList").IsVisible = false;
                }
                else
                {
                    this.MainForm.FindControl<GraspButton>("ShowList").IsVisible = true;
                }
            }
        }

        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            // The double-click is ignored when no row is selected.
            if (data == null) { return; }
            int sonnum= data.GetValue<int>("sonnum");
            // Only rows whose sonnum is zero or less open the ledger detail; rows with children do
            // not.
            if (sonnum <= 0)
            {
                DoBtypeDetail(sender, e);
            }
        }

        public override void IsShowTree()
        {
            string rtypeid = this.PageParams.GetValue<string>("rtypeid");
            // Type0 is used without a region condition and Type3 with one, so the server query can
            // differ by region.
            this.PageParams["typeMode"] = (rtypeid == "" || rtypeid == "00000") ? TypeMode.Type0 : TypeMode.Type3;
            ReportCommon.IsTreeHide(this.MainForm, "btypeid");

        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            // Runs after the grid loads and overrides the collapse and grouping settings made in
            // InitPage; it is attached only in tree mode, so list mode keeps them enabled.
            this.MainForm.Grid.AllowCollapse = false;
            this.MainForm.Grid.AllowDistributing = false;
            this.MainForm.Grid.AllowGrouping = false;
        }

        public override string HelpFileName()
        {
            return "单位应收月分析";
        }

        protected override void InitPage()
        {
            // The title is reused below for the page heading and the print report name, so all
            // three always match.
            this.Form.Title = IsList ? "单位应收月分析列表" : "单位应收月分析";
            this.MainForm.PageTitle.Text = this.Form.Title;
            this.MainAction.isTree = false;
            ReportCommon.IsShowBoard(this.MainForm, false);
            this.MainForm.PrintReport.ReportName = this.Form.Title;
            this.MainForm.Grid.AllowCollapse = true;
            this.MainForm.Grid.AllowGrouping = true;

            //  第一行
            TextLabel analytype = new TextLabel();
            analytype.Label = "分析类型:";
            analytype.Width = 150;
            analytype.Name = "AnalyType";
            analytype.Text = "应收分析";
            // Each control is added both to Controls and to a layout area; the Name values "Year",
            // "Btype", "Filter" and "ShowList" are what the handlers look up with FindControl.
            this.MainForm.Controls.Add(analytype);
            this.MainForm.SecondLeft.Items.Add(analytype);
            //--------------------------------------------------------第二行
            TextLabel year = new TextLabel();
            year.Label = "查询年度:";
            year.Width = 150;
            year.Name = "Year";
            this.MainForm.Controls.Add(year);
            this.MainForm.ThirdLeft.Items.Add(year);
            TextLabel btype = new TextLabel();
            btype.Label = "往来单位:";
            btype.Width = 150;
            btype.Name = "Btype";
            this.MainForm.Controls.Add(btype);
            this.MainForm.ThirdLeft.Items.Add(btype);

            // The filter, condition query and list controls exist only in tree mode; the handlers
            // that look them up are reachable only through these controls or behind the same
            // IsList test.
            if (!IsList)
            {
                DropDownEdit filter = new DropDownEdit();
                filter.Label = "过滤";
                filter.Name = "Filter";
                filter.SelectedIndex = 0;
                filter.DropDownStyle = DropDownStyle.List;
                // Every selection change triggers an immediate grid refresh through DoFilter.
                filter.Change += DoFilter;
                ListItem li = new ListItem();
                li.Text = "显示全部";
                filter.Items.Add(li);
                ListItem li1 = new ListItem();
                li1.Text = "未发生数据不显示";
                filter.Items.Add(li1);
                this.MainForm.Controls.Add(filter);
                this.MainForm.ThirdRight.Items.Add(filter);
                //---------------------------------------第四 行
                GraspButton conditionQuery = new GraspButton();
                conditionQuery.Text = "查询条件";
                conditionQuery.Name = "ConditionQuery";
                conditionQuery.Click += DoConditionQuery;
                this.MainForm.Controls.Add(conditionQuery);
                this.MainForm.BottomLeft.Items.Add(conditionQuery);
                GraspButton showList = new GraspButton();
                showList.Text = "列表";
                showList.Name = "ShowList";
                showList.Click += DoShowList;
                this.MainForm.Controls.Add(showList);
                this.MainForm.BottomLeft.Items.Add(showList);
                this.MainForm.Grid.Loaded += DoLoaded;
            }

            Galbenia.Windows.Controls.Button readBill = new Galbenia.Windows.Controls.Button();
            readBill.Text = "明细账本";
            readBill.Name = "ReadBill";
            readBill.Click += DoBtypeDetail;
            this.MainForm.Controls.Add(readBill);
            this.MainForm.BottomLeft.Items.Add(readBill);

            if (!IsList)
            {
                // In tree mode the grid takes its parent from the "parid" parameter and identifies
                // rows by "btypeid", matching the keys written by the condition query.
                this.MainForm.BaseInfoTreeView.TypeName = "btype";
                this.MainForm.Grid.ParentIdParam = "parid";
                this.MainForm.Grid.TypeIdField = "btypeid";
                ReportCommon.ForBack(this.MainForm);
            }
            // Both handlers are attached in both modes, so the labels update and leaf rows open
            // the ledger in list mode too.
            this.MainForm.Grid.BeforeDataBind += DoBeforeDataBind;
            this.MainForm.Grid.RowDoubleClick += DoRowDoubleClick;
        }
    }
}
