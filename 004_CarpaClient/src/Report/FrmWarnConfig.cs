/*
 * Drives a grid page for editing the upper and lower stock warning limits of products in one
 * warehouse. The page's PageParams are the shared state: "ktypeid" holds the warehouse, "parid"
 * holds either a product category or "ALL" for search results, and other keys hold the filter
 * values. Every dialog follows the same pattern: its Ok handler clears the filters, writes into
 * PageParams or calls the service, then reloads through LoadBrGridData. InitPage builds the
 * buttons and wires up the grid events, and DoBeforeBind keeps the board, the back button and the
 * filter controls in line with "parid" on each bind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using CarpaClient.Report.ReportPage;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.Collections;
using GraspControls;
using Carpa.Silverlight;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using Galbenia.Windows;
using CarpaClient.Tc;

namespace CarpaClient.Report
{
	/// <summary>
	/// 库存商品报警
	/// </summary>
	public class FrmWarnConfig : ReportPage<FrmWarnConfigServiceProxy>
    {

		#region 库存商品报警

        /// <summary>
        /// Returns the same number that AppendGridColumns assigns to the grid's ConfigID.
        /// </summary>
        public override int  Limit()
        {
            int i = 253;
            return i;
        }

        public override string HelpFileName()
        {
            return "库存商品报警";
        }
		#endregion

		/// <summary>
		/// 添加表格列。
		/// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            // Besides building the columns, this seeds "ktypeid" with the default warehouse. The
            // service receives a separate hash holding the current user and nisStop 0, and its
            // answer is stored in the page's PageParams.
            MainForm.PrintReport.ReportName = "库存上下限报警设置";
            IHashObject pageParams = new HashObject();
            pageParams["operatorid"] = UserInfo.UserID;
            pageParams["nisStop"] = 0;
            PageParams["ktypeid"] = Service.CheckKtype(pageParams);//默认仓库

            MainAction.isTree = true;
            MainForm.Grid.ConfigID = 253;

            IList<Column> cols = new List<Column>();
            // The product column comes first and is keyed by "ptypeid", which InitPage also names
            // as the grid's TypeIdField.
            cols.Add(CarpaClient.Common.HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            // Both limit columns are quantity columns bound to "warnup" and "warndown", the same
            // keys that WarnSet and DoFilter use.
            cols.Add(CarpaClient.Common.HHColumn.QtyColumn("库存上限", "warnup", true, true));
            cols.Add(CarpaClient.Common.HHColumn.QtyColumn("库存下限", "warndown", true, true));
            return cols; 
        }

        /// <summary>
        /// The central reload. It stores the parent id, remembers the selected row index and
        /// current page, refreshes that same page, and reselects the old index when the refresh
        /// calls back. If the new data has fewer rows, the selection depends on how
        /// ReportCommon.SelectOldIndex handles that index.
        /// </summary>
        public void LoadBrGridData(string atypeid)
        {          
            PageParams["parid"] = atypeid;
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageIndex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
            });
        }

        /// <summary>
        /// 查询商品
        /// </summary>
        internal void DoQueryPtype(object sender, EventArgs e)
        {
            // The Ok handler copies the goods dialog's parameters over PageParams and then loads
            // in "ALL" mode. That mode hides the tree board and shows the Filter button on the
            // next bind.
            GoodsDialogAction action = new GoodsDialogAction();
            action.Form.Ok += (serder1, e1) =>
            {
                ClearFilters();
                action.PageParams.CopyTo(PageParams);
                LoadBrGridData("ALL");
            };
            action.ExecuteModal();
        }
        /// <summary>
        /// Resets every server-side filter key to its empty state so that an old filter is not
        /// carried into a new query.
        /// </summary>
        private void ClearFilters()
        {
            PageParams["cname"] = "";
            PageParams["cvalue"] = "";
            PageParams["isnumber"] = "0";
            PageParams["values"] = "";
            PageParams["minvalue"] = "";
            PageParams["maxvalue"] = "";
        }

        /// <summary>
        /// 选择仓库
        /// </summary>
        internal void DoChooseKtype(object sender, EventArgs e)
        {
            // The selector control is passed through Form.Tag so the generic base-type picker
            // knows to list warehouses in "kstop" mode, starting from root "00000".
            TcBasePageAction action = new TcBasePageAction();
            //转换控件
            GraspXWSelectorEdit control = new GraspXWSelectorEdit();
            control.TypeName = "ktype";
            control.ModeName = "kstop";
            action.Form.Tag = control;
            //设置业务参数
            action.PageParams["basetype"] = "k";
            action.PageParams["parid"] = "00000";
            action.PageParams["flag"] = false;
            action.PageParams["havqty"] = false;
            action.PageParams["modename"] = "kstop";
            action.PageParams["ktypeid"] = string.Empty;

            action.Form.Ok += (sender1, e1) =>
            {
                ClearFilters();
                // rows[0] assumes the picker returned at least one selected row.
                IHashObjectList rows = (action.Form.Action as TcBasePageAction).ReturnRowDataList;
                PageParams["ktypeid"] = (rows[0].GetValue<string>("ktypeid")).ToString();
                // The warning filters are zeroed, and the grid reloads using the "ptypeid"
                // currently held in PageParams as the parent.
                PageParams["warnup"] = 0;
                PageParams["warndown"] = 0;
                LoadBrGridData(PageParams.GetValue<string>("ptypeid"));
                // An empty warehouse id is looked up as "00000" so that the label still gets a
                // cached name.
                MainForm.FindControl<TextLabel>("Ktype").Text = (AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", PageParams.GetValue<string>("ktypeid") == "" ? "00000" : PageParams.GetValue<string>("ktypeid"), "kfullname")).ToString();                
            };
            action.ExecuteModal();
        }
        /// <summary>
        /// 报警设置
        /// </summary>
        internal void DoWarnSet(object sender, EventArgs e)
        {
            // If no grid row passes CheckGridRow, nothing happens. This is also the path taken by
            // the keyboard and by double-clicks.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
            {
                return;
            }
            AppUtilsClient.CheckActiveThrowMessage();

            IHashObject row = MainForm.Grid.SelectedRowData;
            // A row with sonnum > 0 is a category. Setting limits on it applies to a whole group,
            // so the user must confirm first. For a leaf product the dialog opens directly.
            if (row.GetValue<int>("sonnum") > 0)
            {
                string message = "是否对某类商品设置库存上下限";
                GraspMessageBox.Confirm(message, delegate(bool ok)
                {
                    if (!ok) return;
                    WarnSet();
                });
                return;
            }
            WarnSet();
        }

        private void WarnSet() {
            // The row is captured before the dialog opens. The Ok handler therefore saves against
            // the product that was selected when the user clicked, even if the selection changes
            // afterwards.
            IHashObject row = MainForm.Grid.SelectedRowData;
            int sonnum = row.GetValue<int>("sonnum");
            SetWarnlimitAction action = new SetWarnlimitAction();
            // Category rows start the dialog at 0/0, while leaf rows start with their current
            // limits. For example, a product with warnup 50 and warndown 10 opens showing 50 and
            // 10.
            action.PageParams["warnup"] = sonnum > 0 ? 0 : row.GetValue<decimal>("warnup");
            action.PageParams["warndown"] = sonnum > 0 ? 0 : row.GetValue<decimal>("warndown");
            action.PageParams["title"] = (MainForm.FindControl<TextLabel>("Ktype").Text) + "报警设置";
            action.Form.Ok += (sender1, e1) =>
            {
                ClearFilters();
                // A fresh hash is used here, so only the dialog values plus product, warehouse and
                // operator are sent to InsertWarn, not the page's filter keys.
                IHashObject pageparams = new HashObject();
                action.PageParams.CopyTo(pageparams);
                string ptypeid = (row.GetValue<string>("ptypeid"));
                pageparams["ptypeid"] = ptypeid;
                pageparams["ktypeid"] = PageParams.GetValue<string>("ktypeid");
                pageparams["operator"] = UserInfo.UserID;

                Service.InsertWarn(pageparams, result =>
                {
                    // A nonzero result is treated as a database failure (FZInsertWarn gives 0 on
                    // success, as UpDownWarnSetupService reads it). After success the page
                    // reloads at the parent of the edited product so the row stays in view.
                    UIUtils.CheckError(result != 0, "不能进行数据库操作,请检查");
                    //获取父级
                    LoadBrGridData(CarpaClient.Common.ReportCommon.GetParentId(ptypeid));
                });
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 库存上下限智能创建计算
        /// </summary>
        internal void DoCreateWarn(object sender, EventArgs e)
        {
            // Same row check as DoWarnSet, but there is no category confirmation: the formula
            // applies to whatever row is selected.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
            {
                return;
            }
            AppUtilsClient.CheckActiveThrowMessage();
           
            IHashObject row = MainForm.Grid.SelectedRowData;
            FormulaSetAction action = new FormulaSetAction();
            //2为公式设置库存上下限
            action.PageParams["FormulaComde"] = 2;
            action.Form.Ok += (serder1, e1) =>
            {
                ClearFilters();
                string ptypeId = row.GetValue<string>("ptypeid");
                // The selected product id is sent to the server inside PageParams as "rowindexid".
                PageParams["rowindexid"] = ptypeId;
                //设置公式配置表。
                var ConfigNo = SysData.GetSysData("updownwarningcreatorconfig").ToString();
                // In "ALL" mode no grid data is sent (null). Otherwise the current grid contents
                // from SaveData go with the request. The same choice is repeated for BountBuild in
                // Ask.
                var result = Service.ModifyData(PageParams, ConfigNo, PageParams.GetValue<string>("parid", "") == "ALL" ? null : MainForm.Grid.SaveData());
                // Result codes: 0 reloads at the product's parent, -1 stops silently, and -2
                // reports a base-value error. Any other code carries two per-row problem lists
                // that Ask walks through.
                var code = result.GetValue<int>("code");
                if (code == 0)//成功
                {
                    LoadBrGridData(CarpaClient.Common.ReportCommon.GetParentId(ptypeId));
                    return;
                }
                if (code == -1)//取消
                {
                    return;
                }
                if (code == -2)//webservice error
                {
                    UIUtils.CheckError(true, ("获取计算基数时出错！可能是以下原因：1、数据库访问错误；2、基数值超出范围。"));
                    return;
                }
                IList erroy1 = result.GetValue<IList>("erroy1");
                IList erroy2 = result.GetValue<IList>("erroy2");
                Ask(0, erroy1, erroy2);
            };
            action.ExecuteModal();
        }
        /// <summary>
        /// Controls whether Ask prompts about rows whose upper limit is not above the lower limit.
        /// Choosing "No" turns it off for the rest of one run, and it is reset after the build.
        /// </summary>
        private bool isAsk = true;
        /// <summary>
        /// Walks both lists in parallel from index i, so erroy2 must be at least as long as erroy1.
        /// A non-empty entry in erroy1 reports a formula error for that product. A non-empty entry
        /// in erroy2 asks the user what to do, and the walk resumes from the answer callback
        /// instead of the loop.
        /// </summary>
        public void Ask(int i, IList erroy1, IList erroy2)
        {
            while (i<erroy1.Count)
            {
                if (erroy1[i].ToString() != "")
                {
                    string ptypeid_erroy1 = erroy1[i].ToString();
                    UIUtils.CheckError(true, string.Format("商品\"{0}\"（编号\"{1}\"）的库存上下限在应用设置公式后发生错误！请修改公式或者过滤掉该商品！", (AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid_erroy1, "pfullname")).ToString(), (AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid_erroy1, "pusercode")).ToString()));
                }
                // When a prompt is shown, the loop exits by return and continues asynchronously
                // through Ask(i + 1). Only the branch that finishes the loop reaches BountBuild.
                if (erroy2[i].ToString() != "" && isAsk)//需提示
                {
                    string ptypeid_erroy2 = erroy2[i].ToString();
                    string msg2 = string.Format("商品\"{0}\"（编号\"{1}\"）库存上限应大于库存下限！\r\n“是”，继续并提示（跳过该行）\r\n“否”，继续而不再提示（跳过该行）\r\n“取消”，取消计算。", (AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid_erroy2, "pfullname")).ToString(), (AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid_erroy2, "pusercode")).ToString());
                    // Answer 0 continues and keeps prompting, answer 1 continues without further
                    // prompts, and any other answer ends the run without building.
                    string[] msg = { "是(Y)", "否(N)", "取消(C)" };
                    bool msg_flag = true;
                    GraspMessageBox.Ask(msg2, msg, msg_flag, delegate(int value)
                    {
                        if (value == 0)//是、继续并提示
                        {
                            Ask(i + 1, erroy1, erroy2);
                            return;
                        }
                        if (value == 1)//否、继续并不再提示
                        {
                            isAsk = false;
                            Ask(i + 1, erroy1, erroy2);
                            return;
                        }
                        return;//取消
                    });
                    return;
                }
                i++;
            }
            // Reached only after every index has been passed. For example, with erroy1 ["",""] and
            // erroy2 ["","p2"], index 1 prompts; answering Yes calls Ask(2), which skips the loop
            // and builds.
            var ConfigNo = SysData.GetSysData("updownwarningcreatorconfig").ToString();
            Service.BountBuild(PageParams, ConfigNo, PageParams.GetValue<string>("parid", "") == "ALL" ? null : MainForm.Grid.SaveData());
            isAsk = true;
            // Reloads at the parent of the row that is selected now, falling back to "00000" when
            // the row has no "ptypeid".
            LoadBrGridData(CarpaClient.Common.ReportCommon.GetParentId(MainForm.Grid.SelectedRowData.GetValue<string>("ptypeid", "00000")));
        }

        /// <summary>
        /// 键盘
        /// </summary>
        internal void DoKeyDown(object sender, KeyEventArgs e)
        {
            // Either of the two key codes opens the same warning-setting flow as the button,
            // including the category confirmation.
            int key = e.PlatformKeyCode;
            if (key == 32 || key == 13)
            {
                DoWarnSet(sender, e);
            }
        }
        /// <summary>
        /// 页面数据准备
        /// </summary>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // Runs before every bind, so each reload brings the board, the close/back text and the
            // filter mode back into line with the current "parid".
            IsShowTree();
            IsShowBack();
            IsServerFilter();           
        }

        public void IsShowBack()
        {
             // Reads the key named by ParentIdParam, which InitPage sets to "parid", and defaults
             // to "00000" when it is absent.
             string parentid = PageParams.GetValue<string>(MainForm.Grid.ParentIdParam, "00000");
             // The button reads "Back" only inside a subcategory. For example, "00012" shows Back,
             // while "", "00000" or "ALL" shows Close.
             bool show = parentid != "" && parentid != "00000" && parentid != "ALL";
            MainForm.Close.Text = show ? "返回(C)" : "关闭(C)";
        }
        internal void DoLoaded(object sender, EventArgs e)
        {
            // Turns off the grid's built-in base-info filtering, distributing, grouping and
            // collapsing for this page, then fills the warehouse label using the same
            // empty-to-"00000" fallback as DoChooseKtype.
            MainForm.Grid.AllowBaseInfoFilter = false;
            MainForm.Grid.AllowDistributing = false;
            MainForm.Grid.AllowGrouping = false;
            MainForm.Grid.AllowCollapse = false;
            MainForm.FindControl<TextLabel>("Ktype").Text = (AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", PageParams.GetValue<string>("ktypeid") == "" ? "00000" : PageParams.GetValue<string>("ktypeid"), "kfullname")).ToString();
        }
        /// <summary>
        /// 双击
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            // Category rows are ignored by this handler, so only leaf products open the limit
            // dialog on double-click.
            if (MainForm.Grid.SelectedRowData.GetValue<int>("sonnum") > 0)
            {
                return;
            }
            DoWarnSet(sender, e);
        }
        public override void IsShowTree()
        {
            // The category board is shown only while browsing the tree, meaning any "parid" other
            // than "ALL".
            bool show = this.PageParams.GetValue<string>("parid") != "ALL";
            ReportCommon.IsShowBoard(MainForm, show);
        }
        /// <summary>
        /// 查询按钮是否显示，搜索框是否有效
        /// </summary>
        public void IsServerFilter()
        {
            // In "ALL" mode the server-side Filter button replaces the grid's own screening. When
            // the tree is being browsed, the server filter keys are cleared so they cannot narrow
            // the tree results.
            bool show = this.PageParams.GetValue<string>("parid") == "ALL";
            if (show)
            {
                Form.FindControl<GraspButton>("Filter").IsVisible = true;
                MainForm.Screening.IsVisible = false;
                MainForm.Grid.AllowFilter = false;

            }
            else
            {
                ClearFilters();
                Form.FindControl<GraspButton>("Filter").IsVisible = false;
                MainForm.Screening.IsVisible = true;
                MainForm.Grid.AllowFilter = true;
            }
        }
        /// <summary>
        /// 查询按钮DoFilter
        /// </summary>
        internal void DoFilter(object sender, EventArgs e)
        {
            FilterBoxAction action = new FilterBoxAction();
            IList itemlist = new ArrayList();

            // Each entry maps a display name to a field, and "isnumber" 1 marks the two limit
            // columns as numeric so range values apply to them.
            IHashObject item = new HashObject();
            item["cname"] = "商品编号";
            item["cvalue"] = "pusercode";
            item["isnumber"] = 0;
            itemlist.Add(item);

            item = new HashObject();
            item["cname"] = "商品全名";
            item["cvalue"] = "pfullname";
            item["isnumber"] = 0;
            itemlist.Add(item);

            item = new HashObject();
            item["cname"] = "库存上限";
            item["cvalue"] = "warnup";
            item["isnumber"] = 1;
            itemlist.Add(item);

            item = new HashObject();
            item["cname"] = "库存下限";
            item["cvalue"] = "warndown";
            item["isnumber"] = 1;
            itemlist.Add(item);

            action.Form.ColumnName.DataSource = itemlist;
            // The dialog is bound to PageParams itself, so it opens showing the current filter
            // values.
            action.Form.DataSource = PageParams;
            action.Form.Ok += (sender1, e1) =>
            {
                action.PageParams.CopyTo(PageParams);
                // Reloads under the current "parid", which keeps the view the user was filtering.
                LoadBrGridData(PageParams.GetValue<string>("parid"));
            };

            action.ExecuteModal();
        }
        #region InitPage
        /// <summary>
        /// Creates the warehouse label and the five buttons. Each control is registered in
        /// Form.Controls, which lets FindControl("Ktype") and FindControl("Filter") locate it
        /// later. The Filter button starts hidden until IsServerFilter shows it.
        /// </summary>
        protected override void InitPage()
        {
            MainForm.Grid.ShowFooter = false;

            Form.Title = "库存上下限报警设置";
            MainForm.PageTitle.Text = Form.Title;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.Grid.PagerShowPageSize = false;

            TextLabel ktype = new TextLabel()
            {
                Name = "Ktype",
                Width = 150,
                Label = "仓    库："
            };
            Form.Controls.Add(ktype);
            MainForm.SecondLeft.Items.Add(ktype);

            //商品查询
            GraspButton queryPtype = new GraspButton()
            {
                Text = "查询商品",
                Name = "QueryPtype"

            };
            queryPtype.Click += DoQueryPtype;
            Form.Controls.Add(queryPtype);
            MainForm.BottomLeft.Items.Add(queryPtype);
            //选择仓库
            GraspButton chooseKtype = new GraspButton()
            {
                Text = "选择仓库",
                Name = "ChooseKtype"

            };
            chooseKtype.Click += DoChooseKtype;
            Form.Controls.Add(chooseKtype);
            MainForm.BottomLeft.Items.Add(chooseKtype);

            GraspButton warnSet = new GraspButton()
            {
                Text = "报警设置",
                Name = "WarnSet"

            };
            warnSet.Click += DoWarnSet;
            Form.Controls.Add(warnSet);
            MainForm.BottomLeft.Items.Add(warnSet);

            GraspButton createWarn = new GraspButton()
            {
                Text = "上下限生成",
                Width = 80,
                Name = "CreateWarn"

            };
            createWarn.Click += DoCreateWarn;
            Form.Controls.Add(createWarn);
            MainForm.BottomLeft.Items.Add(createWarn);

            GraspButton filter = new GraspButton()
            {
                Text = "过滤",
                Name = "Filter",
                IsVisible = false
            };
            filter.Click += DoFilter;
            Form.Controls.Add(filter);
            MainForm.BottomLeft.Items.Add(filter);

            MainForm.BaseInfoTreeView.TypeName = "ptypenoserver";
            // ParentIdParam and TypeIdField must be set before any bind, because IsShowBack and
            // LoadBrGridData rely on "parid" and the grid relies on "ptypeid".
            MainForm.Grid.ParentIdParam = "parid";
            MainForm.Grid.TypeIdField = "ptypeid";
            
            CarpaClient.Common.ReportCommon.GetRowDoubleClickId(MainForm);
            CarpaClient.Common.ReportCommon.GetTreeClickId(MainForm);
            CarpaClient.Common.ReportCommon.Back(MainForm);

            // The grid events are attached last, after all controls they look up already exist.
            MainForm.Grid.KeyDown += DoKeyDown;
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.Loaded += DoLoaded;
            MainForm.Grid.RowDoubleClick += DoRowDoubleClick;
        }
        #endregion
    }
}
