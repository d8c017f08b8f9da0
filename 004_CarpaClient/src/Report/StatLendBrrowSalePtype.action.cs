/*
 * Shows per-product totals for borrowing converted into sales or into purchases. Page parameter
 * "mode" 0 selects the lend/sales variant, and "flag" 1 switches from a category tree to a flat
 * list. Initialize seeds the query parameters and picks the grid configuration, and InitPage
 * builds the title and the buttons. Before each bind the grid gets its auxiliary-quantity column,
 * its tree visibility and its amount masking. Handlers reload the grid while keeping the page and
 * row, open a new list page for the selected product, or collect a period and open the
 * BookLendBrrow ledger for a leaf product.
 */
using Galbenia.Windows.Controls;
using CarpaServer.Report.Proxy;
using System.Collections.Generic;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaClient;
using Galbenia.Windows.Common;
using System.Windows;
using CarpaClientScheme.Input;
using Carpa.Collections;
using GraspControls;
using CarpaClientScheme;
using System;

namespace CarpaClient.Report
{
    public class StatLendBrrowSalePtype : ReportPage<StatLendBrrowSalePtypeServiceProxy>
    {
        /// <summary>
        /// Any "mode" other than 0 is treated as the borrow/purchase variant.
        /// </summary>
        private bool IsLend
        {
            get
            {
                return PageParams.GetValue<int>("mode") == 0;
            }
        }
        /// <summary>
        /// "flag" defaults to 0, so a page opened without it shows the tree view.
        /// </summary>
        private bool IsList
        {
            get
            {
                return PageParams.GetValue<int>("flag", 0) == 1;
            }
        }

        public override int Limit()
        {
            // The permission id depends only on the mode and matches the tree-view grid config ids
            // used below.
            int limit = IsLend ? 306 : 309;

            return limit;
        }

        public override void Initialize()
        {
            base.Initialize();
            InitParam();
            base.MainAction.isTree = !IsList;
            // The nested ternary gives list+lend 384, list+borrow 385, tree+lend 306 and
            // tree+borrow 309. For example, mode 1 with flag 1 gives 385.
            MainForm.Grid.ConfigID = IsList ? IsLend ? 384 : 385 : IsLend ? 306 : 309;

        }

        protected override IList<Column> AppendGridColumns()
        {
            // The grid layout is set again here from the current page parameters before the
            // columns are built.
            base.MainAction.isTree = !IsList;
            MainForm.Grid.ConfigID = IsList ? IsLend ? 384 : 385 : IsLend ? 306 : 309;
            IList<Column> ret = new List<Column>();

            //基础资料
            ret.Add(HHColumn.PtypeColumn("pusercode,pfullname,unit2", "", "ptypeid", true, true, "*@#$%8", false));
            // Both branches bind the same fields, qtyin, scdqty and totalin; only the headers
            // switch between sales and purchase wording. The auxiliary quantity is a text column
            // with sorting turned off.
            if (IsLend)
            {
                ret.Add(HHColumn.QtyColumn("销售数量", "qtyin", true, true));
                Column num2 = HHColumn.TextColumn("辅助销售数量", "scdqty", true, true, HorizontalAlignment.Left);
                num2.AllowSort = false;
                ret.Add(num2);
                ret.Add(HHColumn.TotalColumn("销售金额", "totalin", true, true));
            }
            else
            {
                ret.Add(HHColumn.QtyColumn("进货数量", "qtyin", true, true));
                Column num2 = HHColumn.TextColumn("辅助进货数量", "scdqty", true, true, HorizontalAlignment.Left);
                num2.AllowSort = false;
                ret.Add(num2);
                ret.Add(HHColumn.TotalColumn("进货金额", "totalin", true, true));
            }
            return ret;
        }
       
        public void InitParam()
        {
            //查询单据类型 
            PageParams["vchtype"] = IsLend ? 89 : 73;
            // The document type set above is 89 for lend and 73 for borrow. These type ids are set
            // to "00000", the same value DoShowList uses for its all-products list. Because
            // Initialize calls this method, any ptypeid already in PageParams is replaced.
            PageParams["ptypeid"] = "00000";
            PageParams["ktypeid"] = "00000";
            PageParams["operator"] = UserInfo.UserID;
            PageParams["ktypeid2"] = "00000";
        }

