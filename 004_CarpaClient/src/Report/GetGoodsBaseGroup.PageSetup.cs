/*
 * Builds the base-info group list page: which buttons, tree and title it shows, and how the grid
 * is wired. InitPage first calls LoadBrGridData, which maps the incoming cmode and type id, picks
 * a grid ConfigID and writes cmode, oldmode and sztypeid into Form.PageParams. InitPage then sets
 * the title and tree visibility, adds toolbar buttons whose visibility depends on cmode,
 * OrderFlag, system flags and operator limits, and subscribes the grid and tree events. It ends
 * with ColumnsDisplay and base.Initialize. DoSLInfo opens a second instance of the same page in
 * "SL" mode, filtered to the selected row's ktypeid, and MainForm_Loaded defers SetPage until the
 * form has loaded.
 */
using System;
using System.Collections.Generic;
using CarpaServer.Report.Proxy;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient;
using Carpa.Silverlight;
using CarpaClientScheme.Report;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using GraspControls;

namespace CarpaClient.Report
{
    /// <summary>
    /// 基础资料货品类别资料组主界面
    /// </summary>
    public partial class GetGoodsBaseGroup : ReportPage<GetBaseGroupServiceProxy>
    {
        /// <summary>
        /// 初始化各项界面格式
        /// </summary>
        protected override void InitPage()
        {
            // Runs before the other steps so the grid ConfigID and the mapped mode and type id are
            // written into Form.PageParams first; when "sztypeid" is absent the root id "00000" is
            // used.
            LoadBrGridData(PageParams.GetValue<String>("sztypeid", "00000"));
            String cmode = PageParams.GetValue<String>("cmode");

            HSpacer hs0 = new HSpacer();
            hs0.Width = 20;
            this.MainForm.FirstLeft.Items.Insert(0, hs0);

            String oldmode = PageParams.GetValue<String>("oldmode");
            if (SysData.FINANCE)
            {
                // In finance mode the title is converted from the account type; otherwise the
                // generic page title for oldmode is used.
                Form.Title = GetBasicInformation.CovAtypeToAcName(oldmode);
            }
            else
            {
                Form.Title = GetBasicInformation.GetPageTitle(oldmode);
            }
            // The printed report name is the trimmed title with the "表" suffix appended.
            this.MainForm.PrintReport.ReportName = Form.Title.Trim() + "表";
            this.MainForm.PageTitle.Text = Form.Title;

            //根据类型显示树形还是下拉框
            this.MainForm.BaseInfoTreeView.IsVisible = true;
            this.MainForm.BaseInfoTreeSpacer.IsVisible = true;
            // The tree is shown by default and hidden only for these flat modes, which have no
            // category hierarchy to browse.
            if (cmode == "M" || cmode == "XJ" || cmode == "Z" || cmode == "S" || cmode == "FM" || cmode == "ZC" ||
              cmode == "FD" || cmode == "FDC" || cmode == "FDU" || cmode == "KW" || cmode == "SL")
            {
                this.MainForm.BaseInfoTreeView.IsVisible = false;
                this.MainForm.BaseInfoTreeSpacer.IsVisible = false;
            }
            HSpacer hs = new HSpacer();
            hs.Width = 20;
            this.MainForm.SecondLeft.Items.Add(hs);
            // Only the "SL" page shows which warehouse it belongs to; the name is the "kfullname"
            // field of the cached "ktype" record for slktypeid, and an empty id is passed when the
            // parameter is missing.
            if (cmode == "SL")
            {
                Label l = new Label();
                l.Label = "所属仓库：";
                l.Text = AppUtilsClient.GetBaseInfoCacheKeyStringValue(
                    "ktype", PageParams.GetValue<String>("slktypeid", String.Empty), "kfullname");
                this.MainForm.Controls.Add(l);
                this.MainForm.SecondLeft.Items.Add(l);
            }
            Button buttonShow = new Button();
            buttonShow.Text = "分类路径";
            buttonShow.Name = "GoodsPath";
            buttonShow.Width = 65;
            buttonShow.Click += new EventHandler(DoGetGoodsPath);
            this.MainForm.Controls.Add(buttonShow);
            this.MainForm.SecondLeft.Items.Add(buttonShow);
            // The category path button and the label that follows it are hidden in "XJ" and "SL"
            // modes.
            if (cmode == "XJ" || cmode == "SL")
            {
                buttonShow.IsVisible = false;
            }

            HSpacer hs2 = new HSpacer();
            hs2.Width = 5;
            this.MainForm.SecondLeft.Items.Add(hs2);
            Label lb = new Label();
            // The label is named "ClassPath" so other handlers can find it by name and fill in the
            // path text.
            lb.Name = "ClassPath";
            this.MainForm.Controls.Add(lb);
            this.MainForm.SecondLeft.Items.Add(lb);
            if (cmode == "XJ" || cmode == "SL")
            {
                lb.IsVisible = false;
            }

            Button buttonNewadd = new Button();
            buttonNewadd.Text = "空白新增";
            buttonNewadd.Name = "NewAdd";
            buttonNewadd.Width = 65;
            buttonNewadd.Click += new EventHandler(DoNewAdd);
            this.MainForm.Controls.Add(buttonNewadd);
            this.MainForm.BottomLeft.Items.Add(buttonNewadd);

            Button buttonCapyadd = new Button();
            buttonCapyadd.Text = "复制新增";
            buttonCapyadd.Name = "CapyAdd";
            buttonCapyadd.Width = 65;
            buttonCapyadd.Click += new EventHandler(DoCopyAdd);
            this.MainForm.Controls.Add(buttonCapyadd);
            this.MainForm.BottomLeft.Items.Add(buttonCapyadd);
            // Copy-add is hidden for modes "C" and "XJ"; blank add stays available in every mode
            // except the read-only "FDU" case handled at the end.
            if (cmode == "C" || cmode == "XJ")
            {
                buttonCapyadd.IsVisible = false;
            }

            Button buttonModify = new Button();
            buttonModify.Text = "修改";
            buttonModify.Name = "Modify";
            buttonModify.Width = 65;
            buttonModify.Click += new EventHandler(DoModify);
            this.MainForm.Controls.Add(buttonModify);
            this.MainForm.BottomLeft.Items.Add(buttonModify);
            // A second "Mod" button wired to DoMod is created hidden, next to the visible "Modify"
            // button.
            GraspButton buttonMod = new GraspButton();
            buttonMod.Text = "修改";
            buttonMod.Name = "Mod";
            buttonMod.IsVisible = false;
            buttonMod.Click += new EventHandler(DoMod);
            this.MainForm.Controls.Add(buttonMod);
            this.MainForm.BottomLeft.Items.Add(buttonMod);
            

            Button buttonDelete = new Button();
            buttonDelete.Text = "删除Del";
            buttonDelete.Name = "Delete";
            buttonDelete.Width = 65;
            buttonDelete.Click += new EventHandler(DoDelete);
            this.MainForm.Controls.Add(buttonDelete);
            this.MainForm.BottomLeft.Items.Add(buttonDelete);

            Button buttonClassify = new Button();
            buttonClassify.Text = "新增下级";
            buttonClassify.Name = "Classify";
            buttonClassify.Width = 65;
            buttonClassify.Click += new EventHandler(DoClassify);
            this.MainForm.Controls.Add(buttonClassify);
            this.MainForm.BottomLeft.Items.Add(buttonClassify);
            // Adding a sub-category is offered only for modes P, B, K, E, A, F, C, D, R and PP;
            // every other mode hides it.
            if ((cmode != "P") && (cmode != "B") && (cmode != "K") && (cmode != "E") && (cmode != "A") && (cmode != "F")
                  && (cmode != "C") && (cmode != "D") && (cmode != "R") && (cmode != "P") && (cmode != "PP"))
            {
                buttonClassify.IsVisible = false;
            }

            Button buttonListview = new Button();
            buttonListview.Text = "列表";
            buttonListview.Name = "ListShow";
            buttonListview.Width = 65;
            buttonListview.Click += new EventHandler(DoListShow);
            this.MainForm.Controls.Add(buttonListview);
            this.MainForm.BottomLeft.Items.Add(buttonListview);
            // The list-view button uses the same mode list as the sub-category button.
            if ((cmode != "P") && (cmode != "B") && (cmode != "K") && (cmode != "E") && (cmode != "A") && (cmode != "F")
                  && (cmode != "C") && (cmode != "D") && (cmode != "R") && (cmode != "P") && (cmode != "PP"))
            {
                buttonListview.IsVisible = false;
            }

            Button buttonStopByUse = new Button();
            buttonStopByUse.Text = "启用";
            buttonStopByUse.Name = "Stopuse";
            buttonStopByUse.Width = 65;
            buttonStopByUse.Click += new EventHandler(DoStopuse);
            // The enable/stop button starts disabled and is visible only for modes P, B, K, E, D,
            // R and SL.
            buttonStopByUse.IsEnabled = false;
            this.MainForm.Controls.Add(buttonStopByUse);
            this.MainForm.BottomLeft.Items.Add(buttonStopByUse);
            if ((cmode != "P") && (cmode != "B") && (cmode != "K") && (cmode != "E") && (cmode != "D") && (cmode != "R")&& (cmode != "SL"))
            {
                buttonStopByUse.IsVisible = false;
            }

            Button buttonquery = new Button();
            buttonquery.Text = "查询";
            buttonquery.Name = "Query";
            buttonquery.Width = 65;
            buttonquery.Click += new EventHandler(DoQuery);
            this.MainForm.Controls.Add(buttonquery);
            this.MainForm.BottomLeft.Items.Add(buttonquery);
            // Query is shown only for modes "P" and "B".
            if (cmode != "P" && cmode != "B")
            {
                buttonquery.IsVisible = false;
            }
            GraspButton buttonBatchMod = new GraspButton();
            // Mode "P" gets the goods batch-modify caption; every other mode, in practice "B",
            // gets the unit batch-modify caption.
            buttonBatchMod.Text = cmode == "P" ? "商品信息批量修改" : "单位信息批量修改";
            buttonBatchMod.Name = "BatchMod";
            buttonBatchMod.Click += new EventHandler(DoBatchMod);
            buttonBatchMod.IsVisible = false;
            this.MainForm.Controls.Add(buttonBatchMod);
            this.MainForm.BottomLeft.Items.Add(buttonBatchMod);
            // Batch modify appears only for "P" or "B" and only when the page is not in sort mode
            // (OrderFlag missing or false).
            if (cmode == "P" || cmode == "B")
            {
                if (!PageParams.GetValue<Boolean>("OrderFlag", false))
                {
                    buttonBatchMod.IsVisible = true;
                }
            }
            GraspButton buttonSLInfo = new GraspButton();
            buttonSLInfo.Text = "货位信息";
            buttonSLInfo.Name = "SLInfo";
            buttonSLInfo.IsVisible = false;
            buttonSLInfo.Click += new EventHandler(DoSLInfo);
            this.MainForm.Controls.Add(buttonSLInfo);
            this.MainForm.BottomLeft.Items.Add(buttonSLInfo);            
            // Location info is shown only in warehouse mode "K" when stock locations are in use
            // and TraDevVersion is not 2.
            if (cmode == "K" && SysCon.UseStockLocation && SysData.TraDevVersion != 2)
            {
                buttonSLInfo.IsVisible = true;
            }
            Button buttonOrder = new Button();
            // The sort button caption comes from oldmode, so modes A1 to A5 get their own sort
            // name rather than the one for "A".
            buttonOrder.Text = GetBasicInformation.GetOrderName(PageParams.GetValue<String>("oldmode"));
            buttonOrder.Name = "ModifyOrder";
            buttonOrder.Click += new EventHandler(DoModifyOrder);
            this.MainForm.Controls.Add(buttonOrder);
            this.MainForm.BottomRightLeft.Items.Add(buttonOrder);
            if (cmode == "F" || cmode == "C" || cmode == "XJ")
            {
                buttonOrder.IsVisible = false;
            }

            // In sort mode the page hides the sort button, resets OrderFlags and OrderNo, takes
            // the sort name as the form title, and supplies row numbers through DoGetRowNo.
            if (PageParams.GetValue<Boolean>("OrderFlag", false))
            {
                OrderFlags = false;
                OrderNo = 0;
                buttonOrder.IsVisible = false;
                this.MainForm.Title = GetBasicInformation.GetOrderName(PageParams.GetValue<String>("oldmode"));
                this.MainForm.PageTitle.Text = Form.Title;
                this.MainForm.Grid.GetRowNo +=new EventHandler<DataGridGetRowNoEventArgs>(DoGetRowNo);
            }

            // Move up, move down and save order are added only when the sort button ended up
            // hidden outside F, C and XJ. For example, cmode "P" with OrderFlag true hides the
            // sort button at the block above, so these three buttons appear and the bottom-left
            // row is hidden; with OrderFlag false the sort button stays visible and none are
            // added.
            if (cmode != "F" && cmode != "C" && cmode != "XJ" && !buttonOrder.IsVisible)
            {
                Button buttonUp = new Button();
                buttonUp.Text = "上移";
                buttonUp.Name = "MoveUp";
                buttonUp.Width = 65;
                buttonUp.Click += new EventHandler(DoMoveUp);
                this.MainForm.Controls.Add(buttonUp);
                this.MainForm.BottomRightLeft.Items.Add(buttonUp);

                Button buttonDown = new Button();
                buttonDown.Text = "下移";
                buttonDown.Name = "MoveDown";
                buttonDown.Width = 65;
                buttonDown.Click += new EventHandler(DoMoveDown);
                this.MainForm.Controls.Add(buttonDown);
                this.MainForm.BottomRightLeft.Items.Add(buttonDown);

                Button buttonSave = new Button();
                buttonSave.Text = "保存排序";
                buttonSave.Name = "SaveOrder";
                buttonSave.Width = 65;
                buttonSave.Click += new EventHandler(DoSaveOrder);
                this.MainForm.Controls.Add(buttonSave);
                this.MainForm.BottomRightLeft.Items.Add(buttonSave);
                this.MainForm.BottomLeft.IsVisible = false;
            }

            // The grid passes the parent id as "sztypeid" and reads the type id from the field
            // chosen for this mode.
            this.MainForm.Grid.ParentIdParam = "sztypeid";
            this.MainForm.Grid.TypeIdField = GetBasicInformation.GetBaseTypeId(cmode);

            //整体回传
            ReportCommon.ForBack(this.MainForm, false, string.Empty, string.Empty);
            // Tree, grid and form events are subscribed here, after all buttons exist, so the
            // handlers can look controls up by name.
            this.MainForm.BaseInfoTreeView.AfterTreeNodeToggleExpanded += new EventHandler<AfterTreeNodeToggleExpandedEventArgs>(BaseInfoTreeView_AfterTreeNodeToggleExpanded);
            this.MainForm.BaseInfoTreeView.TreeNodeDataSoureLoaded += new EventHandler(TreeNodeDataSoureLoaded);
            this.MainForm.BaseInfoTreeView.TreeNodeClick += new EventHandler(BaseInfoTreeView_TreeNodeClick);
            this.MainForm.Close.Click += new EventHandler(DoGoBack);
            this.MainForm.Grid.RowDoubleClick += new EventHandler(DoChangeView);
            this.MainForm.Grid.CellClick += new EventHandler<DataGridCellClickEventArgs>(DoCellClick);
            this.MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforDataBind);
            this.MainForm.Grid.SelectionChanged += new EventHandler(DoSelectionChanged);
            this.MainForm.Grid.AfterDataBind += new EventHandler(DoAfterDataBind);
            this.MainForm.Loaded += new EventHandler(MainForm_Loaded);
            this.MainForm.Grid.KeyDown += new KeyEventHandler(DoKeyDown);
            this.MainForm.Grid.ShowFooter = false;
            IDictionary<string, string> basetype = GetBasicInformation.GetBaseType();
            // The tree type name is looked up by oldmode; a mode missing from the dictionary gets
            // an empty name, and the flat modes skip this step.
            if (cmode != "M" && cmode != "Z" && cmode != "S" && cmode != "FM" && cmode != "ZC" &&
                cmode != "FD" && cmode != "FDC" && cmode != "FDU" && cmode != "KW" && cmode != "SL")
            {
                this.MainForm.BaseInfoTreeView.TypeName = basetype.ContainsKey(PageParams.GetValue<String>("oldmode")) ? basetype[PageParams.GetValue<String>("oldmode")] : string.Empty;
            }

