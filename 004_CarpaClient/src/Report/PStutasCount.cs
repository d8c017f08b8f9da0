/*
 * Shows a gift-statistics report whose rows are grouped by one of four base-info kinds, chosen by
 * the "smode" page parameter: "0" goods, "1" units, "2" handlers, "3" warehouses.
 * AppendGridColumns builds the grid for that mode and records the matching tree type name, id
 * field and name field, which InitPage and every event handler then read. InitPage creates the
 * header labels, bottom buttons and grid handlers once, guarded by IsFirstLoad, and refreshes the
 * tree each time it runs. Before each bind the header labels are filled from PageParams and cost
 * columns are masked without the right permission. Buttons and double-clicks open a condition
 * dialog, a list-mode copy of this page, or a PstutasDetail page, each fed from PageParams plus
 * the selected row.
 */
using System;
using System.Collections.Generic;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaClient.Common;
using CarpaClientScheme;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaServer.Report.Proxy;
using Galbenia.Windows.Controls;
using System.Windows;

namespace CarpaClient.Report
{
    /// <summary>
    /// One class serves both the tree page and the list page; the "treeOrList" page parameter
    /// decides which, and DoShowList opens the list variant as a new instance.
    /// </summary>
    public class PStutasCount : ReportPage<PStutasCountServiceProxy>
    {
        /// <summary>
        /// Read from PageParams on every access. A value outside "0" to "3" adds no type column and
        /// leaves the three type fields empty.
        /// </summary>
        private String mode { get { return PageParams.GetValue<string>("smode"); } }
        /// <summary>
        /// Stays true until DoConditionQuery runs. It keeps InitPage from adding the labels,
        /// buttons and grid handlers a second time, and it decides whether InitPage redraws the
        /// grid.
        /// </summary>
        private Boolean IsFirstLoad = true;
        /// <summary>
        /// These three fields start empty and are set by AppendGridColumns from mode; for example,
        /// mode "1" gives "btype", "btypeid" and "bfullname". They key the tree, the selected row's
        /// id and the base-info cache lookups.
        /// </summary>
        private String TypeName = string.Empty;
        private String TypeIdField = string.Empty;
        private String TypeNameField = string.Empty;
        #region 是否是列表状态
        public Boolean isList
        {
            // Falls back to Tree when the parameter is absent, so only pages explicitly given
            // TreeOrList.List count as lists.
            get { return PageParams.GetValue<CarpaServer.Common.Proxy.TreeOrList>("treeOrList", CarpaServer.Common.Proxy.TreeOrList.Tree) == CarpaServer.Common.Proxy.TreeOrList.List; }
        }
        #endregion

