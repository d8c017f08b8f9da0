/*
 * Builds a stock report page that runs in one of two modes, chosen by the "flag" page parameter: a
 * tree mode with a Btype selector and a Filter drop-down, and a flat list mode that the tree mode
 * opens for a chosen product. PageParams is the state they share. InitParam normalizes it when the
 * grid columns are built, the control Change handlers write the chosen values into it and reload
 * the current grid page, and the button handlers copy parts of it into the pages they open.
 * InitPage creates the controls and registers them under fixed names, so later handlers can fetch
 * them with FindControl.
 */
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using System;
using System.Collections.Generic;

using GraspControls;
using GraspControls.Tc;
using CarpaClient.Tc;
using System.Windows.Controls;
using System.Windows;
using CarpaClient.Common;
using CarpaClient;
using SelneFen.Report;


namespace CarpaClient.Report
{
    public class ZhangWaiKuCun : ReportPage<ZhangWaiKuCunServiceProxy>
    {
        /// <summary>
        /// True only when "flag" is present and nonzero; DoShowList sets it to 1 on the page it
        /// opens, and a missing flag defaults to 0, which gives tree mode.
        /// </summary>
        public bool IsList
        {
            get
            {
                return PageParams.GetValue("flag", 0) != 0;
            }
        }

        public override int Limit()
        {
            int z = 383;
            return z;
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.ChaKan;
        }