            // Column display is set before base.Initialize; the popup menu handler is attached
            // only after initialization.
            ColumnsDisplay();
            base.Initialize();
            this.MainForm.Grid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(DoPopopMenuLoaded);
            //无权限查看隐藏单价相关字段
            if (cmode == "P" && !LimitUtils.Limit(373, OperatorLimit.LOOK, 0))
            {
                // In goods mode, an operator without view permission 373 has the price-related
                // columns in priceNameList masked in the grid.
                ReportCommon.ReplaceToMack(this.MainForm.Grid, priceNameList);
            }
            // Outside finance mode, "FDU" is view only: the grid is read-only, double-click no
            // longer opens a record, and add, copy, modify and delete are hidden. Removing a new
            // delegate works because C# matches delegates by target and method.
            if (cmode == "FDU" && !SysData.FINANCE)
            {
                this.MainForm.Grid.IsReadOnly = true;
                this.MainForm.Grid.RowDoubleClick -= new EventHandler(DoChangeView);
                buttonNewadd.IsVisible = false;
                buttonCapyadd.IsVisible = false;
                buttonModify.IsVisible = false;
                buttonDelete.IsVisible = false;
            }
        }

        /// <summary>
        /// 启动货位具体信息界面
        /// </summary>
        private void DoSLInfo(object sender, EventArgs e)
        {
            // Nothing happens when no row is selected or the row has no ktypeid.
            if (this.MainForm.Grid.SelectedRowData == null) return;

            String ktypeid = this.MainForm.Grid.SelectedRowData.GetValue<String>("ktypeid", "");
            if (String.IsNullOrEmpty(ktypeid)) return;

            // The limit check for permission 852 is called with the view flag before the location
            // page opens.
            LimitUtils.Limit(852, OperatorLimit.LOOK, 1);

            // A fresh instance of this page is opened as an MDI child in "SL" mode at the root id
            // "00000", with oldmode also "SL" so the title and sort name follow that mode.
            GetGoodsBaseGroup report = new GetGoodsBaseGroup();
            report.PageParams["cmode"] = "SL";
            report.PageParams["oldmode"] = report.PageParams["cmode"];
            report.PageParams["sztypeid"] = "00000";
            report.PageParams["operatorid"] = UserInfo.UserID;
            report.PageParams["slktypeid"] = ktypeid;
            // The extra filter is built as text, with each single quote in the id doubled so the
            // value stays inside the quoted literal; for example O'1 becomes 'O''1'.
            report.PageParams["custom1"] = "and ktypeid = '" + ktypeid.Replace("'", "''") + "'";
            report.ExecuteMDI();
        }

