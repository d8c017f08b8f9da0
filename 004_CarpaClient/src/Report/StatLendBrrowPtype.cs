/*
 * Builds a report page that totals goods lent out or borrowed in, per product. The "mode"
 * parameter (0 = lending) picks the titles, amount columns, grid configuration and document type.
 * The "flag" parameter (1 = list) picks between a tree-backed summary and a flat list. Initialize
 * fills PageParams through InitParam before configuring the grid, and InitPage wires the controls
 * and grid events. The filter, query dialog and list button all write into PageParams and then
 * either reload the current pager page or open a new instance of this page; the ledger button
 * opens a BookLendBrrow page with its own parameters.
 */
using System;
using System.Collections.Generic;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using XControls = Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.Report
{
    /// <summary>
    /// 商品借货统计
    /// </summary>
    public class StatLendBrrowPtype : ReportPage<StatLendBrrowPtypeServiceProxy>
    {
        #region PageParams
        /// <summary>
        /// 是借进还是借出
        /// </summary>
        private bool IsLend
        {
            get
            {
                // Only a "mode" of 0 gives the lending variant; any other value, such as 1, gives
                // the borrowing-in variant.
                return PageParams.GetValue<int>("mode") == 0;

            }
        }
        /// <summary>
        /// 是不是单据列表
        /// </summary>
        private bool IsList
        {
            // "flag" defaults to 0 when absent, so a page is the summary view unless the caller
            // sets 1, as DoShowList does for the page it opens.
            get { return PageParams.GetValue<int>("flag", 0) == 1; }
        }
        #endregion
        /// <summary>
        /// 限制
        /// </summary>
        /// <returns></returns>
        public override int Limit()
        {
            // Depends on the direction only, so the summary and the list of one direction return
            // the same value.
            int limit = IsLend ? 304 : 307;
            return limit;
        }
        #region 实现方法

        public override void Initialize()
        {
            base.Initialize();
            // InitParam runs after base.Initialize and before the grid setup, so vchtype, operator
            // and ktypeid2 are already in PageParams when data is requested.
            InitParam();
            MainAction.isTree = IsList ? false : true;//是否需要树
            // Picks one of four grid configurations; for example, the lending list gets 380 and
            // the borrowing summary gets 307.
            MainForm.Grid.ConfigID = IsList ? (IsLend ? 380 : 381) : (IsLend ? 304 : 307);//列获取配置表
        }

        #endregion
        protected override IList<XControls.Column> AppendGridColumns()
        {
            // Re-running Initialize here makes the mode-dependent grid settings and parameters
            // exist before columns are built; in the summary view it also sets ptypeid back to
            // "00000".
            Initialize();
            var columns = new List<XControls.Column>();
            //列表按商品进行统计
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname,unit2", "", "ptypeid", true, true, "*@#$%8", false));
            // Each direction binds only its own field set (the "out" fields for lending, the "in"
            // fields for borrowing); DoBeforeBind and CheckLimit use the same names, so renaming a
            // field means changing it there too.
            if (IsLend)
            {
                columns.Add(HHColumn.QtyColumn("借出数量", "qtyout", true));
                // The secondary-unit quantity column is visible only when SysData.TraDevVersion is
                // 1.
                columns.Add(HHColumn.QtyColumn("副单位数量", "sideqtyout", SysData.TraDevVersion == 1));
                var unitqtyout = HHColumn.TextColumn("辅助借出数量", "unitqtyout", true);
                // DoBeforeBind passes this column's name together with "qtyout" to
                // ReportCommon.NewAddUnitQtyColumn before each bind.
                unitqtyout.AllowSort = false;
                columns.Add(unitqtyout);
                columns.Add(HHColumn.TotalColumn("借出金额", "totalout", true));

            }
            else
            {
                columns.Add(HHColumn.QtyColumn("借进数量", "qtyin", true));
                columns.Add(HHColumn.QtyColumn("副单位数量", "sideqtyin", SysData.TraDevVersion == 1));
                // Mirrors the lending branch: DoBeforeBind pairs "unitqtyin" with "qtyin".
                var unitqtyin = HHColumn.TextColumn("辅助借进数量", "unitqtyin", true);
                unitqtyin.AllowSort = false;
                columns.Add(unitqtyin);
                columns.Add(HHColumn.TotalColumn("借进金额", "totalin", true));

            }
            return columns;
        }

        /// <summary>
        /// 初始化参数
        /// </summary>
        public void InitParam()
        {
            // The document type is 87 for lending and 71 for borrowing; GetBuyMemoB forwards it
            // unchanged to the ledger page.
            PageParams["vchtype"] = IsLend ? 87 : 71;//单据类型
            if (!IsList)
            {
                // The summary view starts at the root product "00000", while the list view keeps
                // the ptypeid its opener supplied.
                PageParams["ptypeid"] = "00000";
            }
            PageParams["operator"] = UserInfo.UserID;
            PageParams["ktypeid2"] = "00000";//非调拨，默认为0
        }
        /// <summary>
        /// 加载表格里数据
        /// </summary>
        /// <param name="atypeid"></param>
        public void LoadBrGridData(string atypeid, string controlName = "")
        {
            // The argument is written into "ptypeid". The pager then reloads its current page
            // rather than page one, the previously selected row index is reselected, and focus
            // returns to the named dropdown.
            PageParams["ptypeid"] = atypeid;
            var rowindex = MainForm.Grid.SelectedRowIndex;
            var page = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, page, () =>
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                // The default empty controlName skips the focus step.
                if (controlName != string.Empty)
                {
                    MainForm.FindControl<DropDownEdit>(controlName).Focus();
                }
            });
        }
        #region 事件
        #region 查询条件
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            // Opens a modal read-only dialog with btype, etype and ktype inputs, plus labels for
            // those and the date.
            var inputAction = new InputBasePageAction();
            var mode = new InputMode();
            mode.DataMode = InputDataMode.readonlyEdit;
            mode.Units.Add(InputUnit.btype);
            mode.Units.Add(InputUnit.etype);
            mode.Units.Add(InputUnit.ktype);
            mode.Lable.Add(InputUnit.date);
            mode.Lable.Add(InputUnit.btype);
            mode.Lable.Add(InputUnit.etype);
            mode.Lable.Add(InputUnit.ktype);
            inputAction.PageParams["mode"] = mode;
            inputAction.Form.Ok += (sender1, e1) =>
            {
                IHashObject result = inputAction.result;
                // On OK, the dialog result is copied into PageParams, overwriting matching keys;
                // the tree is then refreshed and the current page reloaded with the old row
                // reselected.
                result.CopyTo(PageParams);
                ReportCommon.RefreshTree(MainForm, false);
                var rowindex = MainForm.Grid.SelectedRowIndex;
                var page = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, page, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
                // The page labels are updated from the same result that was copied into
                // PageParams.
                MainAction.UpdateLable(result);
            };
            inputAction.ExecuteModal();
        }
        #endregion
        #region 明细账本
        /// <summary>
        /// 明细账本按钮事件
        /// </summary>
        internal void DoDetail(object sender, EventArgs e)
        {
            var data = MainForm.Grid.SelectedRowData;
            // A SelectedRowIndex of -1 means no row is selected, so nothing opens; GetBuyMemoB
            // checks the grid row again itself.
            if (MainForm.Grid.SelectedRowIndex == -1) return;
            //明细账本按钮
            GetBuyMemoB(data);
        }

        #endregion
        #region 列表
        internal void DoShowList(object sender, EventArgs e)
        {
            if(!AppUtilsClient.CheckGridRow(MainForm.Grid as XWGrid)) return;
            var getListStyleAction = new GetListStyleAction();
            var data = MainForm.Grid.SelectedRowData;
            // The dialog shows the selected row's product full name, looked up in the base-info
            // cache by its ptypeid.
            getListStyleAction.PageParams["fullname"] = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
            getListStyleAction.Form.Ok+=(sender1, e1) => {
                var style = getListStyleAction.Form.ListStyle.SelectedIndex;
                // Style 1 lists one product class, so a row with sonnum of 0 or less closes the
                // dialog and reports an error through UIUtils.CheckError.
                if (data.GetValue<int>("sonnum") <= 0 && style == 1)
                {
                    getListStyleAction.Form.Close();
                    UIUtils.CheckError(true, "只能对一类商品进行列表!");
                }
                StatLendBrrowPtype statLendBrrow = new StatLendBrrowPtype();
                // The new page receives every current parameter and is then forced into list view
                // with flag 1.
                PageParams.CopyTo(statLendBrrow.PageParams);
                statLendBrrow.PageParams["flag"] = 1;
                // Style 0 lists all products from the root "00000" under the title "全部商品"; style 1
                // lists the selected class and its cached name.
                statLendBrrow.PageParams["ptypeid"] = style == 0 ? "00000" : data["ptypeid"];
                statLendBrrow.PageParams["pfullname"] = style == 0 ? "全部商品" : CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
                statLendBrrow.ExecuteMDI();
            };
            getListStyleAction.ExecuteModal();
        }
        #endregion
        /// <summary>
        /// 行双击事件
        /// </summary>
        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            if(!AppUtilsClient.CheckGridRow(MainForm.Grid as XWGrid)) return;
            var data = MainForm.Grid.SelectedRowData;
            // Only rows whose sonnum is 0 or missing open the ledger on double-click; class rows
            // do nothing here.
            if (data.GetValue<int>("sonnum", 0) == 0)
            {
                //明细账本按钮
                GetBuyMemoB(data);
            }
        }

        /// <summary>
        /// 绑定前事件添加额外列
        /// </summary>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // Before every bind, the page adds the auxiliary quantity column for the current
            // direction, sets the side panel's visibility and then applies permission masking.
            ReportCommon.NewAddUnitQtyColumn(MainForm.Grid, IsLend ? "unitqtyout" : "unitqtyin", IsLend ? "qtyout" : "qtyin");
            IsShowTree();
            CheckLimit();
        }
        /// <summary>
        /// 加载后
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
            // IsList is passed so the grid menu is set up differently for the list and summary
            // views.
            ReportCommon.SetGridMenuFFH(MainForm.Grid,IsList,false);
        }
        #endregion
        #region 方法
        #region 进入明细账
        /// <summary>
        /// 进入明细账
        /// </summary>
        private void GetBuyMemoB(IHashObject data)
        {
            if(!AppUtilsClient.CheckGridRow(MainForm.Grid as XWGrid)) return;
            // Both a selected row and permission check 314 with OperatorLimit.Viewing are
            // required; if either fails, the method returns without opening the dialog.
            if(!LimitUtils.Limit(314,OperatorLimit.Viewing, 1)) return;
            var inputAction = new InputBasePageAction();

            var mode = new InputMode();
            mode.DataMode = InputDataMode.readonlyEdit;
            mode.Lable.Add(InputUnit.date);
            mode.Lable.Add(InputUnit.btype);
            mode.Lable.Add(InputUnit.atype);
            inputAction.PageParams["mode"] = mode;

            inputAction.Form.Ok += (sender1, e1) => {
                var bookLendBrrow = new BookLendBrrow();
                var param = new HashObject();
                var result = inputAction.result;
                result.CopyTo(param);
                // The product id is taken from the grid's selected row at the moment OK is
                // pressed.
                var gridData = MainForm.Grid.SelectedRowData;
                // The ledger flag is mode plus 2, so lending (mode 0) sends 2 and borrowing (mode
                // 1) sends 3.
                param["flag"] = PageParams.GetValue<int>("mode") + 2;
                // Each direction sends a fixed atypeid.
                param["atypeid"] = IsLend ? "0000100006" : "0000200002";
                param["ptypeid"] = gridData.GetValue<string>("ptypeid");
                // btypeid, etypeid and ktypeid come from the current query conditions in
                // PageParams, not from the dialog.
                param["btypeid"] = PageParams.GetValue<string>("btypeid");
                param["etypeid"] = PageParams.GetValue<string>("etypeid");
                param["ktypeid"] = PageParams.GetValue<string>("ktypeid");
                // The remaining type ids are fixed at "00000" and the period is the literal
                // "PERIOD".
                param["dtypeid"] = "00000";
                param["ztypeid"] = "00000";
                param["period"] = "PERIOD";
                param["ktypeid2"] = "00000";//仓库
                param["vchtype"] = PageParams.GetValue<string>("vchtype");
                param["operator"] = UserInfo.UserID;
                // All values are copied into the ledger page's PageParams before it opens.
                param.CopyTo(bookLendBrrow.PageParams);
                bookLendBrrow.ExecuteMDI();
            };
            inputAction.ExecuteModal();
        }
        #endregion
        /// <summary>
        /// 检查报表的增删改权限并替换对应的列格式
        /// </summary>
        private void CheckLimit()
        {
            // When permission check 403 passes, the amounts stay visible; otherwise the amount
            // column for the current direction is replaced through ReportCommon.ReplaceToMack.
            if (LimitUtils.Limit(403, OperatorLimit.Viewing, 0)) return;
            ReportCommon.ReplaceToMack(MainForm.Grid as XWGrid,IsLend ? new string[] { "totalout" } : new string[] { "totalin" });
        }

        /// <summary>
        /// 侧边是否显示
        /// </summary>
        public override void IsShowTree()
        {
            // The side board is shown only in the summary view.
            ReportCommon.IsShowBoard(MainForm, !IsList);
        }

        /// <summary>
        /// 覆盖此方法实现界面初始化
        /// </summary>
        protected override void InitPage()
        {
            // Nested choice: for example, mode 1 with flag 1 gives "借进单统计列表".
            Form.Title = IsLend ? IsList ? "借出单统计列表" : "借出单统计" : IsList ? "借进单统计列表" : "借进单统计";
            MainForm.PageTitle.Text = Form.Title;
            
                // The filter, query-condition and list controls exist only in the summary view;
                // the ledger button is added in both views.
                if (!IsList)
                {
                    var filter = new DropDownEdit();
                    filter.Label = "过滤";//过滤
                    filter.Name = "Filter";
                    filter.SelectedIndex = 0;
                    filter.Width = 150;
                    filter.DropDownStyle = DropDownStyle.DropDownList;
                    filter.Change += new EventHandler((object sender, EventArgs e) =>
                    {
                        var selectedIndex = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
                        // The selected index is stored as "filter" on MainForm.PageParams, and the
                        // grid reloads with the current ptypeid, returning focus to "Filter".
                        MainForm.PageParams["filter"] = selectedIndex;
                        LoadBrGridData(PageParams.GetValue<string>("ptypeid"), "Filter");
                    });
                    var allShow = new ListItem();
                    allShow.Text = "全部显示";//全部显示
                    // Item values 0 and 1 match their positions, so the stored index equals the
                    // item value.
                    allShow.Value = 0;
                    filter.Items.Add(allShow);

                    var filterzero = new ListItem();
                    filterzero.Text = "不显示数据为0的行";
                    filterzero.Value = 1;
                    filter.Items.Add(filterzero);
                    MainForm.Controls.Add(filter);
                    MainForm.ThirdRight.Items.Add(filter);

                    var conditionQuery = new GraspControls.GraspButton();
                    conditionQuery.Text = "查询条件";//查询条件
                    conditionQuery.Name = "ConditionQuery";
                    conditionQuery.Click += new EventHandler(DoConditionQuery);
                    MainForm.Controls.Add(conditionQuery);
                    MainForm.BottomLeft.Items.Add(conditionQuery);
                    var showList = new GraspControls.GraspButton();
                    showList.Text = "列表";//列表
                    showList.Name = "ShowList";
                    showList.Click += new EventHandler(DoShowList);
                    MainForm.Controls.Add(showList);
                    MainForm.BottomLeft.Items.Add(showList);
                }

                //明细账本
                var curdetailbook = new GraspControls.GraspButton();
                curdetailbook.Text = "明细账本";//明细账本
                curdetailbook.Name = "Detail";
                curdetailbook.Click += new EventHandler(DoDetail);
                MainForm.Controls.Add(curdetailbook);
                MainForm.BottomLeft.Items.Add(curdetailbook);
            
            // Franchise entries in the tree are shown only for lending.
            MainForm.BaseInfoTreeView.ShowFranchise = IsLend;
            MainForm.BaseInfoTreeView.TypeName = "ptypenoserver";
            // Both the tree's parent parameter and the grid's type-id field are "ptypeid", the
            // same key that InitParam and LoadBrGridData write.
            MainForm.Grid.ParentIdParam = "ptypeid";
            MainForm.Grid.TypeIdField = "ptypeid";
            ReportCommon.ForBack(MainForm);
            MainForm.Grid.RowDoubleClick += new EventHandler(DoGridDoubleClick);
            //事件
            MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            MainForm.Loaded += new EventHandler(DoLoaded);
        }
        #endregion
    }
}
