/*
 * Builds a report page of promotion sales totals per product, in one of two modes selected by the
 * "flag" page parameter: a tree view browsed by product category, or a flat list opened from that
 * tree. InitPage adds the toolbar controls and grid handlers for the chosen mode, and
 * AppendGridColumns sets up the grid and its columns. Query parameters live in PageParams, which
 * the search, filter and list actions change before calling LoadBrGridData to refresh the grid.
 * Detail and list actions copy chosen values into a new page's PageParams and open it as an MDI
 * child.
 */
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Report;
using System;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;

using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using SelneFen.Common;

using CarpaClientScheme.Input;
using CarpaClientScheme.Report;

using SelneFen.Common;


using GraspControls;

using Carpa.Collections;

using CarpaServer.Common.Proxy;

using SelneFen;

namespace SelneFen.Report
{
    public class PromoNDXPtype : CarpaClientScheme.Report.ReportPage<CarpaServer.Report.Proxy.PromoNDXPtypeServiceProxy>
    {
        /// <summary>
        /// A missing "flag" falls back to "0", so a page opened without it is in tree mode;
        /// DoShowList sets flag to 1 on the list pages it opens.
        /// </summary>
        public bool IsList { get { return PageParams.GetValue<string>("flag", "0") != "0"; } }

        public override int Limit() { return 422; }

        public override OperatorLimit LimitType() { return OperatorLimit.Query; }

        public override string HelpFileName() { return IsList ? "时段促销商品统计列表" : "时段促销商品统计"; }