        /// <summary>
        /// Stores the new parent product and refreshes the current pager page. In the callback it
        /// reselects the row that was selected before and, if controlName is given, puts focus back
        /// on that dropdown. The default empty name skips the focus step.
        /// </summary>
        public void LoadBrGridData(string atypeid, string controlName = "")
        {
            PageParams["ptypeid"] = atypeid;
            // Row and page are captured before the refresh so the callback can restore them. For
            // example, row 3 on page 2 is reloaded as page 2 with row 3 selected again.
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageIndex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                if (controlName != string.Empty)
                {
                    MainForm.FindControl<DropDownEdit>(controlName).Focus();
                }
            });
        }
        internal void DoConditionQuery(object sender, System.EventArgs e)
        {
            // Opens a modal dialog in statistics-report mode that asks for start and end dates.
            // The period appears only in the label list.
            InputBasePageAction inputAction = new InputBasePageAction();
            InputMode mode = new InputMode()
            {
                DataMode = InputDataMode.统计报表,
                Units = { InputUnit.开始日期, InputUnit.结束日期 },
                Lable = { InputUnit.时间段, InputUnit.开始日期, InputUnit.结束日期 }
            };

            inputAction.PageParams["mode"] = mode;

            inputAction.Form.Ok += (sender1, e1) =>
            {
                IHashObject iho = inputAction.result;
                // The dialog result is written over the current page parameters, so this refresh
                // and later ones use the new conditions.
                iho.CopyTo(PageParams);

                // The tree refreshes first. The grid page is then reloaded with its page and row
                // kept, and the header label is updated from the result.
                ReportCommon.RefreshTree(MainForm, false);
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageIndex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
                MainAction.UpdateLable(iho);
            };

            inputAction.ExecuteModal();
        }
        internal void DoDetail(object sender, System.EventArgs e)
        {
            IHashObject data = MainForm.Grid.SelectedRowData;
            // -1 means no row is selected. GetBuyMemoB checks the grid row again before it does
            // anything.
            if (MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }
            GetBuyMemoB(data);
        }
        internal void DoShowList(object sender, System.EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
            {
                return;
            }

            GetListStyleAction styleAction = new GetListStyleAction();
            IHashObject data = MainForm.Grid.SelectedRowData;
            // The style dialog receives the selected product's full name, looked up in the
            // base-info cache.
            styleAction.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
            styleAction.Form.Ok += (sender1, e1) =>
            {
                // Style 0 lists all products under "00000". Style 1 lists the selected product,
                // which needs a row with sonnum above 0; otherwise the dialog closes and the error
                // message is raised.
                int style = styleAction.Form.ListStyle.SelectedIndex;

                if (data.GetValue<int>("sonnum") <= 0 && style == 1)
                {
                    styleAction.Form.Close();
                    UIUtils.CheckError(true, "只能对一类商品进行列表!");
                }
                // Opens a new instance of this report with copied parameters and "flag" 1, so
                // IsList is true there and the list grid configs apply.
                StatLendBrrowSalePtype act = new StatLendBrrowSalePtype();
                this.PageParams.CopyTo(act.PageParams);
                act.PageParams["flag"] = 1;
                act.PageParams["ptypeid"] = style == 0 ? "00000" : data["ptypeid"];
                act.PageParams["pfullname"] = style == 0 ? "全部商品" : AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
                act.ExecuteMDI();
            };
            styleAction.ExecuteModal();
        }
        internal void DoGridDoubleClick(object sender, System.EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
            {
                return;
            }

            IHashObject data = MainForm.Grid.SelectedRowData;
            // Only leaf rows open the detail ledger on double-click. A leaf has sonnum 0, which is
            // also the default when the field is absent; rows with children do nothing here.
            if (data.GetValue<int>("sonnum", 0) == 0)
            {
                GetBuyMemoB(data);
            }
        }
        internal void DoBeforeBind(object sender, EventArgs e)
        {

            // Runs on every bind. It adds the auxiliary-unit column for scdqty next to qtyin,
            // toggles the tree panel, and then masks amounts if the user lacks query rights.
            ReportCommon.NewAddUnitQtyColumn(MainForm.Grid, "scdqty", "qtyin");
            IsShowTree();
            CheckLimit();
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            ReportCommon.SetGridMenuFFH(MainForm.Grid, IsList);
        }

        private void GetBuyMemoB(IHashObject data)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
            {
                return;
            }
            // The user needs query permission 314 before the period dialog opens.
            if (!LimitUtils.Limit(314, CarpaServer.Common.Proxy.OperatorLimit.QUERY, 1))
            {
                return;
            }

            InputBasePageAction inputAction = new InputBasePageAction();
            InputMode mode = new InputMode()
            {
                DataMode = InputDataMode.统计报表,
                Lable = { InputUnit.时间段, InputUnit.开始日期, InputUnit.往来单位 }
            };

            inputAction.PageParams["mode"] = mode;

            inputAction.Form.Ok += (sender1, e1) =>
            {
                BookLendBrrow actPreBorrow = new BookLendBrrow();
                IHashObject pgParams = new HashObject();

                IHashObject result = inputAction.result;
                result.CopyTo(pgParams);

                // The ledger flag is the mode plus 2, so lend (mode 0) sends 2 and mode 1 sends 3.
                pgParams["flag"] = PageParams.GetValue<int>("mode") + 2;
                // A fixed atypeid is used, one for lend and another for borrow.
                pgParams["atypeid"] = IsLend ? "0000100026" : "0000200022";

                // The product is read from the grid when OK is pressed rather than from the data
                // argument, so it follows the row selected at that moment.
                pgParams["ptypeid"] = MainForm.Grid.SelectedRowData.GetValue<string>("ptypeid");
                // btypeid, etypeid, ktypeid and vchtype come from this report's parameters. The
                // remaining ids are fixed "00000", and "PERIOD" is passed as a literal.
                pgParams["btypeid"] = PageParams.GetValue<string>("btypeid");
                pgParams["etypeid"] = PageParams.GetValue<string>("etypeid");
                pgParams["ktypeid"] = PageParams.GetValue<string>("ktypeid");
                pgParams["dtypeid"] = "00000";
                pgParams["ztypeid"] = "00000";
                pgParams["period"] = "PERIOD";
                pgParams["ktypeid2"] = "00000";
                pgParams["vchtype"] = PageParams.GetValue<string>("vchtype");
                pgParams["operator"] = UserInfo.UserID;

                pgParams.CopyTo(actPreBorrow.PageParams);
                actPreBorrow.ExecuteMDI();
            };

            inputAction.ExecuteModal();
        }

        private void CheckLimit()
        {
            // Lend pages check permission 846 and borrow pages check 403. Without the permission,
            // the totalin column is masked in the grid.
            if ((!IsLend && !LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.QUERY, 0)) ||
                IsLend && !LimitUtils.Limit(846, CarpaServer.Common.Proxy.OperatorLimit.QUERY, 0))
            {
                ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "totalin" });
            }
        }

        public  override void IsShowTree()
        {
            // The board panel is shown only in tree view.
            ReportCommon.IsShowBoard(MainForm, !IsList);
        }

        protected override void InitPage()
        {
            // The title depends on mode and view: lend tree, lend list, borrow tree or borrow
            // list.
            Form.Title = IsLend ?IsList?"借出转销售单统计列表":"借出转销售单统计": IsList? "借进转进货单统计列表":"借进转进货单统计";
            MainForm.PageTitle.Text = Form.Title;
            // The filter, query and list controls exist only in tree view; the detail button below
            // is added in both views.
            if (!IsList)
            {
                DropDownEdit filter = new DropDownEdit()
                {
                    Label = "过滤",
                    Name = "Filter",
                    SelectedIndex = 0,
                    Width = 150,
                    DropDownStyle = DropDownStyle.NotEditable
                };
                filter.Change += (sender1, e1) =>
                {
                    // Filter index 0 shows all rows and 1 hides rows whose data is zero. The index
                    // is stored on MainForm.PageParams, and the grid then reloads for the current
                    // parent product with focus returned to the filter.
                    int filterdata = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
                    MainForm.PageParams["filter"] = filterdata;
                    LoadBrGridData(PageParams.GetValue<string>("ptypeid"), "Filter");
                };
                filter.Items.Add(new ListItem()
                {
                    Text = "全部显示",
                    Value = 0
                });
                filter.Items.Add(new ListItem()
                {
                    Text = "不显示数据为0的行",
                    Value = 1
                });

                // Each control is added both to MainForm.Controls and to a toolbar area.
                MainForm.Controls.Add(filter);

                MainForm.ThirdRight.Items.Add(filter);
                GraspButton conditionQuery = new GraspButton()
                {
                    Text = "查询条件",
                    Name = "ConditionQuery"
                };
                conditionQuery.Click += DoConditionQuery;
                MainForm.Controls.Add(conditionQuery);

                MainForm.BottomLeft.Items.Add(conditionQuery);
                GraspButton showList = new GraspButton()
                {
                    Text = "列表",
                    Name = "ShowList"

                };

                showList.Click += DoShowList;
                MainForm.Controls.Add(showList);
                MainForm.BottomLeft.Items.Add(showList);
            }

            GraspButton detail = new GraspButton()
            {
                Text = "明细账本",
                Name = "Detail"

            };
            detail.Click += DoDetail;
            MainForm.Controls.Add(detail);
            MainForm.BottomLeft.Items.Add(detail);


            // Franchise entries appear in the product tree only in the lend variant.
            MainForm.BaseInfoTreeView.ShowFranchise = IsLend ? true : false;
            MainForm.BaseInfoTreeView.TypeName = "ptypenoserver";
            // Grid rows and the parent-id parameter are both keyed by ptypeid.
            MainForm.Grid.ParentIdParam = "ptypeid";
            MainForm.Grid.TypeIdField = "ptypeid";
            ReportCommon.ForBack(MainForm, false);

            MainForm.Grid.RowDoubleClick += DoGridDoubleClick;
            MainForm.Grid.BeforeDataBind += DoBeforeBind;

            MainForm.Loaded += DoLoaded;
        }
    }
}
