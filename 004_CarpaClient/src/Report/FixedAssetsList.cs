/*
 * Shows a paged grid of fixed assets in one of five layouts chosen by the integer "mode" page
 * parameter (0 opening balances, 1 additions, 2 asset list, 3 impairment, 4 changes), and opens
 * the asset card, impairment and change pages from its buttons. The mode picks the grid
 * configuration and columns in AppendGridColumns; in InitPage it sets the title, the permission
 * number kept in limit, and which buttons are shown. Handlers that act on a row read the selected
 * row's fixedassetsid and ask the service whether that asset still exists before opening a page
 * built from the mode. Add, copy, modify and delete first pass a permission check on limit and the
 * open-books rule in CheckIniover. After a modal dialog reports Ok or Closed, or a delete
 * succeeds, the current grid page is reloaded and the earlier row index is selected again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using System.ComponentModel;
using System.Windows;
using CarpaServer.Common.Proxy;
using CarpaServer.Proxy;
using CarpaClientScheme.Report;
using CarpaClient;
using System.Windows.Browser;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;

namespace CarpaClient.Report
{
    /// <summary>
    /// Report page bound to FixedAssetsListServiceProxy; all of its behaviour branches on mode,
    /// which comes from the page parameters rather than from a subclass.
    /// </summary>
    public class FixedAssetsList : CarpaClientScheme.Report.ReportPage<FixedAssetsListServiceProxy>
    {
        /// <summary>
        /// Permission number for the current mode, assigned in InitPage's mode switch and returned
        /// by Limit(); it stays 0 until InitPage runs, or for a mode outside 0 to 4.
        /// </summary>
        private int limit;

        /// <summary>
        /// Read from PageParams on every access with a default of 0, so a page opened without a
        /// "mode" entry behaves as the opening-balance layout.
        /// </summary>
        public int mode
        { 
            get
            {
                return FormatData.GetHashObject<int>(this.PageParams, "mode", 0);
            }
        }

        /// <summary>
        /// Feeds the base report page the same permission number that the handlers below pass to
        /// LimitUtils.Limit.
        /// </summary>
        public override int Limit()
        {
            return limit;
        }

        /// <summary>
        /// The page as a whole is gated by the Search permission; the add, modify and delete rights
        /// are checked separately inside each handler.
        /// </summary>
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Search;
        }

        /// <summary>
        /// Builds the grid columns in display order; the mode-specific columns are spliced in
        /// between the shared ones, so moving an if block changes where its columns appear. For
        /// example, mode 3 gets code, name, spec, department, category, date, original value,
        /// current impairment and comment, with no accumulated depreciation or net value.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            // Each mode uses its own grid configuration ID; for any other value the switch leaves
            // ConfigID unchanged.
            switch (mode)
            { 
                case 0:
                    this.MainForm.Grid.ConfigID = 1092;
                    break;
                case 1:
                    this.MainForm.Grid.ConfigID = 1093;
                    break;
                case 2:
                    this.MainForm.Grid.ConfigID = 1094;
                    break;
                case 3:
                    this.MainForm.Grid.ConfigID = 1095;
                    break;
                case 4:
                    this.MainForm.Grid.ConfigID = 1096;
                    break;
            }
            // Columns shared by every mode: asset code, name, specification, department and asset
            // category.
            IList<Column> gridColumns = new List<Column>();
            gridColumns.Add(HHColumn.TextColumn("固定资产编号", "fixedassetscode", true, true, HorizontalAlignment.Left));
            gridColumns.Add(HHColumn.TextColumn("固定资产名称", "fixedassetsname", true, true, HorizontalAlignment.Left));
            gridColumns.Add(HHColumn.TextColumn("规格型号", "standard", true, true, HorizontalAlignment.Left));
            gridColumns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "所属部门编号,所属部门全名", "dtypeid", true, true, "*@#$%8", false));
            gridColumns.Add(HHColumn.FDtypeColumn("fdusercode,fdfullname", "资产类别编号,资产类别全名", "fixedtypeid", true, true));
            // Only the change layout adds the change-type, use-type and depreciation-method
            // columns here, before the entry date.
            if (mode == 4)
            {
                gridColumns.Add(HHColumn.FDCtypeColumn("fdcusercode,fdcfullname", "", "fixedchangetypeid", true, true));
                gridColumns.Add(HHColumn.FDUtypeColumn("fduusercode,fdufullname", "", "fixeduseofid", true, true));
                gridColumns.Add(new DropDownColumn() { Caption = "折旧方法", DataField = "depreciationmethod", ListItems = "0=不折旧,1=手工折旧,2=平均年限法,3=双倍余额递减法,4=工作量法", IsReadOnly = true});
            }
            // The list layout puts location, use type and change type here, and its
            // depreciation-method column comes after the date instead.
            if (mode == 2)
            {
                gridColumns.Add(HHColumn.TextColumn("存放地点", "location", true, true, HorizontalAlignment.Left));
                gridColumns.Add(HHColumn.FDUtypeColumn("fduusercode,fdufullname", "", "fixeduseofid", true, true));
                gridColumns.Add(HHColumn.FDCtypeColumn("fdcusercode,fdcfullname", "增减方式编号,增减方式全名", "fixedchangetypeid", true, true));                
            }
            gridColumns.Add(HHColumn.DateColumn("入账日期", "date", true, true));
            if (mode == 2)
            {
                gridColumns.Add(new DropDownColumn() { Caption = "折旧方法", DataField = "depreciationmethod", ListItems = "0=不折旧,1=手工折旧,2=平均年限法,3=双倍余额递减法,4=工作量法", IsReadOnly = true});
            }
            gridColumns.Add(HHColumn.TotalColumn("入账原值", "originalvalue", true, true));
            // Accumulated depreciation, and net value further down, are shown in every mode except
            // impairment (3).
            if (mode != 3)
            {
                gridColumns.Add(HHColumn.TotalColumn("累计折旧", "accumulatedepreciation", true, true));
            }
            if (mode == 2)
            {
                gridColumns.Add(HHColumn.TotalColumn("累计减值准备", "impairment", true, true));
            }
            // Modes 2, 3 and 4 each show a different impairment field: mode 2 the accumulated
            // impairment, mode 3 the current-impairment field, mode 4 the "impairment" field under
            // a different caption from mode 2.
            if (mode == 3)
            {
                gridColumns.Add(HHColumn.TotalColumn("减值准备", "curimpairment", true, true));
            }
            if (mode == 4)
            {
                gridColumns.Add(HHColumn.TotalColumn("计提减值准备", "impairment", true, true));
            }
            if (mode != 3)
            {
                gridColumns.Add(HHColumn.TotalColumn("净值", "netvalue", true, true));
            }
            // The list layout ends with residual rate and value, expected and accrued use, and the
            // depreciation account.
            if (mode == 2)
            {
                gridColumns.Add(HHColumn.CentRateColumn("预计净残值率(%)", "residualrate", true, true));
                gridColumns.Add(HHColumn.TotalColumn("预计净残值", "residual", true, true));
                gridColumns.Add(HHColumn.FloatColumn("预计使用月份/工作量", "expecteduse", true, true));
                gridColumns.Add(HHColumn.FloatColumn("已计提月份/工作量", "accrued", true, true));

                // The depreciation account column is bound to ftypeid when SysData.FINANCE is true
                // and to atypeid otherwise, with the same captions in both cases.
                if (SysData.FINANCE)
                {
                    gridColumns.Add(HHColumn.FtypeColumn("fusercode,ffullname", "折旧科目编号,折旧科目全名", "ftypeid", true, true));
                }
                else
                {
                    gridColumns.Add(HHColumn.AtypeColumn("ausercode,afullname", "折旧科目编号,折旧科目全名", "atypeid", true, true));
                }          
            }
            // The change layout adds expected use (as an integer column, unlike the float column
            // in mode 2), residual value, this year's depreciation and opening net value.
            if (mode == 4)
            {
                gridColumns.Add(HHColumn.IntColumn("预计使用月份/工作量", "expecteduse", true, true));
                gridColumns.Add(HHColumn.TotalColumn("预计净残值", "residual", true, true));
                gridColumns.Add(HHColumn.TotalColumn("本年累计折旧", "depreciationvalue", true, true));
                gridColumns.Add(HHColumn.TotalColumn("期初净值", "ininetvalue", true, true));                
            }
            gridColumns.Add(HHColumn.TextColumn("备注", "comment", true, true, HorizontalAlignment.Left));
            return gridColumns;
        }

        /// <summary>
        /// Creates the period label and all eight buttons first, then hides or renames them per
        /// mode, so each control exists in every mode and only its visibility differs.
        /// </summary>
        protected override void InitPage()
        {
            // The grid is set editable; Enter presses on rows are cancelled below.
            this.MainForm.Grid.IsReadOnly = false;
            GraspControls.GraspLabel labPeriod = new GraspControls.GraspLabel();
            labPeriod.Label = "业务期间:";
            labPeriod.Text = this.PageParams.GetValue<string>("monthname");
            labPeriod.Name = "Period";
            labPeriod.IsVisible = false;
            // Adding to MainForm.Controls with a Name is what lets DoConditionQuery and
            // DoDeleteRowKeyDown find "Period" and "Del" later through FindControl.
            this.MainForm.Controls.Add(labPeriod);
            this.MainForm.SecondLeft.Items.Add(labPeriod);

            GraspControls.GraspButton btnConditionQuery = new GraspControls.GraspButton();
            btnConditionQuery.Text = "查询条件";
            btnConditionQuery.Name = "ConditionQuery";
            btnConditionQuery.Click += new EventHandler(this.DoConditionQuery);
            this.MainForm.Controls.Add(btnConditionQuery);
            this.MainForm.BottomLeft.Items.Add(btnConditionQuery);

            GraspControls.GraspButton btnInfo = new GraspControls.GraspButton();
            btnInfo.Text = "卡片信息";
            btnInfo.Name = "Info";
            btnInfo.Click += new EventHandler(DoInfoClick);
            this.MainForm.Controls.Add(btnInfo);
            this.MainForm.BottomLeft.Items.Add(btnInfo);

            GraspControls.GraspButton btnAdd = new GraspControls.GraspButton();
            btnAdd.Text = "新增";
            btnAdd.Name = "Add";
            btnAdd.Click += new EventHandler(DoAddClick);
            this.MainForm.Controls.Add(btnAdd);
            this.MainForm.BottomLeft.Items.Add(btnAdd);

            GraspControls.GraspButton btnCopy = new GraspControls.GraspButton();
            btnCopy.Text = "复制新增";
            btnCopy.Name = "Copy";
            btnCopy.Click += new EventHandler(DoCopyClick);
            this.MainForm.Controls.Add(btnCopy);
            this.MainForm.BottomLeft.Items.Add(btnCopy);

            GraspControls.GraspButton btnModify = new GraspControls.GraspButton();
            btnModify.Text = "修改";
            btnModify.Name = "Modify";
            this.MainForm.Controls.Add(btnModify);
            btnModify.Click += new EventHandler(DoModifyClick);
            this.MainForm.BottomLeft.Items.Add(btnModify);

            GraspControls.GraspButton btnDel = new GraspControls.GraspButton();
            btnDel.Text = "删除";
            btnDel.Name = "Del";
            this.MainForm.Controls.Add(btnDel);
            btnDel.Click += new EventHandler(DoDelClick);
            this.MainForm.BottomLeft.Items.Add(btnDel);

            GraspControls.GraspButton btnOperate = new GraspControls.GraspButton();
            btnOperate.Text = "操作";
            btnOperate.Name = "Operate";
            btnOperate.Click += new EventHandler(DoOperateClick);
            this.MainForm.Controls.Add(btnOperate);
            this.MainForm.BottomLeft.Items.Add(btnOperate);

            GraspControls.GraspButton btnOperateDetail = new GraspControls.GraspButton();
            btnOperateDetail.Text = "操作明细";
            btnOperateDetail.Name = "OperateDetail";
            btnOperateDetail.Click += new EventHandler(DoOperateDetailClick);
            this.MainForm.Controls.Add(btnOperateDetail);
            this.MainForm.BottomLeft.Items.Add(btnOperateDetail);

            // Stays empty when mode is outside 0 to 4, and in that case every button remains
            // visible.
            string formTitle = string.Empty;

            // Modes 0 and 1 keep the add/copy/modify/delete set; mode 2 keeps condition query,
            // card view and copy; modes 3 and 4 keep the operate and operate-detail pair, renamed
            // to impairment or change wording.
            switch (mode)
            {
                case 0:
                    formTitle = "固定资产期初";
                    limit = 741;
                    btnConditionQuery.IsVisible = false;
                    btnInfo.IsVisible = false;
                    btnOperate.IsVisible = false;
                    btnOperateDetail.IsVisible = false;
                    break;
                case 1:
                    formTitle = "固定资产增加";
                    limit = 742;
                    btnConditionQuery.IsVisible = false;
                    btnInfo.IsVisible = false;
                    btnOperate.IsVisible = false;
                    btnOperateDetail.IsVisible = false;
                    break;
                case 2:
                    formTitle = "固定资产清单";
                    limit = 757;
                    btnAdd.IsVisible = false;
                    btnDel.IsVisible = false;
                    btnModify.IsVisible = false;
                    btnOperate.IsVisible = false;
                    btnOperateDetail.IsVisible = false;
                    // The period label is shown only in the list layout, the one mode where the
                    // condition query button can change its text.
                    labPeriod.IsVisible = true;
                    break;
                case 3:
                    formTitle = "固定资产减值准备";
                    limit = 744;
                    btnConditionQuery.IsVisible = false;
                    btnInfo.IsVisible = false;
                    btnAdd.IsVisible = false;
                    btnCopy.IsVisible = false;
                    btnDel.IsVisible = false;
                    btnModify.IsVisible = false;
                    // In modes 3 and 4 the shared Operate buttons are relabelled; DoOperateClick
                    // and DoOperateDetailClick branch on mode to open the matching page.
                    btnOperate.Text = "减值";
                    btnOperateDetail.Text = "减值明细";
                    break;
                case 4:
                    formTitle = "固定资产变更";
                    limit = 745;
                    btnConditionQuery.IsVisible = false;
                    btnAdd.IsVisible = false;
                    btnDel.IsVisible = false;
                    btnInfo.IsVisible = false;
                    btnCopy.IsVisible = false;
                    btnModify.IsVisible = false;
                    btnOperate.Text = "变更";
                    btnOperateDetail.Text = "变更明细";
                    break;

            }

            // Double-click runs a handler directly, so it works even where the matching button is
            // hidden (card view in modes 0 and 1).
            this.MainForm.Grid.RowDoubleClick += new EventHandler(DoGridRowDoubleClick);
            // The Delete key calls the delete handler directly, so it runs the same permission,
            // open-books and period checks as the button, and only in modes where that button is
            // visible.
            this.MainForm.Grid.KeyDown += new System.Windows.Input.KeyEventHandler(DoDeleteRowKeyDown);
            // Cancelling RowEnterPress keeps the Enter key from acting on the editable grid rows.
            this.MainForm.Grid.RowEnterPress += (sender, e) =>
            {
                e.Cancel = true;
            };
            
            // The window title and the on-page title are set to the same string.
            this.MainForm.Title = this.MainForm.PageTitle.Text = formTitle;
        }

        /// <summary>
        /// Modes 0 to 2 open the card in view mode; modes 3 and 4 open the impairment or change
        /// history list. Other modes do nothing.
        /// </summary>
        private void DoGridRowDoubleClick(object sender, EventArgs e)
        {
            switch (mode)
            {
                case 0:
                case 1:
                case 2:
                    DoInfoClick(sender, e);
                    break;
                case 3:
                case 4:
                    DoOperateDetailClick(sender, e);
                    break;
            }
        }

        /// <summary>
        /// 删除键删除记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoDeleteRowKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // The visibility check relies on InitPage naming the delete button "Del"; in modes 2
            // to 4 that button is hidden, so the key is ignored there.
            if (e.Key == System.Windows.Input.Key.Delete && this.MainForm.FindControl<GraspControls.GraspButton>("Del").IsVisible)
            {
                DoDelClick(sender, e);
            }
        }

        /// <summary>
        /// 减值，变更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoOperateClick(object sender, EventArgs e)
        {
            // The row and ID checks quietly do nothing; only the server-side existence check below
            // reports an error to the user.
            if (this.MainForm.Grid.SelectedRowData == null)
            {
                return;
            }
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            string FixedAssetsID = data.GetValue<string>("fixedassetsid", string.Empty);
            if (string.IsNullOrEmpty(FixedAssetsID))
            {
                return;
            }
            // FixedAssetsCheck receives the page's mode as well as the ID, and a true result is
            // reported with the "asset no longer exists" message.
            UIUtils.CheckError(this.Service.FixedAssetsCheck(FixedAssetsID, this.mode), "该固定资产信息不存在，可能已经被删除");
            // Operations are treated as an Add permission.
            if (!LimitUtils.Limit(limit, OperatorLimit.Add))
            {
                return;
            }
            // Impairment first runs CheckCanOperate, which queries the service for the asset's
            // period and depreciation state.
            if (mode == 3)
            {
                // Only mode 3 reaches this call, which is the only mode in which CheckCanOperate
                // performs any check.
                CheckCanOperate(FixedAssetsID);

                FixedImpairmentAction action = new FixedImpairmentAction();
                IHashObject param = new HashObject();
                param["Mode"] = "A";
                param["FixedAssetsID"] = FixedAssetsID;
                (action as PageAction).PageParams = param;
                (action as PageAction).ExecuteModal();
                FixedImpairmentForm from = action.Form;
                // The Ok handler captures the selected row index and page index when Ok fires,
                // reloads that page with the current PageParams, and in the reload callback
                // reselects the same index. The same pattern is repeated in the handlers below.
                from.Ok += new EventHandler <CancelEventArgs>((sender1,e1) =>
                {
                    int rowindex = this.MainForm.Grid.SelectedRowIndex;
                    int currPage = this.MainForm.Grid.Pager.PageIndex;
                    this.MainForm.Grid.Pager.RefreshPage(this.PageParams, currPage, () =>
                    {
                        ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex); 
                    });                
                });
            }
            else if (mode == 4)
            {
                // A change is made on the asset card itself, opened in modify mode ("M") with
                // cMode fixed at 2 rather than the page's mode 4.
                FixedAssetsAction action = new FixedAssetsAction();
                IHashObject param = new HashObject();
                param["cMode"] = 2;
                param["Mode"] = "M";
                param["FixedAssetsID"] = FixedAssetsID;
                (action as PageAction).PageParams = param;
                (action as PageAction).ExecuteModal();
                FixedAssetsForm from = action.Form;
                from.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
                { 
                    int rowindex = this.MainForm.Grid.SelectedRowIndex;
                    int currPage = this.MainForm.Grid.Pager.PageIndex;
                    this.MainForm.Grid.Pager.RefreshPage(this.PageParams, currPage, () =>
                    {
                        ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                    });
                });
            }
        }

        /// <summary>
        /// 减值明细、变更明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoOperateDetailClick(object sender, EventArgs e)
        {
            if (this.MainForm.Grid.SelectedRowData == null)
            {
                return;
            }
            // The detail pages open as MDI windows rather than modal dialogs, so no refresh is
            // attached here.
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            string FixedAssetsID = data.GetValue<string>("fixedassetsid", string.Empty);
            if (string.IsNullOrEmpty(FixedAssetsID))
            {
                return;
            }
            UIUtils.CheckError(this.Service.FixedAssetsCheck(FixedAssetsID, this.mode), "该固定资产信息不存在，可能已经被删除");
            if (mode == 3)
            {
                FixedImpairmentList action = new FixedImpairmentList();
                IHashObject param = new HashObject();
                param["FixedAssetsID"] = FixedAssetsID;
                (action as PageAction).PageParams = param;
                (action as PageAction).ExecuteMDI();
            }
            else if (mode == 4)
            {
                FixedChangeList action = new FixedChangeList();
                IHashObject param = new HashObject();
                param["FixedAssetsID"] = FixedAssetsID;
                (action as PageAction).PageParams = param;
                (action as PageAction).ExecuteMDI();
            }
        }

        /// <summary>
        /// Guard order: Modify permission, open-books state, selected row, non-empty ID, existence
        /// on the server, then for mode 1 the period of the entry date.
        /// </summary>
        private void DoModifyClick(object sender, EventArgs e)
        {
            if (!LimitUtils.Limit(limit, OperatorLimit.Modify))
            {
                return;
            }
            CheckIniover();
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            if (data == null)
            {
                return;
            }
            string FixedAssetsID = data.GetValue<string>("fixedassetsid", string.Empty);
            if (string.IsNullOrEmpty(FixedAssetsID))
            {
                return;
            }
            UIUtils.CheckError(this.Service.FixedAssetsCheck(FixedAssetsID, this.mode), "该固定资产信息不存在，可能已经被删除");
            string date = data.GetValue<string>("date", string.Empty);
            // In the additions layout only assets whose entry date passes IsCurrPeriod(date, true)
            // can be modified; the other modes skip this date rule.
            UIUtils.CheckError(mode == 1 && !ReportCommon.IsCurrPeriod(date, true), "当前或之后期间新增的固定资产才可以修改！");
            FixedAssetsAction action = new FixedAssetsAction();
            IHashObject param = new HashObject();
            // The page mode is passed unchanged as cMode, so the card opens in the same context as
            // this grid.
            param["cMode"] = mode;
            param["Mode"] = "M";
            param["FixedAssetsID"] = FixedAssetsID;
            (action as PageAction).PageParams = param;
            (action as PageAction).ExecuteModal();
            // Logs the modify action only when the dialog reports Ok, then refreshes as in
            // DoOperateClick.
            action.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
            {
                BusinessComm.WriteLog(this.MainForm.Title, "修改", "", 0);
                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                int currPage = this.MainForm.Grid.Pager.PageIndex;
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, currPage, () =>
                {
                    ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex); 
                });
            });

        }

        private void DoDelClick(object sender, EventArgs e)
        {
            // Deleting is gated by the Modify permission, not a separate delete right.
            if (!LimitUtils.Limit(limit, OperatorLimit.Modify))
            {
                return;
            }
            CheckIniover();
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            if (data == null)
            {
                return;
            }
            string FixedAssetsID = data.GetValue<string>("fixedassetsid", string.Empty);
            if (string.IsNullOrEmpty(FixedAssetsID))
            {
                return;
            }
            UIUtils.CheckError(this.Service.FixedAssetsCheck(FixedAssetsID, this.mode), "该固定资产信息不存在，可能已经被删除");
            string date = data.GetValue<string>("date", string.Empty);
            UIUtils.CheckError(mode == 1 && !ReportCommon.IsCurrPeriod(date, true), "当前或之后期间新增的固定资产才可以删除！");
            // The server call runs only inside the confirmation callback, so nothing is deleted
            // unless the user confirms.
            GraspMessageBox.ConfirmOk("数据删除后不能恢复，请确认删除！", () =>
            {
                IHashObject ReParam = new HashObject();
                ReParam["FixedAssetsID"] = FixedAssetsID;
                ReParam["RetMsg"] = string.Empty;
                // The reply carries an integer "result"; a value below zero is reported using the
                // "@retmsg" text from the same reply.
                Service.DelFixedAssets(ReParam, DelResult => 
                {
                    BusinessComm.WriteLog(this.MainForm.Title, "删除", "", 0);
                    int ret = DelResult.GetValue<int>("result");
                    UIUtils.CheckError(ret < 0, DelResult.GetValue<string>("@retmsg", string.Empty));
                    int rowindex = this.MainForm.Grid.SelectedRowIndex;
                    int currPage = this.MainForm.Grid.Pager.PageIndex;
                    GraspMessageBox.Show("固定资产删除成功！");
                    this.MainForm.Grid.Pager.RefreshPage(this.PageParams, currPage, () =>
                    {
                         ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);   
                    });
                });
            });
        }

        /// <summary>
        /// Add needs no selected row; it checks the Add permission and the open-books rule, then
        /// opens an empty card.
        /// </summary>
        private void DoAddClick(object sender, EventArgs e)
        {
            if (!LimitUtils.Limit(limit, OperatorLimit.Add))
            {
                return;
            }
            CheckIniover();
            FixedAssetsAction action = new FixedAssetsAction();
            IHashObject param = new HashObject();
            param["cMode"] = mode;
            param["Mode"] = "A";
            // ID "0" together with Mode "A" tells the card it is creating a new asset rather than
            // loading one.
            param["FixedAssetsID"] = "0";
            (action as PageAction).PageParams = param;
            (action as PageAction).ExecuteModal();
            // Refreshes on Closed rather than Ok, so the grid is reloaded however the dialog is
            // dismissed.
            action.Form.Closed += new EventHandler((sender1, e1) =>
            {
                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                int currPage = this.MainForm.Grid.Pager.PageIndex;
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, currPage, () =>
                {
                    ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex); 
                });
            });
        }

        private void DoCopyClick(object sender, EventArgs e)
        {
            if (!LimitUtils.Limit(limit, OperatorLimit.Add))
            {
                return;
            }
            CheckIniover();
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            if (data == null)
            {
                return;
            }
            string FixedAssetsID = data.GetValue<string>("fixedassetsid", string.Empty);
            if (string.IsNullOrEmpty(FixedAssetsID))
            {
                return;
            }
            UIUtils.CheckError(this.Service.FixedAssetsCheck(FixedAssetsID, this.mode), "该固定资产信息不存在，可能已经被删除");
            FixedAssetsAction action = new FixedAssetsAction();
            IHashObject param = new HashObject();
            // From the list layout a copy is made in the additions context: mode 2 maps to cMode
            // 1, and every other mode passes through unchanged.
            param["cMode"] = mode == 2 ? 1 : mode;
            param["Mode"] = "C";
            param["FixedAssetsID"] = FixedAssetsID;
            if (mode == 2)            //固定资产清单-复制新增
            {
                // Extra flag sent only when copying from the list layout; it travels to the card
                // in PageParams.
                param["ShowList"] = 1;
            }
            (action as PageAction).PageParams = param;
            (action as PageAction).ExecuteModal();
            // The copy log entry and refresh run on every close, including when the dialog is
            // dismissed without saving.
            action.Form.Closed += new EventHandler((sender1, e1) =>
            {
                BusinessComm.WriteLog(this.MainForm.Title, "复制新增", "", 0);
                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                int currPage = this.MainForm.Grid.Pager.PageIndex;
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, currPage, () =>
                {
                    ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex); 
                });
            });
        }

        /// <summary>
        /// View only: no permission or open-books check, just the selected row and the existence
        /// check.
        /// </summary>
        private void DoInfoClick(object sender, EventArgs e)
        {
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            if (data == null)
            {
                return;
            }
            string FixedAssetsID = data.GetValue<string>("fixedassetsid", string.Empty);
            if (string.IsNullOrEmpty(FixedAssetsID))
            {
                return;
            }
            UIUtils.CheckError(this.Service.FixedAssetsCheck(FixedAssetsID, this.mode), "该固定资产信息不存在，可能已经被删除");
            FixedAssetsAction action = new FixedAssetsAction();
            IHashObject param = new HashObject();
            param["cMode"] = mode;
            // Mode "V" opens the card read-only, in the same cMode context as this grid.
            param["Mode"] = "V";
            param["FixedAssetsID"] = FixedAssetsID;
            (action as PageAction).PageParams = param;
            (action as PageAction).ExecuteModal();
            action.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
            {
                BusinessComm.WriteLog(this.MainForm.Title, "查看", "", 0);
                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                int currPage = this.MainForm.Grid.Pager.PageIndex;
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, currPage, () =>
                {
                     ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);   
                });
            }); 
        }

        private void DoConditionQuery(object sender, EventArgs e)
        {
            // The condition dialog starts from its own defaults, not from the current PageParams.
            SelectFixedConditionAction action = new SelectFixedConditionAction();
            action.ExecuteModal();
            action.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
            {
                // Merging the dialog's result into PageParams is what makes this refresh, and
                // every later refresh, use the new conditions.
                action.Result.CopyTo(this.PageParams);
                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                int currPage = this.MainForm.Grid.Pager.PageIndex;
                // Keeps the period label in step with the new "monthname" chosen in the dialog.
                this.MainForm.FindControl<GraspControls.GraspLabel>("Period").Text = action.Result.GetValue<string>("monthname", string.Empty);
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, currPage, () =>
                {
                    ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex); 
                });
            });
        }

        /// <summary>
        /// 检查该行数据能否做减值、变更
        /// </summary>
        /// <param name="FixedAssetsID"></param>
        private void CheckCanOperate(string FixedAssetsID)
        {
            // Picks the operation name for the error messages; the checks themselves run only for
            // mode 3, and mode 4 passes straight through.
            string oper = mode == 3 ? "减值准备" : "变更";
            if (mode == 3)
            {
                int YearPeriod = SysData.YearPeriod;
                int Period = SysData.Period;

                // Uses the first record returned for the asset to read its entry date and isbegin
                // flag.
                IList data = this.Service.FixedAssetsData(FixedAssetsID);
                IHashObject record = data[0] as IHashObject;
                string date = record.GetValue<string>("date", string.Empty);
                string isbegin = record.GetValue<string>("isbegin", string.Empty);
                // Impairment is refused when the entry date passes IsCurrPeriod(date, false) and
                // isbegin is "0".
                UIUtils.CheckError(ReportCommon.IsCurrPeriod(date, false) && isbegin == "0", string.Format("当月或以后增加固定资产不能做{0}！", oper));
                // Counts depreciation for the asset in the system's current year and period; the
                // error is raised when the returned count is greater than zero.
                int count = this.Service.FixedAssetsDepreciation(FixedAssetsID, YearPeriod, Period);
                UIUtils.CheckError(count > 0, string.Format("该固定资产尚未折旧，不能做{0}！", oper));
            }            
        }

        /// <summary>
        /// 是否开账判断
        /// </summary>
        private void CheckIniover()
        {
            // Opening-balance entry (mode 0) is refused once iniover is "1", and additions (mode
            // 1) are refused while it is "0"; modes 2 to 4 are not restricted here.
            UIUtils.CheckError(mode == 0 && SysData.GetSysData("iniover").ToString() == "1", "系统已开账，不能使用此功能！");
            UIUtils.CheckError(mode == 1 && SysData.GetSysData("iniover").ToString() == "0", "尚未开账，不能使用此功能！"); 
        }

    }
}