        /// <summary>
        /// 主窗体加载完毕
        /// </summary>
        private void MainForm_Loaded(object sender, EventArgs e)
        {
            // SetPage is deferred until the main form has finished loading.
            SetPage();
        }
        /// <summary>
        /// 载入基础资料搜索条码下的网格表数据
        /// </summary>
        /// <param name="aTypeId"></param>
        private void LoadBrGridData(String aTypeId)
        {
            // The caller's original mode is captured before the switch so it can be stored as
            // oldmode while cmode is mapped.
            String oldmode = PageParams.GetValue<String>("cmode");
            // The current parent id is remembered under "ParidCur" as given, before any default is
            // substituted.
            PageParams["ParidCur"] = aTypeId;//记住当前父类ID
            String sztypeid = aTypeId;
            String cmode = PageParams.GetValue<String>("cmode");
            // Modes A1 to A5 all become "A" but each selects its own grid ConfigID; every other
            // mode passes through unchanged.
            switch (cmode)
            {
                case "A1":
                    cmode = "A";
                    this.MainForm.Grid.ConfigID = 390;
                    break;
                case "A2":
                    cmode = "A";
                    this.MainForm.Grid.ConfigID = 524;
                    // For A2 to A5, an id shorter than the ten-character default is replaced by
                    // that default. For example, the root "00000" (5 characters) becomes
                    // "0000100002" here, while a deeper id such as "000010000200001" is kept.
                    sztypeid = (aTypeId.Length < "0000100002".Length) ? "0000100002" : aTypeId;
                    break;
                case "A3":
                    cmode = "A";
                    this.MainForm.Grid.ConfigID = 525;
                    sztypeid = (aTypeId.Length < "0000100004".Length) ? "0000100004" : aTypeId;
                    break;
                case "A4":
                    cmode = "A";
                    this.MainForm.Grid.ConfigID = 526;
                    sztypeid = (aTypeId.Length < "0000300003".Length) ? "0000300003" : aTypeId;
                    break;
                case "A5":
                    cmode = "A";
                    this.MainForm.Grid.ConfigID = 527;
                    sztypeid = (aTypeId.Length < "0000400003".Length) ? "0000400003" : aTypeId;
                    break;
                default:
                    break;
            }
            // The mapped mode, the original mode and the possibly defaulted type id are written
            // back for the grid query and for InitPage.
            Form.PageParams["cmode"] = cmode;
            Form.PageParams["oldmode"] = oldmode;
            Form.PageParams["sztypeid"] = sztypeid;
        }
    }
}
