/*
 * A sales fluctuation report page that serves six kinds of base data (goods, units, staff,
 * warehouses, departments, areas), chosen by the "typeMode" page parameter. InitPage runs first:
 * it fixes the title and the typeid key, adds bottom buttons and subscribes the grid events.
 * AppendGridColumns, Limit and HelpFileName then read the same PageParams to choose grid config,
 * columns and help. The dialogs for condition, set, list and chart copy their results into
 * PageParams, then refresh the current grid page and reselect the previous row. A page whose
 * "flag" is 1 is the list variant opened from DoShowList, which gets fewer buttons and different
 * grid configs.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaClient;
using Galbenia.Windows.Common;
using CarpaServer.Report.Proxy;
using GraspControls;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Report
{
    public class SaleQryDataWave : CarpaClientScheme.Report.ReportPage<QryDataWaveProxy>
    {
        /// <summary>
        /// Name of the id field for the current type mode, such as "ptypeid" or "rtypeid". It is
        /// set in InitPage and used both as a PageParams key and as a row data field. It stays ""
        /// until InitPage matches a type mode.
        /// </summary>
        private string typeid = "";

        public override void Initialize()
        {
            base.Initialize();
        }

        public override string HelpFileName()
        {
            // A flag of 1 marks the list variant, whose title from InitPage ends with the two
            // characters 列表. Cutting them off gives the help name of the non-list page, e.g.
            // "商品销售波动分析列表" becomes "商品销售波动分析".
            bool flag = (PageParams.GetValue<int>("flag", 0) == 1);
            if (flag)
            {
                return MainForm.Title.Substring(0, MainForm.Title.Length - 2);
            }
            return MainForm.Title;
        }

        public override int Limit()
        {
            // Stays 0 when typeMode matches none of the six cases.
            int limit = 0;
            switch (PageParams.GetValue<TypeMode>("typeMode"))
            {
                case TypeMode.Ptype:
                    limit = 475;
                    break;
                case TypeMode.Btype:
                    limit = 476;
                    break;
                case TypeMode.Etype:
                    limit = 477;
                    break;
                case TypeMode.Ktype:
                    limit = 480;
                    break;
                case TypeMode.Dtype:
                    limit = 478;
                    break;
                case TypeMode.Area:
                    limit = 479;
                    break;
            }
            return limit;
        }

        protected override IList<Column> AppendGridColumns()
        {
            bool flag = (PageParams.GetValue<int>("flag", 0) == 1);
            // The list variant (flag 1) turns tree mode off, and the normal page turns it on.
            MainAction.isTree = !flag;
            IList<Column> Columns = new List<Column>();
            switch (PageParams.GetValue<TypeMode>("typeMode"))
            {
                case TypeMode.Ptype:
                    // The list variant uses a fixed config per type. The normal page adds
                    // GetConfigNo to a base, e.g. Ptype with "type" 2 gives 776 + 5 = 781.
                    MainForm.Grid.ConfigID = flag ? 699 : 776 + GetConfigNo();
                    Column code = HHColumn.TextColumn("对方商品编号", "pusercode", false, true);
                    // The counterpart code column must stay visible in the goods mode.
                    code.AllowHide = false;
                    Columns.Add(code);
                    Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8"));
                    break;
                case TypeMode.Btype:
                    MainForm.Grid.ConfigID = flag ? 700 : 786 + GetConfigNo();
                    Columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8"));
                    break;
                case TypeMode.Etype:
                    MainForm.Grid.ConfigID = flag ? 701 : 806 + GetConfigNo();
                    Columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8"));
                    break;
                case TypeMode.Ktype:
                    MainForm.Grid.ConfigID = flag ? 702 : 826 + GetConfigNo();
                    Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8"));
                    break;
                case TypeMode.Dtype:
                    MainForm.Grid.ConfigID = flag ? 697 : 796 + GetConfigNo();
                    Columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8"));
                    break;
                case TypeMode.Area:
                    MainForm.Grid.ConfigID = flag ? 698 : 816 + GetConfigNo();
                    Columns.Add(HHColumn.AreatypeColumn("rusercode,rfullname", "", "rtypeid", true, true, "*@#$%8"));
                    break;
            }
            // A grouping header whose two children, quantity and amount, appear under 总额. It is
            // added after the type column, so it is always the last top-level column.
            Column money = new Column() { Caption = "总额", ColumnName = "DistributingColumn" };

            Column qty = HHColumn.QtyColumn("数量", "qty");
            Column total = HHColumn.TotalColumn("金额", "total");

            money.Children.Add(qty);
            money.Children.Add(total);

            Columns.Add(money);
            return Columns;
        }

        /// <summary>
        /// Picks the offset added to each grid config base in AppendGridColumns. A non-zero "type"
        /// maps to 3 + type, so type 1 gives 4. Otherwise "cyclenum" is used, defaulting to 0.
        /// </summary>
        public int GetConfigNo()
        {
            int configNo;
            int type = PageParams.GetValue<int>("type", 0);
            if (type != 0)
            {
                configNo = 3 + type;
            }
            else
            {
                configNo = PageParams.GetValue<int>("cyclenum", 0);
            }
            return configNo;
        }

        /// <summary>
        /// 数据绑定之前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBeforeBind(Object sender, EventArgs e)
        {
            // Runs before every grid data bind. It reapplies the user-code handling in the goods
            // mode, then the tree or board visibility, then the masking in CheckLimit. CheckLimit
            // comes last so that it sees the final column set.
            TypeMode typeMode = PageParams.GetValue<TypeMode>("typeMode");
            if (typeMode == TypeMode.Ptype)
            {
                ReportCommon.IsGetUserCode(MainForm);
            }
            IsShowTree();
            CheckLimit();
        }
        /// <summary>
        /// 设置事件，设置前后周
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoTheSet(Object sender, EventArgs e)
        {
            // Opens the cycle settings dialog, seeded with the current "mode" parameter.
            WaveCycleAction action = new WaveCycleAction();
            action.PageParams["mode"] = PageParams.GetValue<string>("mode");
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((serder2, e2) =>
            {
                if (PageParams.GetValue<TypeMode>("typeMode") == TypeMode.Ptype)
                {
                    // This is set before CopyTo, so a "preecode" value in action.obj would
                    // overwrite it.
                    PageParams["preecode"] = false;
                }

                // The dialog's settings replace the matching page parameters before the tree and
                // grid are refreshed.
                action.obj.CopyTo(PageParams);

                ReportCommon.RefreshTreeNoQuery(MainForm, true);
                // The row and page are captured before the refresh so the callback can reselect
                // the same row index on the same page.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageIndex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
            });
            action.ExecuteModal();
        }

        /// <summary>
        /// 查询条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoConditionQuery(Object sender, EventArgs e)
        {
            // Builds a query-mode input dialog with time, goods, warehouse and tag units, which
            // also serve as labels. Its result is merged into PageParams on OK.
            CarpaClientScheme.Input.InputBasePageAction action = new CarpaClientScheme.Input.InputBasePageAction();
            if (PageParams.GetValue<TypeMode>("typeMode") == TypeMode.Ktype)//仓库
            {
                // In the warehouse mode, the goods selector of the dialog uses the "pnoserver"
                // mode name.
                action.Form.Ptype.ModeName = "pnoserver";
            }
            CarpaClientScheme.Input.InputMode mode = new CarpaClientScheme.Input.InputMode();
            mode.DataMode = CarpaClientScheme.Input.InputDataMode.Query;
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.Time);
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.Ptype);
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.Ktype);
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.Tag);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.Ptype);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.Ktype);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.Tag);
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.Time);
            mode.BillMode = CarpaClientScheme.Input.InputBillMode.Report;
            action.PageParams["mode"] = mode;
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                IHashObject result = action.result;
                // The dialog result is copied first, and then "preecode" and "sztypeid" are
                // overwritten, so these two values always come from the lines below and never from
                // the dialog.
                result.CopyTo(PageParams);
                PageParams["preecode"] = false;
                // The parent filter is recomputed from the current value of the type id parameter,
                // such as PageParams["btypeid"] in the unit mode.
                PageParams["sztypeid"] = ReportCommon.GetSzTypeId(PageParams.GetValue<string>(typeid));
                ReportCommon.RefreshTree(MainForm, true, "", "");
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageIndex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
                // Labels are updated from the same result that was just copied into PageParams.
                MainAction.UpdateLable(result);
            });
            action.ExecuteModal();
        }

        /// <summary>
        /// 图形分析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoChartShow(Object sender, EventArgs e)
        {
            // Needs a selected row. It returns without a message when there is none or when the
            // check on 316 fails.
            if (MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }

            if (!LimitUtils.Limit(316, OperatorLimit.Browse, 1))
            {
                return;
            }

            ChooseChartAction choose = new ChooseChartAction();

            choose.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((serder2, e2) =>
            {
                ChartShowAction action = new ChartShowAction();
                // A Money choice passes only when the check on 846 succeeds. Qty needs no second
                // check.
                ShowChartField returnValue = (ShowChartField)choose.WaveType;
                if (returnValue == ShowChartField.Money && !LimitUtils.Limit(846, OperatorLimit.Browse, 1))
                {
                    return;
                }
                // Example title: "<page title>-图形比较(数量)" for Qty and "...(金额)" otherwise.
                action.Title = string.Format("{0}-图形比较({1})", MainForm.Title, returnValue == ShowChartField.Qty ? "数量" : "金额");
                // The chart data is built from the selected grid row and the chosen field.
                action.ChartDataSource = ReportCommon.GetChartDataSource(((IHashObject)MainForm.Grid.SelectedRowItem), returnValue);
                action.ExecuteModal();
            });
            choose.ExecuteModal();
        }

        /// <summary>
        /// 编号列不允许隐藏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoLoaded(Object sender, EventArgs e)
        {
            // The column name comes from the Ptype column built in AppendGridColumns with the
            // "pusercode" part.
            if (typeid == "ptypeid")
            {
                MainForm.Grid.FindColumn("ptypeid_pusercode").AllowHide = false;
            }
        }

        /// <summary>
        /// 对于同时也是被查询条件进行查找，查找其下级
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoRowDoubleClick(Object sender, EventArgs e)
        {
            IHashObject hash = MainForm.Grid.SelectedRowData;
            if (hash == null)
            {
                return;
            }
            // Only rows whose "sonnum" is non-zero drill down; leaf rows are ignored. The row's id
            // becomes "sztypeid", which InitPage set as the grid's parent id parameter, so the
            // refreshed page shows that row's children.
            if (hash.GetValue<int>("sonnum", 0) != 0)
            {
                PageParams["sztypeid"] = hash.GetValue<string>(typeid);
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageIndex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
            }
        }

        /// <summary>
        /// 查询前验证金额是否显示
        /// </summary>
        private void CheckLimit()
        {
            // The check on 846 is made with a final argument of 0. The check in DoChartShow uses
            // 1.
            if (LimitUtils.Limit(846, OperatorLimit.Browse, 0))
            {
                return;
            }
            IList<string> nameList = new List<string>();

            foreach (Column column in MainForm.Grid.Columns)
            {
                // Columns are matched by a caption that contains 金额, so the "total" child column
                // created in AppendGridColumns is included. Its data field, not its caption, goes
                // to ReplaceToMack.
                if (column.Caption != null && column.Caption.Contains("金额"))
                {
                    nameList.Add(column.DataField);
                }
            }
            ReportCommon.ReplaceToMack(MainForm.Grid, nameList);
        }

        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoShowList(Object sender, EventArgs e)
        {
            // The selected row data is read before the index test, and the test returns when
            // nothing is selected.
            AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0);
            IHashObject data = MainForm.Grid.SelectedRowData;
            if (MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }
            GetListStyleAction action = new GetListStyleAction();
            // Derives the cache keys from typeid, e.g. "etypeid" gives type "etype", and the row's
            // id is looked up for field "efullname".
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue(typeid.Substring(0, 5), data[typeid].ToString(), typeid.Substring(0, 1) + "fullname");
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                string typeStr = "";
                switch (PageParams.GetValue<TypeMode>("typeMode"))
                {
                    case TypeMode.Ptype:
                        typeStr = "商品";
                        break;
                    case TypeMode.Btype:
                        typeStr = "单位";
                        break;
                    case TypeMode.Etype:
                        typeStr = "职员";
                        break;
                    case TypeMode.Ktype:
                        typeStr = "仓库";
                        break;
                    case TypeMode.Dtype:
                        typeStr = "部门";
                        break;
                    case TypeMode.Area:
                        typeStr = "地区";
                        break;
                }

                // Index 0 lists under the current page's own type filter. Index 1 lists under the
                // selected row, which needs children (sonnum > 0). Otherwise the dialog closes and
                // CheckError is given true and a message naming the type, such as 商品.
                int index = action.Form.ListStyle.SelectedIndex;
                if (data.GetValue<int>("sonnum") <= 0 && index == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, string.Format("只能对一类{0}进行列表!", typeStr));
                }

                // The new page starts from a full copy of this page's parameters. Setting "flag"
                // to 1 then makes it the list variant: fixed grid config, no condition, list or
                // set buttons, and a help name without 列表.
                SaleQryDataWave page = new SaleQryDataWave();
                PageParams.CopyTo(page.PageParams);
                if (PageParams.GetValue<TypeMode>("typeMode") == TypeMode.Ptype)
                {
                    page.PageParams["preecode"] = false;
                }
                page.PageParams["flag"] = 1;
                page.PageParams["treeOrList"] = TreeOrList.List_NotContainChild;
                // The same index choice sets both the filter id and its fullname key, so the two
                // always refer to the same record.
                page.PageParams[typeid] = index == 0 ? PageParams.GetValue<string>(typeid) : data[typeid];
                page.PageParams[typeid.Substring(0, 1) + "fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue(typeid.Substring(0, 5), index == 0 ? PageParams.GetValue<string>(typeid) : data[typeid].ToString(), typeid.Substring(0, 1) + "fullname");
                page.ExecuteMDI();
            });
            action.ExecuteModal();
        }

        /// <summary>
        /// 列表显示选项卡中的树
        /// </summary>
        public override void IsShowTree()
        {
            TypeMode typemode = PageParams.GetValue<TypeMode>("typeMode");
            // Goods, unit, staff and warehouse modes delegate to IsTreeHide with the current type
            // id key. Department and area modes instead show the board, except when "treeOrList"
            // is List_NotContainChild, which DoShowList sets for list pages.
            if (typemode == TypeMode.Ptype || typemode == TypeMode.Btype || typemode == TypeMode.Etype || typemode == TypeMode.Ktype)
            {
                ReportCommon.IsTreeHide(MainForm, typeid);
            }
            else if (typemode == TypeMode.Dtype || typemode == TypeMode.Area)
            {
                bool flag = false;
                if (PageParams.ContainsKey("treeOrList") && PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List_NotContainChild)
                {
                    flag = true;
                }
                ReportCommon.IsShowBoard(MainForm, !flag);
            }

        }

        protected override void InitPage()
        {
            // Sets typeid before anything else here uses it. typeMode must be one of the six
            // cases, because Substring(0, 5) below needs at least five characters in typeid.
            bool flag = (PageParams.GetValue<int>("flag", 0) == 1);
            string title = "";
            switch (PageParams.GetValue<TypeMode>("typeMode"))
            {
                case TypeMode.Ptype:
                    title = flag ? "商品销售波动分析列表" : "商品销售波动分析";
                    typeid = "ptypeid";
                    break;
                case TypeMode.Btype:
                    title = flag ? "单位销售波动分析列表" : "单位销售波动分析";
                    typeid = "btypeid";
                    break;
                case TypeMode.Etype:
                    title = flag ? "职员销售波动分析列表" : "职员销售波动分析";
                    typeid = "etypeid";
                    break;
                case TypeMode.Ktype:
                    title = flag ? "仓库销售波动分析列表" : "仓库销售波动分析";
                    typeid = "ktypeid";
                    break;
                case TypeMode.Dtype:
                    title = flag ? "部门销售波动分析列表" : "部门销售波动分析";
                    typeid = "dtypeid";
                    break;
                case TypeMode.Area:
                    title = flag ? "地区销售波动分析列表" : "地区销售波动分析";
                    typeid = "rtypeid";
                    break;
            }
            Form.Title = title;
            MainForm.PageTitle.Text = title;
            // In the goods mode, user codes are set up here, and DoBeforeBind also handles them
            // before each bind.
            if (PageParams.GetValue<TypeMode>("typeMode") == TypeMode.Ptype)//根据条码
            {
                ReportCommon.GetPUserCode(MainForm);
            }
            // Condition query and list buttons are only added to the normal page, not to the list
            // variant.
            if (!flag)
            {
                ReportCommon.GetAmountStatist(MainForm);

                GraspButton conditionquery = new GraspButton();
                conditionquery.Text = "查询条件";
                conditionquery.Name = "ConditionQuery";
                conditionquery.Click += this.DoConditionQuery;
                MainForm.Controls.Add(conditionquery);
                MainForm.BottomLeft.Items.Add(conditionquery);

                GraspButton showlist = new GraspButton();
                showlist.Text = "列表";
                showlist.Name = "ShowList";
                showlist.Click += this.DoShowList;
                MainForm.Controls.Add(showlist);
                MainForm.BottomLeft.Items.Add(showlist);
            }

            // The chart button is added for both variants when the check on 316 passes.
            // DoChartShow checks 316 again when it is clicked.
            if (LimitUtils.Limit(316, OperatorLimit.Browse, 0))
            {
                GraspButton chart = new GraspButton();
                chart.Text = "图形分析";
                chart.Name = "ChartView";
                chart.Click += this.DoChartShow;
                MainForm.Controls.Add(chart);
                MainForm.BottomLeft.Items.Add(chart);
            }

            // Row double-click sets "sztypeid", and refreshes pass PageParams, so the grid reads
            // its parent filter from that key and the row id from typeid.
            MainForm.Grid.ParentIdParam = "sztypeid";
            MainForm.Grid.TypeIdField = this.typeid;
            if (!flag)
            {
                GraspButton theset = new GraspButton();
                theset.Text = "设置";
                theset.Name = "TheSet";
                theset.Click += this.DoTheSet;
                MainForm.Controls.Add(theset);
                MainForm.BottomLeft.Items.Add(theset);

                // The base info tree uses the first five characters of the id key, e.g. "ktypeid"
                // gives "ktype".
                MainForm.BaseInfoTreeView.TypeName = this.typeid.Substring(0, 5);
                switch (PageParams.GetValue<TypeMode>("typeMode"))
                {
                    case TypeMode.Ptype:
                    case TypeMode.Btype:
                    case TypeMode.Etype:
                    case TypeMode.Ktype:
                        // The four tree-based modes pass true to ForBack, while department and
                        // area pass false, which matches the split in IsShowTree.
                        ReportCommon.ForBack(MainForm, true, "", "");
                        break;
                    case TypeMode.Dtype:
                    case TypeMode.Area:
                        ReportCommon.ForBack(MainForm, false, "", "");
                        break;
                }
            }
            // Handlers are attached last, after typeid and the grid settings they depend on are in
            // place.
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Loaded += DoLoaded;
            MainForm.Grid.RowDoubleClick += DoRowDoubleClick;
        }
    }
}