        #region 加载方式
        public override int Limit()
        {
            return 520;
        }
        #endregion
        #region 附加的网格列定义
        /// <summary>
        /// Clears any existing grid columns and picks grid config 1081 for list pages or 1080 for
        /// tree pages. It then adds one type column for the mode, followed by quantity, auxiliary
        /// quantity, average cost and cost total, and records the type fields used elsewhere in the
        /// class.
        /// </summary>
        protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            MainForm.Grid.Columns.Clear();
            MainForm.Grid.ConfigID = isList == true ? 1081 : 1080;
            IList<Galbenia.Windows.Controls.Column> columns = new List<Galbenia.Windows.Controls.Column>();
            // The type fields are written only here, so InitPage and the handlers see empty
            // strings if they run before this method.
            switch (mode)
            {
                case "0":
                    columns.Add(HHColumn.PtypeColumn("pusercode,pfullname,unit1", "", "ptypeid", true, true, "*@#$%8", false));
                    TypeName = "ptype";
                    TypeIdField = "ptypeid";
                    TypeNameField = "pfullname";
                    break;
                case "1":
                    columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
                    TypeName = "btype";
                    TypeIdField = "btypeid";
                    TypeNameField = "bfullname";
                    break;
                case "2":
                    columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false));
                    TypeName = "etype";
                    TypeIdField = "etypeid";
                    TypeNameField = "efullname";
                    break;
                case "3":
                    columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
                    TypeName = "ktype";
                    TypeIdField = "ktypeid";
                    TypeNameField = "kfullname";
                    break;
            }

            columns.Add(HHColumn.QtyColumn("数量", "qty", true, true));
            // The third argument is true only in goods mode "0"; every other mode passes false.
            columns.Add(HHColumn.TextColumn("辅助数量", "unitqty", mode == "0" ? true : false, true, HorizontalAlignment.Left, 0));
            // Average cost is the expression total/qty; for example, a row with total 150 and qty
            // 3 shows 50.
            columns.Add(HHColumn.ExpressionNumberColumn("成本均价", "price", "total/qty", DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
            columns.Add(HHColumn.TotalColumn("成本金额", "total", true, true));
            // Any exception from the tree refresh is caught and ignored, so the column list is
            // still returned.
            try
            {
                MainForm.BaseInfoTreeView.TypeName = TypeName;
                ReportCommon.RefreshTree(MainForm, true, "", "");
            }
            catch (Exception e)
            {

            }

            return columns;
        }
        #endregion
        /// <summary>
        /// Called from DoBeforeBind, so the tree's visibility is re-evaluated against TypeIdField
        /// before every data bind.
        /// </summary>
        public override void IsShowTree()
        {
            ReportCommon.IsTreeHide(MainForm, TypeIdField);
        }
        protected override void InitPage()
        {
            // The page title differs between list and tree pages and is also reused for the window
            // title and the print report name.
            MainForm.PageTitle.Text = isList == true ? "赠送统计查询列表" : "赠送统计查询";
            string title = string.Empty;
            switch (mode)
            {
                case "0":
                    title = "（商品方式）";
                    break;
                case "1":
                    title = "（单位方式）";
                    break;
                case "2":
                    title = "（经手人方式）";
                    break;
                case "3":
                    title = "（仓库方式）";
                    break;
            }
            // For example, a list page in mode "3" gets the title "赠送统计查询列表（仓库方式）".
            Form.Title = MainForm.PageTitle.Text + title;
            MainAction.isTree = !isList;
            // Appending mode gives each statistics mode its own print report name.
            MainForm.PrintReport.ReportName = MainForm.PageTitle.Text + mode;
            MainForm.Grid.AllowDistributing = false;
            MainForm.Grid.AllowGrouping = false;
            MainForm.Grid.AllowCollapse = false;
            // Everything in this block runs only while IsFirstLoad is true, so later InitPage
            // calls don't duplicate controls or event subscriptions.
            if (IsFirstLoad)
            {
                #region 顶部条件显示

                TextLabel dataLable = new TextLabel();
                dataLable.Label = "查询时间:";
                dataLable.Name = "DataLable";
                dataLable.Width = 300;
                // Each label is registered with the form's Controls and placed in a toolbar's
                // Items. DoBeforeBind finds the labels by Name, so these names must match the ones
                // it looks up.
                Form.Controls.Add(dataLable);
                MainForm.SecondLeft.Items.Add(dataLable);
                TextLabel Btype = new TextLabel();
                Btype.Name = "Btype";
                Btype.Width = 150;
                Btype.Label = "往来单位:";
                MainForm.Controls.Add(Btype);
                MainForm.ThirdLeft.Items.Add(Btype);
                HPanel hpanel1 = new HPanel();
                hpanel1.Width = 5;
                MainForm.Controls.Add(hpanel1);
                MainForm.ThirdLeft.Items.Add(hpanel1);
                TextLabel Etype = new TextLabel();
                Etype.Name = "Etype";
                Etype.Width = 150;
                Etype.Label = "内部职员:";
                MainForm.Controls.Add(Etype);
                MainForm.ThirdLeft.Items.Add(Etype);
                HPanel hpanel2 = new HPanel();
                hpanel2.Width = 5;
                MainForm.Controls.Add(hpanel2);
                MainForm.ThirdLeft.Items.Add(hpanel2);
                TextLabel Ktype = new TextLabel();
                Ktype.Name = "Ktype";
                Ktype.Width = 150;
                Ktype.Label = "仓    库:";
                MainForm.Controls.Add(Ktype);
                MainForm.ThirdLeft.Items.Add(Ktype);

                HPanel hpanel3 = new HPanel();
                hpanel3.Width = 5;
                MainForm.Controls.Add(hpanel3);
                MainForm.ThirdLeft.Items.Add(hpanel3);
                TextLabel Ptype = new TextLabel();
                Ptype.Name = "Ptype";
                Ptype.Width = 150;
                Ptype.Label = "商    品:";
                MainForm.Controls.Add(Ptype);
                MainForm.ThirdLeft.Items.Add(Ptype);

                #endregion

                #region 统计方式按钮
                // Only tree pages get the condition-query and list buttons; list pages opened by
                // DoShowList offer just the detail button.
                if (isList != true)
                {
                    Button conditionquery = new Button();
                    conditionquery.Text = "查询条件";
                    conditionquery.Name = "ConditionQuery";
                    conditionquery.Click += DoConditionQuery;
                    MainForm.Controls.Add(conditionquery);
                    MainForm.BottomLeft.Items.Add(conditionquery);

                    GraspControls.GraspButton showlist = new GraspControls.GraspButton();
                    showlist.Text = "列表";
                    showlist.Name = "ShowList";
                    showlist.Click += DoShowList;
                    MainForm.Controls.Add(showlist);
                    MainForm.BottomLeft.Items.Add(showlist);
                }

                GraspControls.GraspButton detail = new GraspControls.GraspButton();
                detail.Text = "明细账本";
                detail.Name = "Detail";
                detail.Click += DoDetail;//查询明细
                MainForm.Controls.Add(detail);
                MainForm.BottomLeft.Items.Add(detail);
                #endregion

                #region 事件
                // Subscribed inside the first-load guard, so each handler fires once per bind or
                // double-click.
                MainForm.Grid.BeforeDataBind += DoBeforeBind;
                MainForm.Grid.RowDoubleClick += DoRowDoubleClick;
                #endregion

            }
            #region 树的应用
            //treeview的数据
            MainForm.BaseInfoTreeView.TypeName = TypeName;

            // The grid sends the tree parent id as "sztypeid", which DoConditionQuery fills from
            // the mode's chosen filter id.
            MainForm.Grid.ParentIdParam = "sztypeid";
            MainForm.Grid.TypeIdField = TypeIdField;
            ReportCommon.RefreshTree(MainForm, true, "", "");
            ReportCommon.ForBack(MainForm, true, "", "");
            #endregion

            #region 刷新
            // On any InitPage call after the condition dialog has been opened, the grid template
            // is reapplied to redraw the view.
            if (IsFirstLoad == false)
            {
                MainForm.Grid.OnApplyTemplate();//在对话框取消操作后，重绘视图
            }
            #endregion

        }
        #region 事件
        #region 数据绑定前事件

        /// <summary>
        /// Runs before each bind. It adds the auxiliary quantity derived from qty, updates the
        /// tree, fills the header labels from the current query parameters, and then applies the
        /// cost mask.
        /// </summary>
        void DoBeforeBind(object sender, EventArgs e)
        {
            ReportCommon.AddUnitQtyColumn(sender, "unitqty", "qty", -1, 0);
            IsShowTree();
            // Shows the range as begindate, then "至", then enddate, taken straight from
            // PageParams.
            MainForm.FindControl<TextLabel>("DataLable").Text = PageParams.GetValue<string>("begindate") + " 至 " + PageParams.GetValue<string>("enddate");
            MainForm.FindControl<TextLabel>("Btype").Text = PageParams.GetValue<string>("bfullname");
            MainForm.FindControl<TextLabel>("Ktype").Text = PageParams.GetValue<string>("kfullname");
            MainForm.FindControl<TextLabel>("Etype").Text = PageParams.GetValue<string>("efullname");
            MainForm.FindControl<TextLabel>("Ptype").Text = PageParams.GetValue<string>("pfullname");
            DoCostLimit();
        }
        #endregion

        #region 条件查询事件
        void DoConditionQuery(object sender, EventArgs e)
        {
            // Set before the dialog opens, so the page leaves its first-load state whether the
            // dialog is confirmed or cancelled.
            IsFirstLoad = false;
            PStutasCondsAction action = new PStutasCondsAction();
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1, e1) =>
            {
                IsFirstLoad = false;
                IHashObject result = action.result;
                // The dialog result overwrites matching page parameters. Then sztypeid is reset
                // and copied from the mode's own id; for example, mode "2" copies etypeid.
                result.CopyTo(PageParams);
                PageParams["sztypeid"] = "";
                switch (mode)
                {
                    case "0":
                        PageParams["sztypeid"] = PageParams["ptypeid"];
                        break;
                    case "1":
                        PageParams["sztypeid"] = PageParams["btypeid"];
                        break;
                    case "2":
                        PageParams["sztypeid"] = PageParams["etypeid"];
                        break;
                    case "3":
                        PageParams["sztypeid"] = PageParams["ktypeid"];
                        break;
                }
                // Re-rendering the panel and refreshing the form makes the report query again with
                // the new conditions.
                MainForm.FormPanle.Render();
                MainForm.Refresh();
            };
            action.ExecuteModal();
        }
        #endregion

        #region 列表事件
        /// <summary>
        /// Opens a style dialog for the selected row, then a new list-mode instance of this page
        /// built from the current PageParams.
        /// </summary>
        void DoShowList(object sender, EventArgs e)
        {
            // Does nothing unless the grid has a selected row.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0)) return;
            GetListStyleAction action = new GetListStyleAction();
            IHashObject data = MainForm.Grid.SelectedRowData;
            action.PageParams["param"] = PageParams;
            action.PageParams[TypeIdField] = data[TypeIdField].ToString();
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue(TypeName, data[TypeIdField].ToString(), TypeNameField);
            action.Form.Ok += (sender1, e1) =>
            {
                int selectIndex = action.Form.ListStyle.SelectedIndex;
                // Choosing the second style on a row whose sonnum is zero or less closes the
                // dialog and reports an error through UIUtils.CheckError.
                if (data.GetValue<int>("sonnum") <= 0 && selectIndex == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类商品进行列表!");
                }
                PStutasCount pstutas = new PStutasCount();
                PageParams.CopyTo(pstutas.PageParams);
                // The new instance is forced into list mode, and MainAction.isTree is cleared to
                // match.
                pstutas.PageParams["treeOrList"] = CarpaServer.Common.Proxy.TreeOrList.List;
                MainAction.isTree = false;
                // Style 0 lists by the page's current filter id, and its name comes from the
                // cache. An empty id is labelled "全部商品", and in handler mode the id "00000" is
                // labelled "全部职员". Any other style lists by the selected row's id.
                if (selectIndex == 0)
                {
                    pstutas.PageParams[TypeIdField] = PageParams.GetValue<string>(TypeIdField);
                    pstutas.PageParams[TypeNameField] = PageParams.GetValue<string>(TypeIdField) == string.Empty ? "全部商品" : AppUtilsClient.GetBaseInfoCacheKeyValue(TypeName, PageParams.GetValue<string>(TypeIdField), TypeNameField);
                    if (TypeName == "etype" && PageParams.GetValue<string>(TypeIdField) == "00000")
                        pstutas.PageParams[TypeNameField] = "全部职员";
                }
                else
                {
                    pstutas.PageParams[TypeNameField] = AppUtilsClient.GetBaseInfoCacheKeyValue(TypeName, data[TypeIdField].ToString(), TypeNameField);
                    pstutas.PageParams[TypeIdField] = data[TypeIdField].ToString();
                }
                pstutas.ExecuteMDI();
            };
            action.ExecuteModal();
        }
        #endregion

        #region 权限
        /// <summary>
        /// Without permission 403 at the MightyLook level, the price and total columns go through
        /// ReplaceToMack. This runs from DoBeforeBind, so it applies on every bind.
        /// </summary>
        void DoCostLimit()
        {
            if (!LimitUtils.Limit(403, CarpaServer.Common.Proxy.OperatorLimit.MightyLook, 0))
            {
                ReportCommon.ReplaceToMack(MainForm.Grid, new string[] { "price", "total" });
            }
        }
        #endregion

        #region 明细账本事件
        /// <summary>
        /// Checks permission 314 first, then requires a selected row with a non-empty id under
        /// TypeIdField. The detail page gets a clone of PageParams with that id set.
        /// </summary>
        void DoDetail(object sender, EventArgs e)
        {
            if (!LimitUtils.Limit(314, CarpaServer.Common.Proxy.OperatorLimit.MightyLook, 1))
                return;
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0)) return;
            IHashObject SelectData = MainForm.Grid.SelectedRowData;
            IHashObject Params = PageParams.Clone();
            string TypeId = SelectData.GetValue<string>(TypeIdField, string.Empty);
            if (string.IsNullOrEmpty(TypeId))
                return;
            Params[TypeIdField] = TypeId;
            PstutasDetail pstutasDetail = new PstutasDetail();
            Params.CopyTo(pstutasDetail.PageParams);
            pstutasDetail.ExecuteMDI();
        }
        #endregion

        #region 行双击事件
        void DoRowDoubleClick(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0)) return;
            IHashObject SelectData = MainForm.Grid.SelectedRowData;
            // A missing sonnum counts as 0, so such rows are treated as leaves.
            int sonNum = FormatData.GetHashObject<int>(SelectData, "sonnum", 0);
            // Only leaf rows open the detail page; double-clicking a row with children does
            // nothing here. Apart from that, this follows the same permission, id and parameter
            // path as DoDetail.
            if (sonNum == 0)
            {
                if (!LimitUtils.Limit(314, CarpaServer.Common.Proxy.OperatorLimit.MightyLook, 1))
                    return;
                IHashObject Params = PageParams.Clone();
                string TypeId = SelectData.GetValue<string>(TypeIdField, string.Empty);
                if (string.IsNullOrEmpty(TypeId))
                    return;
                Params[TypeIdField] = TypeId;
                PstutasDetail pstutasDetail = new PstutasDetail();
                Params.CopyTo(pstutasDetail.PageParams);
                pstutasDetail.ExecuteMDI();
            }
        }
        #endregion

        #endregion
    }
}