        /// <summary>
        /// Runs before any data is queried, so InitParam here fixes the ptypeid pattern or the tree
        /// defaults before the first load; the tree flag and grid config ID follow the mode.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            MainAction.isTree = !IsList;
            MainForm.Grid.ConfigID = IsList ? 528 : 483;
            InitParam();
            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.QtyColumn("数量", "数量", true, true));
            return columns;
        }
        /// <summary>
        /// In list mode a ptypeid of "00000", or a missing one, becomes "%", and any other ID X
        /// becomes "X%", e.g. "00012" becomes "00012%". In tree mode the selector, parent and
        /// operator parameters are reset to "00000" and the current user.
        /// </summary>
        public void InitParam()
        {
            if (IsList)
            {
                PageParams["ptypeid"] = PageParams.GetValue("ptypeid", "00000") == "00000" ? "%" : PageParams.GetValue("ptypeid", "00000") + "%";
            }
            else
            {
                PageParams["btypeid"] = "00000";
                PageParams["parid"] = "00000";
                PageParams["operator"] = UserInfo.UserID;
            }
        }

        /// <summary>
        /// Stores the Filter value under "vchtype" and reloads the current page. The row index and
        /// page index are read first, so the callback can select the same row again after the
        /// refresh.
        /// </summary>
        internal void DoChange(object sender, EventArgs e)
        {

            PageParams["vchtype"] = (MainForm.FindControl<DropDownEdit>("Filter")).Value;
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageIndex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex,
                delegate() { ReportCommon.SelectOldIndex(MainForm.Grid, rowindex); }
                );

        }

        /// <summary>
        /// An empty selector value, or "00000", is normalized to "00000". The editor's text and
        /// both bound data fields are then reset from the cached "btype" name, so the display
        /// matches the parameter used for the query.
        /// </summary>
        internal void DoEditChange(object sender, EventArgs e)
        {
            GraspXWSelectorEdit btypeEdit = MainForm.FindControl<GraspXWSelectorEdit>("Btype");
            string vvalue = (btypeEdit.Value).ToString();
            PageParams["btypeid"] = vvalue;
            if (vvalue == "" || vvalue == "00000")
            {
                PageParams["btypeid"] = "00000";
                GraspXWSelectorEdit xwEdit1 = MainForm.FindControl<GraspXWSelectorEdit>("Btype");
                xwEdit1.Value = "00000";
                xwEdit1.Text = (AppUtilsClient.GetBaseInfoCacheKeyValue("btype", "00000", "bfullname")).ToString();
                // DisplayField and DataField are null-checked here, while DoLoaded writes to both
                // without a check.
                if (xwEdit1.DisplayField != null)
                {
                    xwEdit1.Form.DataController.SetValue(xwEdit1.DisplayField, (AppUtilsClient.GetBaseInfoCacheKeyValue("btype", "00000", "bfullname")).ToString());
                }
                if (xwEdit1.DataField != null)
                {
                    xwEdit1.Form.DataController.SetValue(xwEdit1.DataField, "00000");
                }
            }
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageIndex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex,
                delegate() { ReportCommon.SelectOldIndex(MainForm.Grid, rowindex); }
                );
        }

        /// <summary>
        /// Opens a modal style chooser for the selected row. On Ok it opens a new list-mode
        /// instance that inherits this page's btypeid and the Filter value (as "zerotypeid"). Style
        /// 0 lists all products via "00000"; style 1 lists the selected product's ID.
        /// </summary>
        internal void DoShowList(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            GetListStyleAction action = new GetListStyleAction();
            IHashObject data = MainForm.Grid.SelectedRowData;
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid"), "pfullname");
            action.Form.Ok += (sender1, e1) =>
            {
                int style = action.Form.ListStyle.SelectedIndex;
                // Style 1 needs a row with children (sonnum above 0); for a leaf row the chooser
                // is closed and an error is reported.
                if (data.GetValue<int>("sonnum") <= 0 && style == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类商品进行列表!");
                }

                ZhangWaiKuCun act = new ZhangWaiKuCun();
                act.PageParams["btypeid"] = PageParams.GetValue<string>("btypeid");
                act.PageParams["flag"] = 1;
                act.PageParams["zerotypeid"] = (MainForm.FindControl<DropDownEdit>("Filter")).Value;
                act.PageParams["operator"] = UserInfo.UserID;
                act.PageParams["ptypeid"] = style == 0 ? "00000" : data.GetValue<string>("ptypeid");
                act.PageParams["pfullname"] = style == 0 ? "全部商品" : AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid"), "pfullname");
                act.ExecuteMDI();
            };
            action.ExecuteModal();
        }
        /// <summary>
        /// Requires a selected row and a passing LimitUtils.Limit check, then asks for a date range
        /// in a modal input page.
        /// </summary>
        internal void DoGetDetail(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            if (!LimitUtils.Limit(314, OperatorLimit.ChaKan, 1))
            {
                return;
            }
            IHashObject data = MainForm.Grid.SelectedRowData;
            InputBasePageAction inaction = new InputBasePageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.KeyInput;
            mode.Lable.Add(InputUnit.日期区间);
            inaction.PageParams["mode"] = mode;
            inaction.Form.Ok += (sender1, e1) =>
            {

                IHashObject data1 = new HashObject();
                // The date-range result is copied into a fresh object, and the row and page values
                // are then layered on top. Both IDs get a trailing "%", e.g. ptypeid "00012"
                // becomes "00012%".
                inaction.result.CopyTo(data1);
                data1["ptypeid"] = data.GetValue<string>("ptypeid") + "%";
                // A list page has a hidden Filter, so it uses the "zerotypeid" it received from
                // DoShowList instead.
                data1["zerotypeid"] = IsList ? PageParams.GetValue<string>("zerotypeid") : (MainForm.FindControl<DropDownEdit>("Filter")).Value;

                data1["btypeid"] = PageParams.GetValue<string>("btypeid") + "%";
                data1["operator"] = UserInfo.UserID;
                TSPKCMX act = new TSPKCMX();
                // Every collected value is copied into the new page's parameters before that page
                // executes.
                data1.CopyTo(act.PageParams);
                act.ExecuteMDI();
            };

            inaction.ExecuteModal();
        }

        /// <summary>
        /// Only tree mode fills the Filter from ServerContext["zerotype"], selecting the first item
        /// when there is one, and shows the cached name for selector ID "00000". List mode instead
        /// turns on grid grouping, collapsing and distributing.
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
            ReportCommon.SetReportMode(MainForm.Grid, 0);
            ReportCommon.SetGridMenuFFH(MainForm.Grid, false, false);
            if (!IsList)
            {
                DropDownEdit filterEdit = MainForm.FindControl<DropDownEdit>("Filter");
                filterEdit.DataSource = (System.Collections.IEnumerable)ServerContext["zerotype"];
                if (filterEdit.Items.Count > 0)
                {
                    filterEdit.SelectedIndex = 0;
                }
                GraspXWSelectorEdit xwEdit = MainForm.FindControl<GraspXWSelectorEdit>("Btype");
                xwEdit.Text = (AppUtilsClient.GetBaseInfoCacheKeyValue("btype", "00000", "bfullname")).ToString();
                xwEdit.Form.DataController.SetValue(xwEdit.DisplayField, (AppUtilsClient.GetBaseInfoCacheKeyValue("btype", "00000", "bfullname")).ToString());
                xwEdit.Form.DataController.SetValue(xwEdit.DataField, "00000");
            }
            if (IsList)
            {
                MainForm.Grid.AllowDistributing = true;
                MainForm.Grid.AllowGrouping = true;
                MainForm.Grid.AllowCollapse = true;
            }

        }
        /// <summary>
        /// A double-click opens the detail flow only for rows whose sonnum is exactly 0; a null
        /// selection does nothing.
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            IHashObject data = MainForm.Grid.SelectedRowData;
            if (data == null)
            {
                return;
            }
            if (data.GetValue<int>("sonnum") == 0)
            {
                DoGetDetail(sender, e);
            }
        }

        /// <summary>
        /// Only leaf rows (sonnum not above 0) whose cost mode is 0 or 3 pass the checks. The
        /// request sends the page's btypeid as "ktypeid", with type "2", order ID 0 and an empty
        /// detail string.
        /// </summary>
        internal void Dosndetail(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            IHashObject data = MainForm.Grid.SelectedRowData;
            UIUtils.CheckError((data.GetValue<int>("sonnum", 0) > 0), "类商品，没有序列号");
            int iCosCtlMode = Convert.ToInt32(AppUtilsClient.GetCostModel(data.GetValue<string>("ptypeid")));//成本控制方式
            switch (iCosCtlMode)
            {
                case 0:
                case 3:
                    break;
                default:
                    UIUtils.CheckError(true, "不是移动加权平均或者手工指定商品，不能进行序列号操作！");
                    break;
            }
            IHashObject SN_GetSnAndDetail = new HashObject();
            SN_GetSnAndDetail["type"] = "2";
            SN_GetSnAndDetail["goodsorderid"] = 0; ;
            SN_GetSnAndDetail["ptypeid"] = data.GetValue<string>("ptypeid", string.Empty);
            SN_GetSnAndDetail["ktypeid"] = PageParams.GetValue<string>("btypeid", string.Empty);
            SN_GetSnAndDetail["sndetailstr"] = string.Empty;
            SN_GetSnAndDetail["sndetail"] = "zhangwai";
            ReportCommon.Sn_GetSnShowGoodsDetail("K", SN_GetSnAndDetail, this.MainForm.Grid);
        }
        /// <summary>
        /// The Btype selector and the Filter drop-down are always created and registered by name,
        /// so FindControl works in both modes, but they are shown only in tree mode. The list
        /// button and the tree bindings (ptype tree, "parid" parent parameter, ptypeid type field)
        /// are added only in tree mode.
        /// </summary>
        protected override void InitPage()
        {
            Form.Title = IsList ? "账外库存查询列表" : "账外库存查询";
            MainForm.PageTitle.Text = Form.Title;
            GraspXWSelectorEdit xwEdit = new GraspXWSelectorEdit()
            {
                Name = "Btype",
                Width = 220,
                Label = "单位全名",
                TypeName = "btype",
                DataField = "btypeid",
                DisplayField = "bfullname",
                LabelAlignLength = 4,
                Value = "00000",
                Mode = GraspSelectorManager.FindSelector("btype", "ballstop"),
                IsVisible = !IsList,

            };
            xwEdit.Mode.Units.Add(SelectorUnit.StopFilter);
            xwEdit.Change += DoEditChange;
            MainForm.Controls.Add(xwEdit);
            this.MainForm.SecondLeft.Items.Add(xwEdit);
            DropDownEdit filterEdit = new DropDownEdit();
            filterEdit.Label = "类型选择";
            filterEdit.Name = "Filter";
            filterEdit.IsVisible = !IsList;
            filterEdit.DropDownStyle = DropDownStyle.DropDownList;
            filterEdit.Change += DoChange;
            filterEdit.DataTextField = "zfullname";
            filterEdit.DataValueField = "ztypeid";
            MainForm.Controls.Add(filterEdit);
            this.MainForm.SecongRight.Items.Add(filterEdit);
            if (!IsList)
            { 
            GraspButton showListButton = new GraspButton();
            showListButton.Text = "库存列表";
            showListButton.Name = "ShowList";
            showListButton.Click += DoShowList;
            MainForm.Controls.Add(showListButton);
            this.MainForm.BottomLeft.Items.Add(showListButton);
            MainForm.BaseInfoTreeView.TypeName = "ptype";
            MainForm.Grid.ParentIdParam = "parid";
            MainForm.Grid.TypeIdField = "ptypeid";
            ReportCommon.ForBack(MainForm, false, "", "");
            }
            GraspButton detailButton = new GraspButton();
            detailButton.Text = "明细账本";
            detailButton.Name = "GetDetail";
            detailButton.Click += DoGetDetail;
            MainForm.Controls.Add(detailButton);
            this.MainForm.BottomLeft.Items.Add(detailButton);
            // The serial-number button is added only when SysData.TraDevVersion equals 3.
            if (CarpaClient.SysData.TraDevVersion == 3)
            {
                GraspButton snDetail = new GraspButton();
                snDetail.Text = "序列号";
                snDetail.Name = "snDetail";
                snDetail.Click += Dosndetail;
                MainForm.Controls.Add(snDetail);
                this.MainForm.BottomLeft.Items.Add(snDetail);
            }
            // The grid events are wired last, after every control that their handlers look up has
            // been registered.
            MainForm.Grid.Loaded += DoLoaded;
            MainForm.Grid.RowDoubleClick += DoRowDoubleClick;
        }
    }
}