        /// <summary>
        /// Besides building the columns, this sets tree mode, the grid configuration id and the
        /// print report name from IsList, so those grid settings are made whenever the columns are
        /// built.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            MainAction.isTree = !IsList;
            MainForm.Grid.ConfigID = IsList ? 467 : 468;
            MainForm.PrintReport.ReportName = IsList ? "时段促销商品统计列表" : "时段促销统计";

            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.QtyColumn("促销数量", "qty", true, true));
            // The average price is not a stored field; it is computed per row as tax_total divided
            // by qty.
            columns.Add(HHColumn.ExpressionNumberColumn("促销均价", "price", "tax_total/qty",DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
            columns.Add(HHColumn.TotalColumn("促销收入", "discounttotal", true, true));
            columns.Add(HHColumn.TotalColumn("促销含税金额", "tax_total", true, true));
            return columns;
        }

        /// <summary>
        /// The selected row and page index are read before the refresh, so the refresh reloads the
        /// same page and the callback reselects the row the user was on.
        /// </summary>
        public void LoadBrGridData()
        {
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int index = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, index, () =>
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
            });
        }

        /// <summary>
        /// The dropdown's selected position (0, 1 or 2, matching its item values) becomes the
        /// "filter" parameter before the grid reloads.
        /// </summary>
        void DoChange(object sender, System.EventArgs e)
        {
            int mIndex = Form.FindControl<DropDownEdit>("Filter").SelectedIndex;
            PageParams["filter"] = mIndex;
            LoadBrGridData();
        }

        /// <summary>
        /// Opens a modal query dialog with product, customer and warehouse pickers plus a date
        /// panel; the page is only changed if the user confirms with Ok.
        /// </summary>
        void DoSerach(object sender, System.EventArgs e)
        {
            var action = new CarpaClientScheme.Input.InputBasePageAction();

            action.Form.Ptype.Label = "商品"; 
            action.Form.Ptype.ModeName = "pnosearch";
            action.Form.Ptype.LabelAlignLength = 4;
           
            action.Form.Btype.Label = "适用客户"; 
            action.Form.Btype.ModeName = "bnosearch";

            action.Form.Ktype.Label = "适用仓库"; 
            action.Form.Ktype.ModeName = "knosearch";

            action.Form.DataPanel.Caption = "促销日期选择";

            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.DateMode;
            mode.Units.Add(InputUnit.BeginDate);
            mode.Units.Add(InputUnit.EndDate);
            mode.Units.Add(InputUnit.NDX);

            mode.Lable.Add(InputUnit.SmallDate);
            mode.Lable.Add(InputUnit.EndDate);
            mode.Lable.Add(InputUnit.NDX);
            mode.Lable.Add(InputUnit.BeginDate);

            action.PageParams["mode"] = mode;


            action.Form.Ok += (sender1, e1) =>
            {
                // The dialog's results overwrite the matching keys in this page's PageParams
                // before anything is refreshed.
                action.result.CopyTo(PageParams);
                string ptypeid = PageParams.GetValue<string>("ptypeid");
                // The parent id is the product id minus its last five characters, e.g.
                // "0000100002" becomes "00001"; ids of five characters or fewer fall back to
                // "00000".
                PageParams["fitptypeid"] = ptypeid.Length > 5 ? ptypeid.Substring(0, ptypeid.Length - 5) : "00000";
                ReportCommon.RefreshTree(MainForm, true, "", "");
                LoadBrGridData();
                MainAction.UpdateLable(PageParams);
            };

            action.ExecuteModal();
        }

        /// <summary>
        /// Stops when the grid row check fails or the limit check for 314 with Browse fails;
        /// otherwise it opens a BookPromoNDX page for the selected product, filtered by this page's
        /// customer, employee, warehouse and dates.
        /// </summary>
        void DoDetail(object sender, System.EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0)) return;
            if (!CarpaClient.Common.LimitUtils.Limit(314, OperatorLimit.Browse, 1)) return;

            IHashObject SelectedData = MainForm.Grid.SelectedRowData;
            IHashObject param = new HashObject();

            param["mode"] = "PRO";
            param["vchtype"] = 0;
            param["atypeid"] = 0;
            // The value passed is the selected row's ptypeid with a '%' character added to the
            // end.
            param["ptypeid"] = SelectedData.GetValue<string>("ptypeid") + '%';
            param["btypeid"] = PageParams.GetValue<string>("btypeid");
            param["etypeid"] = PageParams.GetValue<string>("etypeid");
            param["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            param["dtypeid"] = "00000";
            param["ztypeid"] = "00000";
            param["period"] = "PERIOD";
            param["begindate"] = PageParams.GetValue<string>("begindate");
            param["enddate"] = PageParams.GetValue<string>("enddate");
            param["ktypeid2"] = "00000";
            param["operator"] = UserInfo.UserID;
            List<InputUnit> Lables = new List<InputUnit>();
            Lables.Add(InputUnit.SmallDate);
            Lables.Add(InputUnit.EndDate);
            Lables.Add(InputUnit.NDX);
            param["lable"] = Lables; 
            param["datemode"] = InputDataMode.DateMode;
            var result = new BookPromoNDX();
            param.CopyTo(result.PageParams);
            result.ExecuteMDI();
        }

        /// <summary>
        /// Asks the user for a list style, then opens a new page of this same class in list mode
        /// with a copy of the current parameters.
        /// </summary>
        void DoShowList(object sender, System.EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0)) return;
            var action = new GetListStyleAction();

            IHashObject data = MainForm.Grid.SelectedRowData;
            if (MainForm.Grid.SelectedRowIndex == -1) return;
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
            action.Form.Ok += (sender1, e1) =>
            {
                int index = action.Form.ListStyle.SelectedIndex;
                // Style 1 lists the selected row's own product class, so it needs a row with child
                // items (sonnum above zero); a leaf row gets the error message.
                if (data.GetValue<int>("sonnum") <= 0 && index == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类商品进行列表!");
                }

                var result = new PromoNDXPtype();
                PageParams.CopyTo(result.PageParams);
                result.PageParams["cmode"] = "L";
                result.PageParams["filter"] = 0;
                result.PageParams["flag"] = 1;
                // Style 0 keeps this page's product id; style 1 switches to the selected row's
                // product id. The next two lines use the same choice for the parent id and the
                // full name.
                result.PageParams["ptypeid"] = index == 0 ? PageParams.GetValue<string>("ptypeid") : data["ptypeid"];
                result.PageParams["fitptypeid"] = index == 0 ? PageParams.GetValue<string>("ptypeid") : data["ptypeid"];                
                result.PageParams["pfullname"] = index == 0 ? AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("ptypeid"), "pfullname") : AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
                result.ExecuteMDI();
            };
            action.ExecuteModal();
        }

        void DoBeforDataBind(object sender, System.EventArgs e)
        {
            IsShowTree();
        }

        /// <summary>
        /// Only rows without children open the detail ledger; a missing sonnum counts as 0, so such
        /// a row is treated as a leaf.
        /// </summary>
        void DoGridDoubleClick(object sender, System.EventArgs e)
        {
            IHashObject data = MainForm.Grid.SelectedRowData;
            if (data == null) return;
            if (data.GetValue<int>("sonnum", 0) > 0) return;

            DoDetail(sender, e);
        }

        /// <summary>
        /// Column distribution on the grid is enabled only for list-mode pages.
        /// </summary>
        void DoLoaded(object sender, System.EventArgs e)
        {
            if (IsList)
            {
                MainForm.Grid.AllowDistributing = true;
            }
        }

        public override void IsShowTree()
        {
            ReportCommon.IsTreeHide(MainForm, "ptypeid");
        }

        protected override void InitPage()
        {
            //标题
            MainForm.Title = !IsList ? "时段促销商品统计" : "时段促销商品统计列表";
            MainForm.PageTitle.Text = MainForm.Title;

            // The filter dropdown and the query button are added only in tree mode; list pages
            // keep the parameters they were opened with.
            if (!IsList)
            {
                //过滤
                DropDownEdit dde = new DropDownEdit();
                dde.Label = "过滤"; dde.Name = "Filter";
                dde.SelectedIndex = 0;
                dde.DropDownStyle = DropDownStyle.DropDownList;
                dde.Change += new EventHandler(DoChange);
                ListItem W1 = new ListItem(); W1.Text = "全部显示"; W1.Value = 0;
                dde.Items.Add(W1);
                ListItem W2 = new ListItem(); W2.Text = "显示为0"; W2.Value = 1;
                dde.Items.Add(W2);
                ListItem W3 = new ListItem(); W3.Text = "显示不为0"; W3.Value = 2;
                dde.Items.Add(W3);
                MainForm.Controls.Add(dde);
                MainForm.ThirdRight.Items.Add(dde);

                //查询条件
                GraspButton btnSearch = new GraspButton() { Text = "查询条件" };
                btnSearch.Click += new EventHandler(DoSerach);
                MainForm.Controls.Add(btnSearch);
                MainForm.BottomLeft.Items.Add(btnSearch); 
            }

            //明细帐本
            GraspButton btnDetail = new GraspButton() { Text = "明细账本" };
            btnDetail.Click += new EventHandler(DoDetail);
            MainForm.Controls.Add(btnDetail);
            MainForm.BottomLeft.Items.Add(btnDetail); 

            // Grid rows are tied to the tree through ptypeid, and fitptypeid is the parameter that
            // carries the parent product id.
            MainForm.Grid.ParentIdParam = "fitptypeid";
            MainForm.Grid.TypeIdField = "ptypeid";


            // The list button, the product tree and the ForBack call are also set up only in tree
            // mode.
            if (!IsList)
            {
                GraspButton btnList = new GraspButton() { Text = "列表" };
                btnList.Click += new EventHandler(DoShowList);
                MainForm.Controls.Add(btnList);
                MainForm.BottomLeft.Items.Add(btnList); 

                MainForm.BaseInfoTreeView.TypeName = "ptype";

                ReportCommon.ForBack(MainForm, true, "", "");
            }

            // These grid handlers are attached in both modes, so the tree visibility check,
            // double-click to detail and the list-mode load setting all apply on every page.
            MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforDataBind);
            MainForm.Grid.RowDoubleClick += new EventHandler(DoGridDoubleClick); 
            MainForm.Grid.Loaded += new RoutedEventHandler(DoLoaded); 
        }
    }
    
}
