/*
 * Shows a per-product settlement report: a grid of bills with their quantity and amount, how much
 * of each has been settled and how much is still open. InitPage builds two filter dropdowns and
 * two buttons and hooks the grid events. Each filter change, and the query-condition dialog,
 * writes values into PageParams and reruns Service.DoQuery, and the callback rebinds the grid.
 * After every bind, DoGridAfterDataBind copies the grid's rows into _list and marks the rows that
 * can expand. Toggling a row then splices its detail rows into _list, or removes them, and
 * rebinds. The footer and the web print summary both skip detail rows, so each total counts parent
 * rows only.
 */
namespace CarpaClient.Report {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using CarpaClient.BillRunner;
    using CarpaClient.Common;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaClientScheme.Input;
    using CarpaClientScheme.Report;
    using CarpaServer.Report.Proxy;
    using CarpaServer.Common.Proxy;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;

    /// <summary>
    /// The generic argument is the service proxy type behind the Service property, which serves the
    /// main query and the detail rows for an expanded bill.
    /// </summary>
    public class AccordPtypeBalance : BaseReportPage<AccordPtypeBalanceServiceProxy>
    {
        /// <summary>
        /// Holds the rows currently bound to the grid, in grid order. DoGridAfterDataBind reassigns
        /// it from the grid's DataSource, and the expand handler replaces it or edits it in place,
        /// so its indices must match the grid's row indices.
        /// </summary>
        private IList _list;
        /// <summary>
        /// Index in _list of the row most recently expanded or collapsed. DoGridAfterDataBind
        /// reselects this index after each bind. It starts at 0, and a new query does not reset it.
        /// </summary>
        private int _rowindex;

        /// <summary>
        /// 单据类型数组（适合于整个树状结构所涉及的所有单据类型）
        ///  整个树状结构只是针对某个商品在数据库某个关联条件下的往来单据，不确保一定有什么往来单据所以不能 _AuditBills[,] 规定特定的单据
        /// </summary>
        private readonly string[,] _auditBills = new string[,]{{"0","所有单据"},
                                                               {"11","销售单"},
                                                               {"45","销售退货单"},
                                                               {"34","进货单"},
                                                               {"6","进货退货单"},
                                                               {"89","借转销售"},
                                                               {"73","借转进货"},
                                                               {"26","委托结算"},
                                                               {"28","受托结算"},
                                                               {"142","销售换货单"},
                                                               {"143","进货换货单"},
                                                               {"115","应收减少"},
                                                               {"116","应收增加"},
                                                               {"128","应付增加"},
                                                               {"129","应付减少"},
                                                               {"36","一般费用单"},
                                                               {"93","其它收入单"},
                                                               {"84","固定资产购置"},
                                                               {"85","固定资产变卖"},
						                       {"146","委外加工完工单"},
                                                               {"1","期初应收"},
                                                               {"2","期初应付"},
                                                               {"180","获利执行单"},
                                                               {"181","返利执行单"},
                                                              };


        /// <summary>
        /// 重载返回可分页的最大记录数
        /// </summary>
        public override int Limit()
        {
            return 536;   //本报表每页为536行记录
        }
        /// <summary>
        /// 各列定义
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            // Besides the visible columns, this list carries fields that other handlers read from
            // row data: vchcode, btypeid, vchtype, lsfee, feeflag, dlyorder and isoverpay for the
            // detail query, subcount for the expand marker, and vchcode for opening a bill.
            IList<Column> ColumnGroup = new List<Column>();
            ColumnGroup.Add(HHColumn.TextColumnVis("ptypeid", false, true));
            ColumnGroup.Add(HHColumn.TextColumn("商品编号", "pusercode", true, true, System.Windows.HorizontalAlignment.Left, 0));
            ColumnGroup.Add(HHColumn.TextColumn("商品全名", "pfullname", true, true, System.Windows.HorizontalAlignment.Left, 0));
            // The same TraDevVersion == 4 test also adds the kit-sale bill type and picks the
            // product mode name in the query dialog.
            if (SysData.TraDevVersion == 4)
            {
                ColumnGroup.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
            }

