using System;
using System.Collections.Generic;
using System.Windows;
using GraspControls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using SelneFen.Common;
using CarpaClientScheme.Report;
using CarpaClientScheme.Input;
using SelneFen;
using SelneFen.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Report.Proxy;
using Carpa.Collections;
namespace SelneFen.Report
{
    /// <summary>
    /// 进货波动分析表的页面
    /// 有商品、单位、职员、仓库、地区、部门6种模式
    /// </summary>
    public class BuyQryDataWave : CarpaClientScheme.Report.ReportPage<QryDataWaveProxy>
    {
         
         public override void Initialize()
         {
             base.Initialize();
             
         }

        /// <summary>
        /// 获取帮助文件名称
        /// </summary>
        public override string HelpFileName()
        {
            bool flag = PageParams.GetValue("flag", 0) == 1;
            if (flag)
            {
                // When the page is opened as a sub-list the title carries a two-character suffix,
                // so dropping the last two characters leaves the parent screen's title as the help
                // file name. A title shorter than two characters would make Substring throw.
                return this.MainForm.Title.Substring(0, this.MainForm.Title.Length - 2);
            }
            return this.MainForm.Title;
        }
        /// <summary>
        /// 设置弹出菜单对应的权限ID
        /// </summary>
        public override int Limit()
        {
            int limit = 0;
            switch (PageParams.GetValue<TypeMode>("typeMode"))
            {
                case TypeMode.Product:
                    limit = 469;
                    break;
                case TypeMode.Btype:
                    limit = 470;
                    break;
                case TypeMode.Etype:
                    limit = 471;
                    break;
                case TypeMode.House:
                    limit = 472;
                    break;
                case TypeMode.RePonSite:
                    limit = 474;
                    break;
                case TypeMode.Department:
                    limit = 473;
                    break;
            }
            return limit;
        }
        /// <summary>
        /// 给Grid添加列
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            bool flag = PageParams.GetValue("flag", 0) == 1;
            // A sub-list is a flat list, so the tree is turned off only when the page was opened
            // from the list button.
            this.MainAction.isTree = flag ? false : true;
            IList<Column> gridColumns = new List<Column>();
            switch (PageParams.GetValue<TypeMode>("typeMode"))
            {
                case TypeMode.Product:
                    ((DataGrid)this.MainForm.Grid).ConfigID = flag ? 683 : (716 + GetConfigNo());
                    // typeid is set here as well as in InitPage because the later handlers read it
                    // to find the selected row's id and name fields.
                    typeid = "ptypeid";
                    Column pUserCode = HHColumn.TextColumn("对方商品编号", "pusercode", false, true, HorizontalAlignment.Left, 0);
                    pUserCode.AllowHide = false;
                    gridColumns.Add(pUserCode);
                    gridColumns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
                     
                    break;
                case TypeMode.Btype:
                    typeid = "btypeid";
                    ((DataGrid)this.MainForm.Grid).ConfigID = flag ? 684 : (726 + GetConfigNo());
                    gridColumns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
                    break;
                case TypeMode.Etype:
                    typeid = "etypeid";
                    ((DataGrid)this.MainForm.Grid).ConfigID = flag ? 685 : (746 + GetConfigNo());
                    gridColumns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false));
                    break;
                case TypeMode.House:
                    typeid = "ktypeid";
                    ((DataGrid)this.MainForm.Grid).ConfigID = flag ? 686 : (766 + GetConfigNo());
                    gridColumns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
                    break;
                case TypeMode.Department:
                    typeid = "dtypeid";
                    ((DataGrid)this.MainForm.Grid).ConfigID = flag ? 694 : (736 + GetConfigNo());
                    gridColumns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
                    break;
                case TypeMode.RePonSite:
                    typeid = "rtypeid";
                    ((DataGrid)this.MainForm.Grid).ConfigID = flag ? 695 : (756 + GetConfigNo());
                    gridColumns.Add(HHColumn.AreatypeColumn("rusercode,rfullname", "", "rtypeid", true, true, "*@#$%8", false));
                    break;
            }
            // Quantity and amount sit under one "总额" parent column. CheckLimit later masks every
            // column whose caption contains "金额", and that includes "金额" itself.
            Column Distributing_Column = new Column() { Caption = "总额", ColumnName = "DistributingColumn" };
            Column qty = HHColumn.QtyColumn("数量", "qty", true, true);
            Column total = HHColumn.TotalColumn("金额", "total", true, true);
            Distributing_Column.Children.Add(qty);
            Distributing_Column.Children.Add(total);
            gridColumns.Add(Distributing_Column);

            return gridColumns;
        }

        /// <summary>
        /// 根据不同的模式返回不同的配置文件号，区分满屏与不满屏
        /// </summary>
        public int GetConfigNo()
        {
            int n;
            int type = PageParams.GetValue("type", 0);
            // A nonzero "type" selects a fixed layout offset by 3, and otherwise the cycle count
            // picks the offset. For example, type 2 in goods mode gives ConfigID 716 + 5 = 721,
            // while type 0 with cyclenum 3 gives 719.
            n = type != 0 ? type + 3 : PageParams.GetValue("cyclenum", 0);
            return n;
        }
        /// <summary>
        /// 处理数据绑定之前的事件
        /// </summary>
        void DoBeforeBind(object sender, EventArgs e)
        {
            TypeMode typeMode = PageParams.GetValue<TypeMode>("typeMode");
            if (typeMode == TypeMode.Product)
            {
                ReportCommon.IsGetUserCode(MainForm);
            }
            IsShowTree();//是否显示树
            CheckLimit();
        }
        /// <summary>
        /// 处理在周期波动设置中按确定时触发的事件
        /// </summary>
        void DoTheSet(object sender, EventArgs e)
        {
            WaveCycleAction waveCycleAction = new WaveCycleAction();
            waveCycleAction.PageParams["mode"] = PageParams.GetValue<string>("mode");
            // The settings dialog copies its values straight into PageParams, and the grid then
            // reloads the same page. The old row index is reselected so the user keeps their
            // place.
            waveCycleAction.Form.Ok += (serder2, e2) =>
            {
                if (PageParams.GetValue<TypeMode>("typeMode") == TypeMode.Product)
                {
                    // preecode is cleared in goods mode before the new settings are applied. The
                    // query-condition handler does the same for all modes.
                    PageParams["preecode"] = false;
                }
                waveCycleAction.obj.CopyTo(PageParams);
                ReportCommon.RefreshTreeNoQuery(MainForm, true);
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int n = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, n, () => { ReportCommon.SelectOldIndex(MainForm.Grid, rowindex); });
            };
            waveCycleAction.ExecuteModal();
        }
        /// <summary>
        /// 处理在查询条件中按下确定时触发的事件
        /// </summary>
        void DoConditionQuery(object sender, EventArgs e)
        {
            InputBasePageAction queryInputTitleAction = new InputBasePageAction();
            if (PageParams.GetValue<TypeMode>("typeMode") == TypeMode.House)
            {
                // In warehouse mode the goods picker is switched to the "pnoserver" mode name.
                queryInputTitleAction.Form.Ptype.ModeName = "pnoserver";
            }
            InputMode inputMode = new InputMode();
            inputMode.DataMode = default(InputDataMode);
            inputMode.Units.Add(InputUnit.Mantissa1);
            inputMode.Units.Add(InputUnit.PType);
            inputMode.Units.Add(InputUnit.KType);
            inputMode.Units.Add(InputUnit.BType);
            inputMode.Lable.Add(InputUnit.PType);
            inputMode.Lable.Add(InputUnit.KType);
            inputMode.Lable.Add(InputUnit.BType);
            inputMode.Lable.Add(InputUnit.Mantissa1);
            inputMode.BillMode = InputBillMode.Query;
            queryInputTitleAction.PageParams["mode"] = inputMode;

            queryInputTitleAction.Form.Ok += (sender1, e1) =>
            {
                Carpa.Collections.IHashObject data = queryInputTitleAction.result;
                data.CopyTo(PageParams);
                PageParams["preecode"] = false;
                // sztypeid is the grid's parent-id parameter (see ParentIdParam in InitPage), so
                // it must be recomputed from the newly chosen type id before the tree and page
                // refresh.
                PageParams["sztypeid"] = ReportCommon.GetSzTypeId(PageParams.GetValue<string>(typeid));
                ReportCommon.RefreshTree(MainForm, true);
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int n = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, n, () => { ReportCommon.SelectOldIndex(MainForm.Grid, rowindex); });//若能得着号，就选中
                MainAction.UpdateLable(data);     //更改类型标签
            };
            queryInputTitleAction.ExecuteModal();
        }

        /// <summary>
        /// 处理在图形按钮上按下时触发的事件
        /// </summary>
        void DoChartShow(object sender, EventArgs e)
        {
            // A chart needs a selected row. Permission 316 is checked again here, although
            // InitPage only adds the button when the user holds that right.
            if (MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }
            if (!LimitUtils.Limit(316, OperatorLimit.Full, 1))
            {
                return;
            }
            ChooseChartAction choose = new ChooseChartAction();

            choose.Form.Ok += (serder2, e2) =>
            {
                ChartShowAction caction = new ChartShowAction();
                ShowChartField index = (ShowChartField)choose.WaveType;
                // Amount charts also need the price permission 403, so a user without it can still
                // chart quantities but not amounts.
                if (index == ShowChartField.Money && !LimitUtils.Limit(403, OperatorLimit.Full, 1))
                {
                    return;
                }
                caction.Title = string.Format("{0}-图形比较({1})",
                    this.MainForm.Title, index == ShowChartField.Count ? "数量" : "金额");
                caction.ChartDataSource = ReportCommon.GetChartDataSource((IHashObject)MainForm.Grid.SelectedRowItem, index);
                caction.ExecuteModal();
            };
            choose.ExecuteModal();
        }
      /// <summary>
      /// 处理页面加载完成后触发的事件
      /// </summary>
        void DoLoaded(object sender, EventArgs e)
        {
            //typeid=="ptypeid",则“对方商品编号”列隐藏不起作用
            if (typeid == "ptypeid")
            {
                // The goods code column is created with AllowHide false, but the grid rebuilds it
                // under the name "ptypeid_pusercode", so the flag is set again after load.
                MainForm.Grid.FindColumn("ptypeid_pusercode").AllowHide = false;
            }
            
        }


        private void CheckLimit()
        {
            // Users with full rights to 403 see prices, and everyone else gets every amount column
            // masked. This runs before each data bind so that refreshed data stays masked.
            if (LimitUtils.Limit(403, OperatorLimit.Full, 0))
            {
                return;
            }
            IList<string> list = new List<string>();
            foreach (Column c in this.MainForm.Grid.Columns)
            {
                if (c.Caption != null && c.Caption.Contains("金额"))
                {
                    list.Add(c.DataField);
                }
            }
            ReportCommon.ReplaceToMack(MainForm.Grid, list);
        }
        /// <summary>
        /// 处理在列表按钮上按下时触发的事件
        /// </summary>
        void DoShowList(object sender, EventArgs e)
        {
            // The row data is read before the index check, so data may come from an unselected
            // grid, and it is only used after the check returns.
            AppUtilsClient.CheckGridRow(this.MainForm.Grid,-1, 0);
            Carpa.Collections.IHashObject data = MainForm.Grid.SelectedRowData;
            if (MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }
            GetListStyleAction getListStyleAction = new GetListStyleAction();
            // typeid.Substring(0, 5) gives the base-info type name, such as "ptype", and the first
            // letter gives the name field prefix, as in "pfullname".
            getListStyleAction.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue(typeid.Substring(0, 5), data[typeid].ToString(), typeid.Substring(0, 1) + "fullname");
            getListStyleAction.Form.Ok += (sender1, e1) =>
            {
                string type = "";
                switch (PageParams.GetValue<TypeMode>("typeMode"))
                {
                    case TypeMode.Product:
                        type = "商品";
                        break;
                    case TypeMode.Btype:
                        type = "单位";
                        break;
                    case TypeMode.Etype:
                        type = "职员";
                        break;
                    case TypeMode.House:
                        type = "仓库";
                        break;
                    case TypeMode.Department:
                        type = "部门";
                        break;
                    case TypeMode.RePonSite:
                        type = "地区";
                        break;
                }
                int index = getListStyleAction.Form.ListStyle.SelectedIndex;
                // List style 1 lists the selected row's children, so it is refused when the row
                // has no children (sonnum <= 0). CheckError is expected to stop the handler here.
                if (data.GetValue<int>("sonnum") <= 0 && index == 1)
                {
                    getListStyleAction.Form.Close();
                    UIUtils.CheckError(true, string.Format("只能对一类{0}进行列表!", type));
                }

                BuyQryDataWave buyQryDataWave = new BuyQryDataWave();
                PageParams.CopyTo(buyQryDataWave.PageParams);
                if (PageParams.GetValue<TypeMode>("typeMode") == TypeMode.Product)
                {
                    buyQryDataWave.PageParams["preecode"] = false;
                }
                // The new page is a copy of this one with flag = 1, which makes it a sub-list: it
                // gets a fixed config, no tree, a title ending in "列表", and no query, list or
                // settings buttons.
                buyQryDataWave.PageParams["flag"] = 1;
                buyQryDataWave.PageParams["treeOrList"] = TreeOrList.SonListOnSon;
                // Style 0 keeps the current query's type id, and style 1 drills into the selected
                // row's id.
                buyQryDataWave.PageParams[typeid] = index == 0 ? PageParams.GetValue<string>(typeid) : data[typeid];
                buyQryDataWave.PageParams[typeid.Substring(0, 1) + "fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue(typeid.Substring(0, 5), index == 0 ? PageParams.GetValue<string>(typeid) : data[typeid].ToString(), typeid.Substring(0, 1) + "fullname");
                buyQryDataWave.ExecuteMDI();
            };
            getListStyleAction.ExecuteModal();
        }
        /// <summary>
        /// 根据是否有子节点来判定是否需要显示树及工具条
        /// </summary>
        public override void IsShowTree()
        {
            TypeMode typeMode = PageParams.GetValue<TypeMode>("typeMode");
            // Goods, partners, staff and warehouses hide the tree based on their type id. Regions
            // and departments show the side board only when the page is not a child sub-list.
            if (typeMode == TypeMode.Product || typeMode == TypeMode.Btype || typeMode == TypeMode.Etype || typeMode == TypeMode.House)//按类查询
            {
                ReportCommon.IsTreeHide(MainForm, typeid);
            }
            else if (typeMode == TypeMode.Department || typeMode == TypeMode.RePonSite)
            {
                bool flag = PageParams.ContainsKey("treeOrList") && PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.SonListOnSon;
                ReportCommon.IsShowBoard(this.MainForm, !flag);
            }
        }
        /// <summary>
        /// 初始化界面信息
        /// </summary>
        /// 
        protected override void InitPage()
        {
            bool flag = PageParams.GetValue("flag", 0) == 1;//判断是否是由列表启动的标志

            string title = "";
            switch (PageParams.GetValue<TypeMode>("typeMode"))
            {
                case TypeMode.Product:
                    title = flag ? "商品进货波动分析列表" : "商品进货波动分析";
                    this.typeid = "ptypeid";
                    break;
                case TypeMode.Btype:
                    title = flag ? "单位进货波动分析列表" : "单位进货波动分析";
                    this.typeid = "btypeid";
                    break;
                case TypeMode.Etype:
                    title = flag ? "职员进货波动分析列表" : "职员进货波动分析";
                    this.typeid = "etypeid";
                    break;
                case TypeMode.House:
                    title = flag ? "仓库进货波动分析列表" : "仓库进货波动分析";
                    this.typeid = "ktypeid";
                    break;
                case TypeMode.Department:
                    title = flag ? "部门进货波动分析列表" : "部门进货波动分析";
                    this.typeid = "dtypeid";
                    break;
                case TypeMode.RePonSite:
                    title = flag ? "地区进货波动分析列表" : "地区进货波动分析";
                    this.typeid = "rtypeid";
                    break;
            }
            MainForm.Title = title;
            MainForm.PageTitle.Text = title;
            if (PageParams.GetValue<TypeMode>("typeMode") == TypeMode.Product)
            {
                ReportCommon.GetPUserCode(MainForm);
            }
            if (!flag)
            {
                ReportCommon.GetAmountStatist(MainForm);
                GraspButton queryTitle = new GraspButton() { Text = "查询条件", Name = "ConditionQuery" };
                queryTitle.Click += new EventHandler(DoConditionQuery);
                MainForm.Controls.Add(queryTitle);
                MainForm.BottomLeft.Items.Add(queryTitle);

                GraspButton show = new GraspButton() { Text = "列表", Name = "ShowList" };
                show.Click += new EventHandler(DoShowList);
                MainForm.Controls.Add(show);
                MainForm.BottomLeft.Items.Add(show);
            }
            if (LimitUtils.Limit(316, OperatorLimit.Full, 0))
            {
                //显示图形分析按钮
                GraspButton showChart = new GraspButton() { Text = "图形分析", Name = "ChartView" };
                showChart.Click += new EventHandler(DoChartShow);
                MainForm.Controls.Add(showChart);
                MainForm.BottomLeft.Items.Add(showChart);
            }
            // ParentIdParam and TypeIdField must be set before the first bind so that paging and
            // tree navigation send the right id fields.
            MainForm.Grid.ParentIdParam = "sztypeid";
            MainForm.Grid.TypeIdField = typeid;
            if (!flag)
            {
                GraspButton WaveSetting = new GraspButton() { Text = "设置", Name = "TheSet" };
                WaveSetting.Click += new EventHandler(DoTheSet);
                MainForm.Controls.Add(WaveSetting);
                MainForm.BottomLeft.Items.Add(WaveSetting);

                // The tree type name comes from the first five characters of typeid, so typeid
                // must already be set by the switch above.
                MainForm.BaseInfoTreeView.TypeName = typeid.Substring(0, 5);
                switch (PageParams.GetValue<TypeMode>("typeMode"))
                {
                    case TypeMode.Product:
                    case TypeMode.Btype:
                    case TypeMode.Etype:
                    case TypeMode.House:
                        ReportCommon.ForBack(MainForm, true);
                        break;
                    case TypeMode.RePonSite:
                    case TypeMode.Department:
                        ReportCommon.ForBack(MainForm, false);
                        break;
                }
            }
            // DoBeforeBind reapplies the user-code setting, tree visibility and price masking each
            // time the grid binds.
            this.MainForm.Grid.BeforeDataBind += DoBeforeBind;
            this.MainForm.Loaded += new EventHandler(DoLoaded);
        }
       
        private string typeid = "";
    }
}
