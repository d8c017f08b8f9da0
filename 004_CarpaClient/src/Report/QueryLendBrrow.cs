/*
 * Lists goods lent out or borrowed in, picking the direction from the "flag" page parameter (0 or
 * missing means lent out), and lets the user filter, group and open a detail ledger per row.
 * Initialize and InitParam fill PageParams with fixed defaults and the grid config; InitPage adds
 * three buttons and wires the grid events. Every reload sends PageParams to Service.GetDataSource
 * and binds the returned list to the grid. On each bind, DoBeforeBind masks prices and warns on an
 * empty result, and DoAfterDataBind rewrites subtotal rows (SubFlag 1). Grid_CellRendering
 * highlights those rows, and Grid_CellBeginSum keeps them out of the footer sums.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaClient.Report.ReportPage;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer;
using CarpaServer.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Service;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using GraspControls;


namespace CarpaClient.Report
{
    /// <summary>
    /// 借出借进商品查询
    /// </summary>
    public class QueryLendBrrow : BaseReportPage<QueryLendBrrowServiceProxy>
    {
        /// <summary>
        /// Default choice sent to the grouping dialog while showMode is empty; when showMode is
        /// set, 1 is sent instead.
        /// </summary>
        private int fIndex = 2;
        /// <summary>
        /// Stays 0 until the condition dialog has been opened once. DoBeforeBind closes the page on
        /// an empty result only while it is 0, so an empty first load closes the page, but an empty
        /// filtered result only shows the message.
        /// </summary>
        private int CloseFlag;

        #region 页面通用部分
        /// <summary>
        /// 是否是借出
        /// </summary>
        private bool IsLend
        {
            // Any nonzero flag selects the borrowed-in view.
            get { return PageParams.GetValue("flag", 0) == 0; }
        }

        public override int Limit()
        {
            // Returns a different code for each direction; the same pair is used as the grid
            // ConfigID in Initialize.
            return IsLend ? 302 : 303;
        }

        public override void Initialize()
        {
            base.Initialize();
            // InitParam overwrites ktypeid, cstarttag, operatorid, ptypeid and btypeid each time
            // it runs, so any earlier values of these keys are lost.
            InitParam();
            this.MainAction.isTree = false;
            this.MainForm.Grid.ConfigID = IsLend ? 302 : 303;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // Initialize runs again here, so the PageParams defaults are reapplied whenever the
            // columns are built.
            Initialize();
            // With sorting off, rows stay in the order delivered by the data source, so subtotal
            // rows remain where they were placed among the detail rows.
            this.MainForm.Grid.AllowSort = false;
            IList<Column> columnList = new List<Column>();
            // DoAfterDataBind writes subtotal labels to fields named from this key and name pair
            // ("btypeid_bfullname") and from the product pair below.
            columnList.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8"));
            columnList.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8"));
            Column qty = HHColumn.QtyColumn("数量", "数量", true, true);
            // Quantity and amount get footer sums; Grid_CellBeginSum cancels subtotal rows, so
            // only detail rows are added.
            qty.SummaryKind = ColumnSummaryKind.Sum;
            columnList.Add(qty);
            columnList.Add(HHColumn.PriceColumn("单价", "单价", true, true));
            Column total = HHColumn.TotalColumn("金额", "金额", true, true);
            total.SummaryKind = ColumnSummaryKind.Sum;
            columnList.Add(total);
            return columnList;
        }


        /// <summary>
        /// 初始化通用参数
        /// </summary>
        public void InitParam()
        {
            // The stock key depends on the direction, like the grid config and the voucher
            // template.
            PageParams["ktypeid"] = IsLend ? "9999999999" : "9999999998";
            PageParams["cstarttag"] = "E";
            PageParams["operatorid"] = UserInfo.UserID;
            // Product and partner filters go back to fixed default codes, so any filter chosen
            // earlier is dropped.
            PageParams["ptypeid"] = "00000";
            PageParams["btypeid"] = "00000";
        }

        /// <summary>
        /// 重载列表页面数据
        /// </summary>
        public void LoadBrGridData(string atypeid = "")
        {
            // The selected row index and page index are taken before the refresh; after
            // RefreshPage reloads that page, the callback reselects the row at the same index.
            var rowindex = ((DataGrid)MainForm.Grid).SelectedRowIndex;
            int pageindex = ((DataGrid)MainForm.Grid).Pager.PageIndex;
            ((DataGrid)MainForm.Grid).Pager.RefreshPage(PageParams, pageindex, () =>
                                                                       {
                                                                           CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                                                                       });
        }

        #region 事件
        /// <summary>
        /// 条件查询
        /// </summary>
        private void DoConditionQuery(object sender, EventArgs e)
        {
            // Marks that the user has filtered, so an empty result no longer closes the page.
            CloseFlag = 1;
            InputBasePageAction action = new InputBasePageAction();

            action.Form.Ptype.ModeName = "pnoservermode";
            action.Form.Btype.ModeName = "bnoservermode";
            InputMode mode = new InputMode();
            mode.Units.Add(InputUnit.Date);
            // Only the borrowed-in view resolves the product selector, and it passes mentype "1"
            // only when SysData.MenType is 1.
            if (!IsLend)
            {
                action.Form.Ptype.Mode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName,
                                                                          action.Form.Ptype.ModeName);
                if (SysData.MenType == 1)
                {
                    action.Form.Ptype.Mode.Param["mentype"] = "1";
                }
            }

            mode.Units.Add(InputUnit.BtypePtype);

            action.PageParams["mode"] = mode;
            action.Form.Ok += ((sender1, e1) =>
                                  {
                                      // The dialog result is copied over PageParams, replacing
                                      // keys with the same name, and the grid reloads with the
                                      // merged parameters, which fires the bind events again.
                                      var pageValues = action.result;
                                      pageValues.CopyTo(PageParams);
                                      Service.GetDataSource(PageParams, delegate(IList dataSource)
                                      {
                                          ((DataGrid)MainForm.Grid).DataSource = dataSource;
                                      });
                                  });
            action.ExecuteModal();
        }


        /// <summary>
        /// 明细
        /// </summary>
        private void DoDetail(object sender, EventArgs e)
        {
            GetBuyMemoB();
        }


        /// <summary>
        /// 分类排列
        /// </summary>
        private void DoShowList(object sender, EventArgs e)
        {
            QueryLendBrrowSetAction queryAction = new QueryLendBrrowSetAction();
            // Example: showMode "" gives findex 2 (fIndex); showMode "B" gives findex 1.
            queryAction.PageParams["findex"] = PageParams.GetValue("showMode", string.Empty) == string.Empty ? fIndex : 1;
            queryAction.Form.Ok += ((sender1, e1) =>
                                       {
                                           // Choice "1" clears showMode, so DoAfterDataBind labels
                                           // subtotals by product name; any other choice sets "B"
                                           // and labels them by partner name. Both branches reload
                                           // the grid.
                                           if (queryAction.Form.Choose.Value.ToString() == "1")
                                           {
                                               PageParams["showMode"] = string.Empty;
                                               Service.GetDataSource(PageParams, delegate(IList dataSource)
                                               {
                                                   ((DataGrid)MainForm.Grid).DataSource = dataSource;
                                               });
                                           }
                                           else
                                           {
                                               PageParams["showMode"] = "B";
                                               Service.GetDataSource(PageParams, delegate(IList dataSource)
                                               {
                                                   ((DataGrid)MainForm.Grid).DataSource = dataSource;
                                               });
                                           }
                                       });
            queryAction.ExecuteModal();
        }
        /// <summary>
        /// 双击事件
        /// </summary>
        private void DoGridDoubleClick(object sender, EventArgs e)
        {
            GetBuyMemoB();
        }

        /// <summary>
        /// 绑定数据前
        /// 增加查询控制
        /// </summary>
        private void DoBeforeBind(object sender, EventArgs e)
        {
            // The mask check runs on every bind, before the empty check, so price and amount are
            // hidden again whenever data is rebound.
            CheckLimit();
            var list = MainForm.Grid.DataSource;

            if (list.Count < 1)
            {
                string str = IsLend ? "商品没有借出记录！" : "商品没有借进记录！";
                // The close check runs in the message callback, after the user dismisses the
                // message.
                GraspMessageBox.Show(str, delegate
                {
                    if (CloseFlag == 0)
                    {
                        Form.Close();
                    }
                });
            }
        }

        /// <summary>
        /// 页面加载
        /// </summary>
        private void DoLoaded(object sender, EventArgs e)
        {
            CarpaClient.Common.ReportCommon.SetGridMenuFFH(MainForm.Grid, false, false);
        }

        #endregion

        /// <summary>
        /// 借欠详细
        /// </summary>
        private void GetBuyMemoB()
        {
            // Three guards run in order: a row must be selected, the permission check must pass,
            // and CheckError is given the message for a selected subtotal row (SubFlag 1).
            if (!CarpaClient.AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0)) return;
            if (!CarpaClient.Common.LimitUtils.Limit(314, OperatorLimit.V, 1)) return;
            UIUtils.CheckError(((DataGrid)MainForm.Grid).SelectedRowData.GetValue<int>("SubFlag", 0) == 1, "当前行是分组行状态下，不能操作！");
            InputBasePageAction inputAction = new InputBasePageAction();
            InputMode mode = new InputMode(); // 显示控件类型
            // The dialog collects the brief, partner or product and date values that later go into
            // the ledger parameters.
            mode.DataMode = InputDataMode.D;
            mode.Lable.Add(InputUnit.Brief);
            mode.Lable.Add(InputUnit.BtypePtype);
            mode.Lable.Add(InputUnit.Date);
            inputAction.PageParams["mode"] = mode;
            inputAction.Form.Ok += ((sender1, e1) =>
                                    {
                                        // The dialog values are copied first, so the fixed keys
                                        // set below replace any dialog value with the same name;
                                        // for example, ptypeid and btypeid always come from the
                                        // selected grid row.
                                        var action = new BookLendBrrow();
                                        var langg = new HashObject();
                                        var pageValues = inputAction.result;
                                        pageValues.CopyTo(langg);
                                        var selectdata = MainForm.Grid.SelectedRowData; //选中的记录
                                        langg["flag"] = PageParams.GetValue<int>("flag");
                                        // The voucher template id follows the direction, as in the
                                        // neighbouring keys.
                                        langg["atypeid"] = IsLend ? "0000100006" : "0000200002"; //t_type.atypeid 单据模板
                                        langg["ptypeid"] = selectdata.GetValue<string>("ptypeid");
                                        langg["btypeid"] = selectdata.GetValue<string>("btypeid");
                                        langg["etypeid"] = "";
                                        langg["ktypeid"] = "00000";
                                        langg["dtypeid"] = "00000";
                                        langg["ztypeid"] = "00000";
                                        langg["period"] = "PERIOD"; // 当前期
                                        langg["ktypeid2"] = "00000";
                                        langg["vchtype"] = "0";
                                        langg["operator"] = UserInfo.UserID;
                                        // The merged values are copied into the ledger page's
                                        // parameters before it opens as an MDI child.
                                        langg.CopyTo(action.PageParams);
                                        action.ExecuteMDI();
                                    });
            inputAction.ExecuteModal();
        }

        /// <summary>
        /// 检查limit 分
        /// </summary>
        private void CheckLimit()
        {
            // When this check passes, nothing changes; otherwise the 单价 and 金额 columns are masked
            // through ReplaceToMack.
            if (LimitUtils.Limit(403, OperatorLimit.V, 0))
                return;
            ReportCommon.ReplaceToMack(MainForm.Grid, new[] { "单价", "金额" });
        }

        /// <summary>
        /// 汇总
        /// </summary>
        void DoAfterDataBind(object sender, EventArgs e)
        {
            // The grouping is read from showMode, the same value DoShowList sets, so labels match
            // the chosen grouping.
            var list = ((sender as DataGrid)).DataSource;
            var mode = PageParams.GetValue("showMode", string.Empty);
            foreach (HashObject obj in list)
            {
                if (obj.GetValue("SubFlag", 0) == 1)
                {
                    // Example: showMode "" and a subtotal row with product id X gives the label
                    // "full name of X" plus "小计", taken from the base info cache.
                    var md = mode == string.Empty ?
                        AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", obj.GetValue<string>("ptypeid", string.Empty), "pfullname") + "小计"
                       : AppUtilsClient.GetBaseInfoCacheKeyValue("btype", obj.GetValue<string>("btypeid", string.Empty), "bfullname") + "小计";
                    // Quantity, amount and flag are read before Clear, because Clear removes every
                    // field of the row.
                    var count = obj.GetValue<double>("数量",0);
                    var money = obj.GetValue<double>("金额", 0);
                    var subFlag = obj.GetValue<int>("SubFlag", 0);
                    obj.Clear();
                    // After rebuilding, the subtotal row has only its label, quantity, amount and
                    // SubFlag; its other columns are left empty.
                    obj[mode == string.Empty ? "ptypeid_pfullname" : "btypeid_bfullname"] = md;
                    obj["数量"] = count;
                    obj["金额"] = money;
                    obj["SubFlag"] = subFlag;
                }
            }
        }

        void Grid_CellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject hashobj = e.RowData as IHashObject;
            // Subtotal rows get a fixed highlight colour; all other rows get an empty colour, so
            // only SubFlag 1 rows are coloured.
            if (hashobj.GetValue<int>("SubFlag", 0) == 1)
            {
                e.BackColor = "#63DDFF";
            }
            else
            {
                e.BackColor = string.Empty;
            }
        }

        /// <summary>
        /// 自定义刷新
        /// </summary>
        public override void RefreshGridPage()
        {
            // Reloads the whole data source through the service with the current PageParams, not
            // the pager's current page as LoadBrGridData does.
            this.Service.GetDataSource(this.PageParams, delegate(IList dataSource)
            {
                ((DataGrid)this.MainForm.Grid).DataSource = dataSource;
            });
        }

        /// <summary>
        /// 页面格式化后续操作
        /// 第1部分是页面的按钮和事件的添加
        /// 第2部分是当前页面GIRD双击及GIRD中按钮开放的功能
        ///<para>
        /// 对于暂时没有做的功能，不要在页面上放置相应的文字，免得误导用户
        ///</para>
        /// </summary>
        protected override void InitPage()
        {
            // Subtotal rows are excluded from the footer sums set on quantity and amount in
            // AppendGridColumns.
            this.MainForm.Grid.CellBeginSum += new EventHandler<DataGridCellBeginSumEventArgs>(this.Grid_CellBeginSum);
            // The window and page title follow the direction.
            Form.Title = IsLend ? "借出商品查询" : "借进商品查询";
            ((LabelBase)this.MainForm.PageTitle).Text = Form.Title;
            ((SpacerBase)this.MainForm.BaseInfoTreeSpacer).IsVisible = false;
            // The base info tree and its spacer are hidden, which matches Initialize turning off
            // tree mode.
            this.MainForm.BaseInfoTreeView.IsVisible = false;

            #region 加载页面扩展菜单内容

            // Each button is added both to the form's controls and to the bottom-left bar.
            GraspButton conditionBT = new GraspButton();
            conditionBT.Text = "查询条件";
            conditionBT.Name = "ConditionQuery";
            conditionBT.Click += DoConditionQuery;
            ((Form)this.MainForm).Controls.Add(conditionBT);
            this.MainForm.BottomLeft.Items.Add(conditionBT);

            GraspButton detailBT = new GraspButton();
            detailBT.Text = "明细账本";
            detailBT.Name = "Detail";
            detailBT.Click += DoDetail;
            ((Form)this.MainForm).Controls.Add(detailBT);
            this.MainForm.BottomLeft.Items.Add(detailBT);


            GraspButton showListBT = new GraspButton();
            showListBT.Text = "分类排列";
            showListBT.Name = "ShowList";
            showListBT.Click += DoShowList;
            ((Form)this.MainForm).Controls.Add(showListBT);
            this.MainForm.BottomLeft.Items.Add(showListBT);
            #endregion
            #region 事件定义
            ((DataGrid)this.MainForm.Grid).RowDoubleClick += DoGridDoubleClick;   // 双击事件
            ((DataGrid)this.MainForm.Grid).BeforeDataBind += DoBeforeBind;
            ((DataGrid)this.MainForm.Grid).AfterDataBind += this.DoAfterDataBind;
            ((DataGrid)this.MainForm.Grid).CellRendering += this.Grid_CellRendering;
            ((Form)this.MainForm).Loaded += this.DoLoaded;
            #endregion

        }


        /// <summary>
        /// 小计不汇总
        /// </summary>
        private void Grid_CellBeginSum(object sender, DataGridCellBeginSumEventArgs e)
        {
            // Cancelling here leaves subtotal rows out of the footer totals, so those totals add
            // up detail rows only.
            if (((IHashObject)(e.RowData)).GetValue<int>("SubFlag", 0) == 1)
            {
                e.Cancel = true;
            }
        }

        #endregion
    }
}