            ColumnGroup.Add(HHColumn.TextColumn("往来单位ID", "btypeid", false, true, System.Windows.HorizontalAlignment.Left, 0));
            ColumnGroup.Add(HHColumn.TextColumn("单据类型", "vchname", true, true, System.Windows.HorizontalAlignment.Left, 0));
            ColumnGroup.Add(HHColumn.TextColumn("单据类型ID", "vchtype", false, true, System.Windows.HorizontalAlignment.Left, 0));
			ColumnGroup.Add(HHColumn.TextColumn("票据类型", "billtype", false, true, System.Windows.HorizontalAlignment.Left, 0));
            ColumnGroup.Add(HHColumn.TextColumn("单据编号", "number", true, true, System.Windows.HorizontalAlignment.Left, 0));
            ColumnGroup.Add(HHColumn.TextColumn("单据ID", "vchcode", false, true, System.Windows.HorizontalAlignment.Left, 0));
            ColumnGroup.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
            ColumnGroup.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));
            ColumnGroup.Add(HHColumn.TextColumn("计量单位", "uname", true, true, System.Windows.HorizontalAlignment.Left, 0));
            Column vchqty = HHColumn.QtyColumn("数量", "vchqty", true, true);
            // The Sum kind turns on the footer for this column. Grid_SummaryChanged then
            // overwrites the footer text and value with a total that leaves out expanded detail
            // rows, as it does for the other summed columns.
            vchqty.SummaryKind = ColumnSummaryKind.Sum;
            ColumnGroup.Add(vchqty);
            Column vchtotal = HHColumn.TotalColumn("金额", "vchtotal", true, true);
            vchtotal.SummaryKind = ColumnSummaryKind.Sum;
            ColumnGroup.Add(vchtotal);
            ColumnGroup.Add(HHColumn.DateColumn("日期", "date", true, true));
            ColumnGroup.Add(HHColumn.DateColumn("收付款日期", "gatheringdate", true, true));
            ColumnGroup.Add(HHColumn.TextColumn("摘要", "summary", true, true, System.Windows.HorizontalAlignment.Left, 0));
            Column gatheringqty = HHColumn.QtyColumn("已结数量", "gatheringqty", true, true);
            gatheringqty.SummaryKind = ColumnSummaryKind.Sum;
            ColumnGroup.Add(gatheringqty);
            Column gatheringtotal = HHColumn.TotalColumn("已结金额", "gatheringtotal", true, true);
            gatheringtotal.SummaryKind = ColumnSummaryKind.Sum;
            ColumnGroup.Add(gatheringtotal);
            Column balanceqty = HHColumn.QtyColumn("未结数量", "balanceqty", true, true);
            balanceqty.SummaryKind = ColumnSummaryKind.Sum;
            ColumnGroup.Add(balanceqty);
            Column balancetotal = HHColumn.TotalColumn("未结金额", "balancetotal", true, true);
            balancetotal.SummaryKind = ColumnSummaryKind.Sum;
            ColumnGroup.Add(balancetotal);
            ColumnGroup.Add(HHColumn.TextColumn("经手人", "etypeid", false, true, System.Windows.HorizontalAlignment.Left, 0));
            ColumnGroup.Add(HHColumn.TextColumn("是否运费", "lsfee", false, true, System.Windows.HorizontalAlignment.Left, 0));
            ColumnGroup.Add(HHColumn.TextColumn("是否结算完成", "isfinished", false, true, System.Windows.HorizontalAlignment.Left, 0));
            // DoGridAfterDataBind treats a subcount greater than 0 as a row that can be expanded.
            ColumnGroup.Add(HHColumn.TextColumn("是否是根结点", "subcount", false, true, System.Windows.HorizontalAlignment.Left, 0));
            ColumnGroup.Add(HHColumn.TotalColumn("对应优惠金额", "ignoretotal", false, true));
            ColumnGroup.Add(HHColumn.TextColumn("feeflag", "feeflag", false, true, System.Windows.HorizontalAlignment.Left, 0));
            ColumnGroup.Add(HHColumn.TextColumn("dlyorder", "dlyorder", false, true, System.Windows.HorizontalAlignment.Left, 0));
            ColumnGroup.Add(HHColumn.TextColumn("isoverpay", "isoverpay", false, true, System.Windows.HorizontalAlignment.Left, 0));

            return ColumnGroup;
        }
        /// <summary>
        /// 界面初始化
        /// </summary>
        protected override void InitPage()
        {
            // The one string sets both the window title and the in-page title.
            string PageTitle = "按商品结算查询";

            Form.Title = PageTitle;                        //设置页面窗口标题
            MainForm.BaseInfoTreeView.IsVisible = false;   //设置页面左边栏不显示
            MainForm.PageTitle.Text = PageTitle;           //设置页面标题

            #region 单据类型下拉列表项
            // Index 0 is the first table row, value "0", labelled as all bills. DoQueryTypeClick
            // later resets to this index and sends vchtypefilter 0 to match it.
            DropDownEdit DropDownEdit_vchtype = new DropDownEdit { Label = "单据类型", Name = "VchType", DropDownStyle = DropDownStyle.SimpleList, SelectedIndex = 0 };
            DropDownEdit_vchtype.Change += DoVchTypeChange;  //单据类型事件
            // For a two-dimensional array, Length counts every cell. The table has 24 rows of 2
            // cells, so 48 / 2 = 24 iterations, one per row.
            for (int i = 0; i < (_auditBills.Length) / 2; i++)
            {
                // Rows are skipped by comparing their label text, so a changed label in
                // _auditBills would stop these filters from matching. FINANCE drops the two
                // borrow-transfer types, and fixedmode "1" drops the two fixed-asset types.
                if (SysData.FINANCE && (_auditBills[i, 1] == "借转销售" || _auditBills[i, 1] == "借转进货"))
                    continue;

                if (SysData.GetSysData("fixedmode").ToString() == "1" &&
                    (_auditBills[i, 1] == "固定资产购置" || _auditBills[i, 1] == "固定资产变卖"))
                    continue;

                // The numeric code string becomes the item Value, which DoVchTypeChange sends as
                // vchtypefilter. The label becomes the display Text.
                DropDownEdit_vchtype.Items.Add(new ListItem
                {
                    Value = _auditBills[i, 0],
                    Text = _auditBills[i, 1]
                });
            }

            // These extra types are appended after the table entries, so they always appear below
            // them in the list. Each MenType value adds its own pair.
            if (SysData.Product_Trade == 0 || SysData.TraDevVersion == 4)
            {
                DropDownEdit_vchtype.Items.Add(new ListItem { Value = "161", Text = "组合套件销售单" });
            }
            if (SysData.MenType == 2)
            {
                //判断终端是加盟店时
                DropDownEdit_vchtype.Items.Add(new ListItem { Value = "185", Text = "加盟店配送单" });
                DropDownEdit_vchtype.Items.Add(new ListItem { Value = "188", Text = "加盟店配送退货入库单" });

            }
            if (SysData.MenType == 1)
            {
                //判断终端是门店时
                DropDownEdit_vchtype.Items.Add(new ListItem { Value = "187", Text = "加盟店配送收货入库单" });
                DropDownEdit_vchtype.Items.Add(new ListItem { Value = "186", Text = "加盟店配送退货单" });
            }

            // The Name "VchType" is how DoVchTypeChange and DoQueryTypeClick find this control
            // through FindControl, so it must not change.
            MainForm.Controls.Add(DropDownEdit_vchtype);
            MainForm.ThirdRight.Items.Add(DropDownEdit_vchtype);
            #endregion
            #region 单据过滤下拉列表项
            // The Name "IsFinished" is the key FindControl uses in DoIsFinishedChange and
            // DoQueryTypeClick.
            DropDownEdit DropDownEdit_IsFinished = new DropDownEdit { Label = "单据过滤", Name = "IsFinished", DropDownStyle = DropDownStyle.SimpleList, SelectedIndex = 0, Width = 150 };
            DropDownEdit_IsFinished.Change += DoIsFinishedChange;        //是否单据过滤下拉列表项
            // An empty Value means no settlement filter. The others send "1" for settled, "0" for
            // unsettled and "2" for partly settled as the isfinished parameter. DoQueryTypeClick
            // writes string.Empty to match this first item.
            ListItem AllView = new ListItem { Text = "全部显示", Value = string.Empty };
            DropDownEdit_IsFinished.Items.Add(AllView);
            ListItem IsFinishedYes = new ListItem { Text = "只显示已结算单据", Value = "1" };
            DropDownEdit_IsFinished.Items.Add(IsFinishedYes);
            ListItem IsFinishedNo = new ListItem { Text = "只显示未结算单据", Value = "0" };
            DropDownEdit_IsFinished.Items.Add(IsFinishedNo);
            ListItem IsFinishedPart = new ListItem { Text = "只显示部分结算单据", Value = "2" };
            DropDownEdit_IsFinished.Items.Add(IsFinishedPart);
            MainForm.Controls.Add(DropDownEdit_IsFinished);
            MainForm.ThirdRight.Items.Add(DropDownEdit_IsFinished);
            #endregion
            #region "查询条件 | 查看单据"
            // The Names "QueryType" and "ViewBill" identify the buttons. The Click handlers open
            // the condition dialog and the selected bill.
            Button btn_QueryType = new Button { Text = "查询条件", Name = "QueryType" };
            btn_QueryType.Click += DoQueryTypeClick;
            MainForm.Controls.Add(btn_QueryType);
            MainForm.BottomLeft.Items.Add(btn_QueryType);

            Button btn_ViewBill = new Button { Text = "查看单据", Name = "ViewBill" };
            btn_ViewBill.Click += DoViewBillClick;
            MainForm.Controls.Add(btn_ViewBill);
            MainForm.BottomLeft.Items.Add(btn_ViewBill);
            #endregion
            #region 界面初始化

            #region window界面初始化
            // A double-click takes the same path as the view-bill button.
            MainForm.Grid.RowDoubleClick += DoRowDoubleClick;             //单据明细双击事件
            MainForm.Grid.AllowReorder = true;
            // Sorting stays off because the expand handler inserts detail rows by position,
            // directly after their parent row in _list.
            MainForm.Grid.AllowSort = false;
            MainForm.Grid.ShowFooter = true;
            // Every Grid.Refresh ends in this handler. It resyncs _list and restores the expand
            // markers and the selected row.
            MainForm.Grid.AfterDataBind += DoGridAfterDataBind;
            MainForm.Grid.RowToggleExpanded += DoGridRowToggleExpanded;
            // The default column sums would count expanded detail rows too, so this handler
            // recomputes the footer without them.
            MainForm.Grid.SummaryChanged += Grid_SummaryChanged;
            #endregion
            #region web界面初始化
            // The web print path builds its own summary row through doInitDetailList, using the
            // same rule as the footer.
            MainForm.PrintReport.InitDetailList += doInitDetailList;
            #endregion

            #endregion
        }

        /// <summary>
        /// Sums the six quantity and amount fields over the grid's current rows, leaving out detail
        /// rows, which are the ones carrying "expandvchcode". For example, a parent bill of 100
        /// expanded into detail rows of 60 and 40 still gives a footer of 100, not 200.
        /// </summary>
        private void Grid_SummaryChanged(object sender, EventArgs e)
        {
            var rows = MainForm.Grid.SaveData();
            decimal gatheringtotal_SummaryVal = 0;
            decimal balancetotal_SummaryVal = 0;
            decimal vchqty_SummaryVal = 0;
            decimal vchtotal_SummaryVal = 0;
            decimal gatheringqty_SummaryVal = 0;
            decimal balanceqty_SummaryVal = 0;
            // A missing or empty field counts as 0 through the GetValue default, so rows without a
            // value do not break the sum.
            foreach (IHashObject row in rows)
            {
                if (!row.ContainsKey("expandvchcode"))
                {
                    gatheringtotal_SummaryVal += row.GetValue<decimal>("gatheringtotal", 0);
                    balancetotal_SummaryVal += row.GetValue<decimal>("balancetotal", 0);
                    gatheringqty_SummaryVal += row.GetValue<decimal>("gatheringqty", 0);
                    balanceqty_SummaryVal += row.GetValue<decimal>("balanceqty", 0);
                    vchqty_SummaryVal += row.GetValue<decimal>("vchqty", 0);
                    vchtotal_SummaryVal += row.GetValue<decimal>("vchtotal", 0);
                }
            }
	    // SummaryText is the unformatted decimal string. SummaryValue gets the same number so that
	    // both agree.
	    MainForm.Grid.Columns["gatheringtotal"].SummaryText = gatheringtotal_SummaryVal.ToString();
            MainForm.Grid.Columns["gatheringtotal"].SummaryValue = gatheringtotal_SummaryVal;
	    MainForm.Grid.Columns["balancetotal"].SummaryText = balancetotal_SummaryVal.ToString();
            MainForm.Grid.Columns["balancetotal"].SummaryValue = balancetotal_SummaryVal;
	    MainForm.Grid.Columns["gatheringqty"].SummaryText = gatheringqty_SummaryVal.ToString();
            MainForm.Grid.Columns["gatheringqty"].SummaryValue = gatheringqty_SummaryVal;
	    MainForm.Grid.Columns["balanceqty"].SummaryText = balanceqty_SummaryVal.ToString();
            MainForm.Grid.Columns["balanceqty"].SummaryValue = balanceqty_SummaryVal;
	    MainForm.Grid.Columns["vchqty"].SummaryText = vchqty_SummaryVal.ToString();
            MainForm.Grid.Columns["vchqty"].SummaryValue = vchqty_SummaryVal;
	    MainForm.Grid.Columns["vchtotal"].SummaryText = vchtotal_SummaryVal.ToString();
            MainForm.Grid.Columns["vchtotal"].SummaryValue = vchtotal_SummaryVal;
        }
        #region 界面改动

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            CarpaClient.Common.ReportCommon.ReplaceToHide(MainForm.Grid, new[] { "vchtotal", "balancetotal" });
        }

        /// <summary>
        /// 展开往来单据
        /// </summary>
        internal void DoGridRowToggleExpanded(object sender, DataGridRowToggleExpandedEventArgs e)
        {
            // Events whose row data is not an IHashObject are ignored.
            IHashObject model = e.RowData as IHashObject;
            if (model == null)
            {
                return;
            }
            // Finds the parent's position in _list, which is the list DoGridAfterDataBind took
            // from the grid. Both branches use this index.
            _rowindex = _list.IndexOf(model);
            IList listnew = new List<IHashObject>();
            // NewValue true means the row is being expanded, and false means it is being
            // collapsed.
            if (e.NewValue)
            {
                //展开时修改
                model["isexpand"] = true;
                _list[_rowindex] = model;

                // The detail query is keyed by the parent's bill code, partner, bill type, product
                // and dlyorder. The parent's vchtotal and vchqty are sent as lbalancetotal and
                // lbalanceqty.
                IHashObject condition = new HashObject();
                condition["VchCode"] = model.GetValue<string>("vchcode");
                condition["BtypeID"] = model.GetValue<string>("btypeid");
                condition["vchtype"] = model.GetValue<string>("vchtype");
                condition["lbalancetotal"] = model.GetValue<string>("vchtotal");
                condition["lbalanceqty"] = model.GetValue<decimal>("vchqty");
                condition["lsfee"] = model.GetValue<string>("lsfee");
                condition["feeflag"] = model.GetValue<int>("feeflag");
                condition["ptypeid"] = model.GetValue<string>("ptypeid");
                condition["dlyorder"] = model.GetValue<string>("dlyorder");
                condition["isoverpay"] = model.GetValue<string>("isoverpay");
                IList data = Service.GetDetailAccordPtypeBalance(condition);

                // Rebuilds the list and inserts the fetched rows right after the parent. For
                // example, [A,B,C] with B expanded into d1 and d2 becomes [A,B,d1,d2,C].
                for (int i = 0; i < _list.Count; i++)
                {
                    listnew.Add(_list[i]);
                    if (i == _rowindex)
                    {
                        foreach (IHashObject dataModel in data)
                        {
                            // The seven leading spaces indent the detail bill names under the
                            // parent in the vchname column, which also holds the expand marker.
                            dataModel["vchname"] = string.Format("       {0}", dataModel["vchname"]);
                            listnew.Add(dataModel);
                        }
                    }
                }

                // _list gets the new list before Refresh. The AfterDataBind that follows reassigns
                // it from the grid anyway.
                _list = listnew;
                MainForm.Grid.Refresh(listnew);
            }
            else
            {
                //收起时移除相关行
                model["isexpand"] = false;
                _list[_rowindex] = model;

                // These three parent values identify the parent's detail rows. vchcode defaults to
                // -1 when it is missing.
                int vchcode = model.GetValue<int>("vchcode", -1);
                int dlyorder = model.GetValue<int>("dlyorder");
                string btypeid = model.GetValue<string>("btypeid", string.Empty);
                int count = _list.Count;
                // Scans from the parent to the end of the list and removes each row whose
                // expandvchcode, expandbtypeid and dlyorder match the parent's vchcode, btypeid
                // and dlyorder. Remove shifts later rows down, so i and count both step back. For
                // example, [A,B,d1,d2,C] with B at 1 drops d1 at i=2, rechecks i=2, drops d2
                // there, then keeps C.
                for (int i = _rowindex; i < count; i++)
                {
                    IHashObject tempData = (IHashObject)_list[i];
                    if (i == _rowindex)
                    {
                        tempData["isexpand"] = false;
                    }
                    else if (vchcode == tempData.GetValue<int>("expandvchcode")
                        && btypeid == tempData.GetValue<string>("expandbtypeid", string.Empty)
                        && dlyorder == tempData.GetValue<int>("dlyorder"))
                    {
                        _list.Remove(tempData);
                        i--;
                        count--;
                    }
                }
                // _list was changed in place, so the same list instance is rebound.
                MainForm.Grid.Refresh(_list);
            }

        }

        /// <summary>
        /// 在刷新完设置定位和展开效果
        /// </summary>
        internal void DoGridAfterDataBind(object sender, EventArgs e)
        {
            // The grid's DataSource becomes the list the expand handler works on. An empty result
            // returns before any selection is restored.
            _list = (sender as XWGrid).DataSource;
            if (_list.Count == 0)
            {
                return;
            }
            foreach (IHashObject model in _list)
            {
                // Only rows with child records get an expand marker, placed on the vchname column
                // at level 1. Its state comes from the row's isexpand flag, so an expanded row
                // stays shown as expanded after a refresh.
                if (model.GetValue<int>("subcount", 0) > 0)
                {
                    MainForm.Grid.SetRowColumnExpandInfo(_list.IndexOf(model), MainForm.Grid.Columns["vchname"], 1, model.GetValue<bool>("isexpand", false));
                }
            }
            // Reselects the last toggled row. After a fresh query this is the same position, or 0
            // if nothing has been toggled yet.
            MainForm.Grid.SelectedRowIndex = _rowindex;
        }
        /// <summary>
        /// 单据类型下拉列表点击事件
        /// </summary>
        internal void DoVchTypeChange(object sender, EventArgs e)
        {
            var pageParams = PageParams;
            // Sends the selected bill-type code under "vchtypefilter". "0" is the all-bills item.
            pageParams["vchtypefilter"] = MainForm.FindControl<DropDownEdit>("VchType").Value;
            // The callback rebinds the grid, and DoGridAfterDataBind then resyncs _list.
            Service.DoQuery(pageParams, delegate(IList listData)     //调查询函数
            {
                MainForm.Grid.Refresh(listData);
            });
        }

        /// <summary>
        /// 是否结算完成
        /// </summary>
        internal void DoIsFinishedChange(object sender, EventArgs e)
        {
            var pageParams = PageParams;
            // Sends the selected settlement filter under "isfinished": empty, "1", "0" or "2".
            pageParams["isfinished"] = MainForm.FindControl<DropDownEdit>("IsFinished").Value;
            Service.DoQuery(pageParams, delegate(IList list)     //调查询函数
            {
                MainForm.Grid.Refresh(list);
            });
        }
        /// <summary>
        /// 查询条件
        /// </summary>
        internal void DoQueryTypeClick(object sender, EventArgs e)
        {
            // Opens a modal condition dialog with a date range, a trading partner and a product.
            // The product picker mode is palltypeitemmode under the same condition that adds the
            // kit-sale bill type, and palltypemode otherwise.
            InputBasePageAction GoodsQueryAction = new InputBasePageAction();
            InputMode mode = new InputMode { DataMode = InputDataMode.Image };
            mode.Units.Add(InputUnit.BegDate);                  //单据日期范围 始
            mode.Units.Add(InputUnit.EndDate);                  //结束
            mode.Units.Add(InputUnit.BtypeID);                  //往来单位 btypeid
            mode.Units.Add(InputUnit.PTypeID);                  //商品 ptypeid
            mode.Lable.Add(InputUnit.PTypeID);
            mode.Lable.Add(InputUnit.BegDate);
            mode.Lable.Add(InputUnit.EndDate);
            mode.Lable.Add(InputUnit.BtypeID);
            IHashObject modeName = new HashObject();
            modeName["Ptype"] = (SysData.Product_Trade == 0 || SysData.TraDevVersion == 4) ? "palltypeitemmode" : "palltypemode";
            mode.ModeName = modeName;
            GoodsQueryAction.PageParams["mode"] = mode;
            GoodsQueryAction.ExecuteModal();
            GoodsQueryAction.Form.Ok += delegate(object inputsender, CancelEventArgs inpute)
            {
                // The dialog result is copied into PageParams. Both dropdowns and their parameters
                // are then reset to "all", so an earlier filter does not carry over into the new
                // query.
                IHashObject cond = GoodsQueryAction.result;
                cond.CopyTo(PageParams);
                MainForm.FindControl<DropDownEdit>("IsFinished").SelectedIndex = 0; //下拉列表的状态=all
                MainForm.FindControl<DropDownEdit>("VchType").SelectedIndex = 0; //下拉列表的状态=全部

                PageParams["isfinished"] = string.Empty;
                // 0 here matches the "0" value of the first bill-type item.
                PageParams["vchtypefilter"] = 0;
                PageParams["billtype"] = 0;
                Service.DoQuery(PageParams, delegate(IList listData)     //调查询函数
                {
                    MainForm.Grid.Refresh(listData);
                });
                // The header labels are updated from the dialog's own result, not from PageParams.
                MainAction.UpdateLable(cond);
            };
        }
        /// <summary>
        /// 查看单据
        /// </summary>
        internal void DoViewBillClick(object sender, EventArgs e)
        {
            // -1 means no row is selected, so the handler does nothing.
            if (MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }
            IHashObject rowdata = MainForm.Grid.SelectedRowData;
            // A nonzero gatheringvchcode replaces vchcode in the row data, so the settlement bill
            // is opened instead of the row's own bill.
            if (rowdata.GetValue<int>("gatheringvchcode") != 0)
            {
                rowdata["vchcode"] = rowdata["gatheringvchcode"];
            }
            // Rows whose vchcode is empty, "-1" or "-2" are refused with the message asking the
            // user to select a bill.
            UIUtils.CheckError(rowdata.GetValue<string>("vchcode") == string.Empty || rowdata.GetValue<string>("vchcode") == "-1" || rowdata.GetValue<string>("vchcode") == "-2", "请选择一张单据！");
            ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, BillOpenState.View, null);
        }
        /// <summary>
        /// 单据明细双击事件
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            // A double-click reuses the button's checks and bill-opening path unchanged.
            DoViewBillClick(sender, e);
        }
        #endregion

        #region Web增加合计行

        /// <summary>
        /// web--初始化合计行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void doInitDetailList(object sender, ReportInitDetailListEventArgs e)
        {
            // Builds one extra summary row for the web print list. It uses the footer's rule, so
            // rows carrying "expandvchcode" are left out of every total.
            IHashObject SummaryRow = new HashObject();

            var rows = MainForm.Grid.SaveData();
            decimal vchtotal_SummaryVal = 0;
            decimal vchqty_SummaryVal = 0;
            decimal gatheringtotal_SummaryVal = 0;
            decimal gatheringqty_SummaryVal = 0;
            decimal balancetotal_SummaryVal = 0;
            decimal balanceqty_SummaryVal = 0;
            foreach (IHashObject row in rows)
            {
                if (!row.ContainsKey("expandvchcode"))
                {
                    vchtotal_SummaryVal += row.GetValue<decimal>("vchtotal", 0);
                    vchqty_SummaryVal += row.GetValue<decimal>("vchqty", 0);
                    gatheringtotal_SummaryVal += row.GetValue<decimal>("gatheringtotal", 0);
                    gatheringqty_SummaryVal += row.GetValue<decimal>("gatheringqty", 0);
                    balancetotal_SummaryVal += row.GetValue<decimal>("balancetotal", 0);
                    balanceqty_SummaryVal += row.GetValue<decimal>("balanceqty", 0);
                }
            }
            SummaryRow["vchtotal"] = vchtotal_SummaryVal;
            SummaryRow["vchqty"] = vchqty_SummaryVal;
            SummaryRow["gatheringtotal"] = gatheringtotal_SummaryVal;
            SummaryRow["gatheringqty"] = gatheringqty_SummaryVal;
            SummaryRow["balancetotal"] = balancetotal_SummaryVal;
            SummaryRow["balanceqty"] = balanceqty_SummaryVal;
            // The label goes in the product-code column, which is the first visible column in
            // AppendGridColumns, and is indented with spaces.
            SummaryRow["pusercode"] = "       合计："; 

            // The summary row is appended at the end, after all detail rows.
            e.List.Add(SummaryRow);

        }
        #endregion

        #region 重载方法

        /// <summary>
        /// 系统本身自定义的刷新方法
        /// </summary>
        public override void RefreshGridPage()
        {
            // Reruns the query with the current PageParams, so the filters and dialog conditions
            // stored there apply again.
            var pageParams = PageParams;
            Service.DoQuery(pageParams, delegate(IList listData)     //调查询函数
            {
                MainForm.Grid.Refresh(listData);
            });
        }
        #endregion
    }
}
