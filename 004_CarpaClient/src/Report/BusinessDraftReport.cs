/*
 * Runs a report page that lists saved draft bills and lets the operator filter, view, modify,
 * copy, delete, batch-post and batch-print them. InitPage builds the filter controls, buttons and
 * grid event hooks, and AppendGridColumns defines the grid columns. All query state lives in
 * PageParams: the filter handlers write keys such as data, vchvalue, auditstute and isselectall,
 * then call LoadBrGridData, which sends the whole PageParams through the grid pager.
 * PageParams["mode"] holds 3 when the server reports audit is on and 1 otherwise; VchInAudit reads
 * it, and ColumnShow and RefreshGridPage use the same server answer to show or hide the audit
 * columns. Row actions check the selection and the operator's permissions and confirm on the
 * server that the draft still exists before opening a bill or calling the service.
 */
using System;
using System.Resources;
using System.Windows;
using System.Windows.Input;
using Carpa;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Carpa.Net;
using System.Collections.Generic;
using CarpaServer.Report.Proxy;
using CarpaClientScheme.Report;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaClient.BillRunner;
using CarpaClient.Common;
using GraspControls;
using System.ComponentModel;
using CarpaClient.BillRunner;
using System.Collections;
using CarpaServer.Bill.Proxy;
namespace CarpaClient.Report
{
    /// <summary>
    /// 草稿单据查询
    /// </summary>
    public class BusinessDraftReport : ReportPage<BusinessDraftReportServiceProxy>
    {
        /// <summary>
        /// True only when PageParams["mode"] parses to 3, the value LoadBrGridData, ColumnShow and
        /// RefreshGridPage store when the server reports audit is on; 1 or any other number gives
        /// false. int.Parse throws if the stored value is not a whole number, so a mode must be
        /// stored before this property is read.
        /// </summary>
        public bool VchInAudit
        {
            get
            {
                if (int.Parse(PageParams["mode"].ToString()) == 3) return true;
                return false;                
            }
        }
        /// <summary>
        /// 初始化此页需要的参数集合
        /// </summary>
        public override void Initialize()
        {
            // The base initialisation runs first so PageParams is in place before the data hash is
            // read from it.
            base.Initialize();
            IHashObject data = PageParams.GetValue<IHashObject>("data");
            // Without a data hash, vchvalue is left as it was.
            if (data == null) return;
            string vtypeid = data.GetValue<string>("vtypeid", "");
            // An empty vtypeid becomes 0, matching DoVchTypeChange, which writes an empty vtypeid
            // when the dropdown value is "0"; any other text is parsed, so "11" stores 11 and a
            // non-numeric id throws FormatException.
            this.PageParams["vchvalue"] = vtypeid == "" ? 0 : int.Parse(vtypeid);
        }
        
        public override int Limit()
        {
            // Permission id checked for opening this page; LimitType pairs it with the query
            // right.
            return (int)OperatorLimit.草稿查询;
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.查询;
        }

        #region 主表格显示的列集合
        /// <summary>
        /// 报表显示的数据列集合(备注： 通过DataField和DataIndex标识个字段的关系)
        /// </summary>
        /// <returns></returns>
        protected override IList<Column> AppendGridColumns()
        {
            this.MainForm.Grid.ConfigID = 506;
            // Initialize runs again here so vchvalue is derived from the data hash each time the
            // column set is built.
            this.Initialize();
            // Read-only is turned off so the multi-select column below can be ticked.
            this.MainForm.Grid.IsReadOnly = false;
            this.MainForm.Grid.IsModifyOnly = true;
            IList<Column> cols = new List<Column>();
            // Multi-select column bound to the row's selected field; AllowHide false keeps the
            // user from hiding it.
            Column col = HHColumn.MultSelectColumn(true, "选择", "selected", true);
            col.AllowHide = false;
            cols.Add(col);
            cols.Add(HHColumn.TextColumn("单据编号", "number", true, true, HorizontalAlignment.Left));
            cols.Add(HHColumn.DateColumn("单据日期", "date"));
            cols.Add(HHColumn.DateTimeColumn("存盘时间", "savedate"));
            cols.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype"));
            cols.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid"));
            cols.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid"));
            cols.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid"));
            cols.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid"));
            // Employee column bound to inputno, the same field checkDraft compares with
            // UserInfo.UserID to tell whether the current operator made the draft; AllowExpand is
            // off for it and for the audit-level columns below.
            XWBaseInfoColumn etypeColumn = (XWBaseInfoColumn)HHColumn.EtypeColumn("efullname", "制单人", "inputno");
            etypeColumn.AllowExpand = false;
            cols.Add(etypeColumn);
            cols.Add(HHColumn.IntColumn("打印次数", "printnum"));
            cols.Add(HHColumn.TextColumn("摘要", "summary", true, true, HorizontalAlignment.Left));
            cols.Add(HHColumn.TextColumn("附加说明", "comment", true, true, HorizontalAlignment.Left));
            // The columns created with false carry fields the row actions read from ticked rows:
            // vchcode for the existence checks, inputno for ownership, and lsretail, menid and
            // isfaxed for the delete rules in checkDraft and DeleteDraft.
            cols.Add(HHColumn.IntColumn("单据号", "vchcode", false));
            cols.Add(HHColumn.TextColumn("inputno", "inputno", false));
            cols.Add(HHColumn.QtyColumn("lsretail", "lsretail", false));
            cols.Add(HHColumn.IntColumn("menid", "menid", false));
            cols.Add(HHColumn.IntColumn("isfaxed", "isfaxed", false));
            cols.Add(HHColumn.TotalColumn("金额", "total"));
            cols.Add(HHColumn.TextColumn("", "uniqueid", false));

            // The status column gets VchInAudit as its third argument, the slot the hidden columns
            // above fill with false, so its initial state follows the audit mode; ColumnShow and
            // RefreshGridPage later set its visibility again from the server's answer. Sorting is
            // turned off for it.
            Column statuscol = HHColumn.TextColumn("状态", "statestring", VchInAudit, true, HorizontalAlignment.Left);
            statuscol.AllowSort = false;
            cols.Add(statuscol);
            // Audit-level columns for the second to fifth reviewer bind to inputno2 to inputno5;
            // ColumnShow and RefreshGridPage look them up as inputno2_efullname to
            // inputno5_efullname, so renaming these fields must be matched there.
            XWBaseInfoColumn esecondcoltypeColumn = (XWBaseInfoColumn)HHColumn.EtypeColumn("efullname", "二级审核人", "inputno2");
            esecondcoltypeColumn.AllowExpand = false;
            cols.Add(esecondcoltypeColumn);
            XWBaseInfoColumn ethirdtypeColumn = (XWBaseInfoColumn)HHColumn.EtypeColumn("efullname", "三级审核人", "inputno3");
            ethirdtypeColumn.AllowExpand = false;
            cols.Add(ethirdtypeColumn);
            XWBaseInfoColumn efouthtypeColumn = (XWBaseInfoColumn)HHColumn.EtypeColumn("efullname", "四级审核人", "inputno4");
            efouthtypeColumn.AllowExpand = false;
            cols.Add(efouthtypeColumn);
            XWBaseInfoColumn efifthtypeColumn = (XWBaseInfoColumn)HHColumn.EtypeColumn("efullname", "五级审核人", "inputno5");
            efifthtypeColumn.AllowExpand = false;
            cols.Add(efifthtypeColumn);
            // Paired with ReportCommon.ReportVisbleVsfData(grid, true), which DoLoaded calls once
            // the grid has loaded.
            ReportCommon.ReportIniGridVsfData(cols,false);
            return cols;
        }
        #endregion
        /// <summary>
        /// 重新载入单据走势
        /// </summary>
        public void LoadBrGridData(string controlName = "", bool needGotoPage = false)
        {
            // Asks the server synchronously whether audit is on and stores 3 or 1 in mode before
            // VchInAudit is read on the next line, so the status filter's visibility matches the
            // current setting.
            PageParams["mode"] = Service.VchInAudit() ? 3 : 1;
            MainForm.FindControl<DropDownEdit>("AuditStute").IsVisible = VchInAudit;
            // lpower goes to the server with the query: 1 when the operator has the batch
            // modify/delete/audit right on drafts, 0 otherwise. DoMyAudit passes the opposite
            // mapping to its own page.
            PageParams["lpower"] = LimitUtils.Limit((int)OperatorLimit.草稿单据修改删除批量审核, (OperatorLimit)OperatorLimit.修改, 0) ? 1 : 0;
            // The selected row and page are captured before the refresh so they can be restored;
            // needGotoPage, passed true by the filter handlers, sends the query to page 0 instead.
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int index = MainForm.Grid.Pager.PageIndex;
            if (needGotoPage)
                index = 0;
            // RefreshPage sends all of PageParams as the query; the callback reselects the old row
            // index and, when a control name was given, focuses that dropdown again, e.g.
            // "VchType" after a bill-type change. An empty name skips the focus step.
            this.MainForm.Grid.Pager.RefreshPage(PageParams, index, () =>
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                if (controlName != string.Empty)
                    MainForm.FindControl<DropDownEdit>(controlName).Focus();
            });
        }
        internal void DoUniversalChange(object sender, EventArgs e)
        {
            // Persists the check box as the DRAFTALLQUERY system setting; InitPage reads
            // SysCon.DraftAllQuery for the box's initial state.
            SysCon.SetSysCon(SysConKey.DRAFTALLQUERY, (bool)((Galbenia.Windows.Controls.Primitives.ToggleButton)MainForm.FindControl<CheckBox>("Universal")).IsChecked);
        }
        internal void DoVchTypeChange(object sender, EventArgs e)
        {
            this.PageParams["isselectall"] = true;//单据类型选择时重置全选
            // vchvalue takes the dropdown's raw value, while data below keeps a string form for
            // the universal query and for Initialize and DoLoaded.
            this.PageParams["vchvalue"] = ((EditControl)this.MainForm.FindControl<DropDownEdit>("VchType")).Value;
            // GetValue returns a new HashObject when no data hash is stored, which is why the hash
            // is written back to PageParams afterwards.
            IHashObject data = this.PageParams.GetValue<IHashObject>("data", new HashObject());
            // A dropdown value of "0" is stored as an empty vtypeid, any other value as it stands.
            data["vtypeid"] = (((EditControl)this.MainForm.FindControl<DropDownEdit>("VchType")).Value.ToString() == "0" ? "" : ((EditControl)this.MainForm.FindControl<DropDownEdit>("VchType")).Value);
            // The "[所有单据]" entry is stored as an empty vfullname, other entries by their shown
            // text.
            data["vfullname"] = ((TextEditBase)this.MainForm.FindControl<DropDownEdit>("VchType")).SelectedText == "[所有单据]" ? "" : ((TextEditBase)this.MainForm.FindControl<DropDownEdit>("VchType")).SelectedText;
            this.PageParams["data"] = data;
            // Reloads from page 0 and refocuses the bill-type dropdown.
            this.LoadBrGridData("VchType", true);
        }
        internal void DoAuditStute(object sender, EventArgs e)
        {
            // Stores the chosen status value, 0 to 5 as listed in InitPage, for the server query.
            PageParams["auditstute"] = ((EditControl)MainForm.FindControl<DropDownEdit>("AuditStute")).Value;
            PageParams["isselectall"] =true;//状态改变时重置全选
            LoadBrGridData("AuditStute", true);
        }        
        internal void DoAllQuery(object serder, EventArgs e)
        {
            // Opens the universal query dialog; search is set to 1 and openWitch names this page
            // for the dialog.
            CourseManageUniversalInputAction action = new CourseManageUniversalInputAction();
            action.PageParams["search"] = 1;
            action.PageParams["openWitch"] = "BusinessDraftReport";
            IHashObject data = this.PageParams.GetValue<IHashObject>("data", new HashObject());
            // A bill-type value of 0 is sent as an empty vtypeid and vfullname, any other value as
            // the id and the dropdown's text; the (int) cast unboxes the dropdown value and throws
            // InvalidCastException if it is not a boxed int.
            data["vtypeid"] = ((int)(((EditControl)this.MainForm.FindControl<DropDownEdit>("VchType")).Value) == 0 ? "" : ((EditControl)this.MainForm.FindControl<DropDownEdit>("VchType")).Value);
            data["vfullname"] = ((int)(((EditControl)this.MainForm.FindControl<DropDownEdit>("VchType")).Value) == 0 ? "" : ((EditBase)this.MainForm.FindControl<DropDownEdit>("VchType")).Text);
            action.Form.DataSource = data;
            action.ExecuteModal();
            // When the dialog's OK fires, its saved fields replace PageParams data and isselectall
            // is set false, where the bill-type and status handlers set it true.
            action.Form.Ok += new EventHandler<CancelEventArgs>((sender2, e2) =>
            {
                IHashObject retData = action.Form.SaveData(false, true).Clone(true);
                this.PageParams["data"] = retData;
                this.PageParams["isselectall"] = false;//万能查询时重置全选
                string vtypeid = retData.GetValue<string>("vtypeid", "");
                // An empty vtypeid selects the first dropdown entry; otherwise the dropdown is set
                // to that id, and a SelectedIndex below 0 means the dropdown list has no such bill
                // type, which raises the error and skips the reload.
                if (vtypeid == "")
                    this.MainForm.FindControl<DropDownEdit>("VchType").SelectedIndex = 0;
                else
                {
                    ((EditControl)this.MainForm.FindControl<DropDownEdit>("VchType")).Value = vtypeid;
                    UIUtils.CheckError(this.MainForm.FindControl<DropDownEdit>("VchType").SelectedIndex < 0, "您所选择的单据类型在草稿中不支持！");
                }
                // vchvalue is read back from the dropdown after it was set, so the query uses the
                // value the dropdown actually holds.
                this.PageParams["vchvalue"] = ((EditControl)this.MainForm.FindControl<DropDownEdit>("VchType")).Value;
                this.LoadBrGridData("", true);
            });
        }
        /// <summary>
        /// 修改草稿
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoUpdateDraft(object sender, EventArgs e)
        {
            // Guard order: an empty grid and a missing modify right return quietly, then
            // CheckActiveThrowMessage and the selection checks raise errors; exactly one ticked
            // row is accepted.
            if (this.MainForm.Grid.DataSource.Count <= 0)
                return;
            if (!LimitUtils.Limit((int)OperatorLimit.草稿单据修改, OperatorLimit.修改)) return;
            AppUtilsClient.CheckActiveThrowMessage();
            UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count < 1, "请勾选要修改的草稿！");
            UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count > 1, "每次只能选择一张草稿修改！");
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1))
                return;
            IHashObject rowObj = (IHashObject)this.MainForm.Grid.SelectedItems[0];
            // A row with one field or fewer is treated as if nothing were ticked.
            UIUtils.CheckError(rowObj == null || rowObj.Count <= 1, "请勾选要修改的草稿！");
            // The existence check is asynchronous; the bill opens in modify state only inside the
            // callback, after the server confirms the vchcode still exists, and a missing draft
            // raises the error there instead.
            Service.IsHasTheVchcode(
                rowObj.GetValue<int>("vchcode"),
                ((result) => {
                    UIUtils.CheckError(!result, "该单据不存在，可能已经被过账或删除！");
                    ShowBillHelper.ShowBill(rowObj, BillOpenState.修改, this.MainAction);
                })
                );
        }
        /// <summary>
        /// Set true by DeleteDraft after a row is deleted in the current run; DoDeleteDraft clears
        /// it before each run. DeleteDraft reads it to decide whether to refresh when a run stops
        /// on a declined or failed row.
        /// </summary>
        bool isDelete = false;
        /// <summary>
        /// 删除草稿
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoDeleteDraft(object sender, EventArgs e)
        {
            // Empty grids return quietly; the row, selection, active-state, logged-in-user and
            // delete-right checks follow in that order, the user check raising an error when the
            // current user ID is missing from the login list.
            if (this.MainForm.Grid.DataSource.Count <= 0)
                return;
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1))
                return;
            UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count < 1, "请勾选要删除的草稿！");
            AppUtilsClient.CheckActiveThrowMessage();
            UIUtils.CheckError(UserInfo.GetAllLoginUser().Contains(UserInfo.UserID) == false, "操作员不存在，不能使用此功能！");
            if (!LimitUtils.Limit((int)OperatorLimit.草稿删除, OperatorLimit.删除)) return;
            isDelete = false;
            GraspMessageBox.ConfirmOk("是否确定删除选中的草稿单据", () =>
            {
                // CheckDraft classifies the whole selection: 0 stops with no message, when a draft
                // made by someone else is ticked and the operator lacks the delete-all right; 1
                // shows its message and still starts the deletion once the box is closed; 2
                // deletes directly. DeleteDraft itself passes over the retail-closing and
                // auto-uploaded rows that give 1, so those stay while the others go.
                IHashObject result = CheckDraft();
                if (result.GetValue<int>("result") == 0)
                {
                    return;
                }
                else if (result.GetValue<int>("result") == 1)
                {
                    GraspMessageBox.Show(result.GetValue<string>("message"), "提示", () =>
                    {
                        DeleteDraft(0);
                    });
                }
                else if (result.GetValue<int>("result") == 2)
                {
                    DeleteDraft(0);
                }
                
            });
            
        }

        /// <summary>
        /// Classifies one row: 1 with a message for a draft made by retail closing (lsretail "1")
        /// or an auto-uploaded store bill (menid not 0 and isfaxed 1); 0 when inputno differs from
        /// the current user and the operator lacks the delete-all right; 2 otherwise. E.g. menid 5
        /// with isfaxed 0 passes the store rule and goes on to the owner check.
        /// </summary>
        public IHashObject checkDraft(IHashObject draft)
        { 
            IHashObject result = new HashObject();
            if (draft.GetValue<string>("lsretail") == "1")
            {
                result["result"] = 1;
                result["message"] = "零售结存后生成的销售单及销售退货单草稿不能删除！";
                return result;
            } 
            if (draft.GetValue<int>("menid") != 0 && draft.GetValue<int>("isfaxed") == 1)
            {
                result["result"] = 1;
                result["message"] = "自动上传的门店单据不能删除！";
                return result;
            }
            //不是当前用户且没有全部删除权限
            if (UserInfo.UserID != draft.GetValue<string>("inputno")
                && !LimitUtils.Limit((int)OperatorLimit.草稿全部删除, OperatorLimit.删除))
            {
                result["result"] = 0;
                result["message"] = "";
                return result;
            }
            result["result"] = 2;
            result["message"] = "";
            return result;
        }

        /// <summary>
        /// Returns the first result of 0 among the selected drafts, else the first result of 1. If
        /// every draft returns 2, it returns the last result.
        /// </summary>
        private IHashObject CheckDraft() {
            // Starts empty, so an empty selection returns this empty hash unchanged.
            IHashObject result = new HashObject();
            IList lists = MainForm.Grid.SelectedItems;
            for(int i=0;i<lists.Count;i++){
               IHashObject draft = (IHashObject)lists[i];
               IHashObject check = checkDraft(draft);
               
               if (check.GetValue<int>("result") == 0) {
                  return check;
               }
               // Once a result of 1 is held it is kept; any other held value is replaced by the
               // newest check, so a run of 2s ends with the last row's result.
               if (result.GetValue<int>("result") != 1) {
                  result = check;
               }
            }
            return result;
        }

        /// <summary>
        /// Deletes ticked rows from index k onward with one synchronous service call per row. A
        /// result of 2 stops the loop to ask the user, and on yes DeleteDraft calls itself with the
        /// next index, so one deletion run can span several confirmations. Result 1 means deleted
        /// and is logged; -1 means this row was not deleted and the loop moves on.
        /// </summary>
        private void DeleteDraft(int k)
        {
            IList lists = MainForm.Grid.SelectedItems;
            for (int i = k; i < lists.Count; i++)
            {
                IHashObject rowObj = (IHashObject)lists[i];
                // Rows with no vchcode or vchtype, retail-closing rows and auto-uploaded store
                // rows are passed over without a server call, the same rules checkDraft reports
                // with result 1.
                if (rowObj.GetValue<int>("vchcode", 0) == 0 || rowObj.GetValue<int>("vchtype", 0) == 0 || rowObj.GetValue<string>("lsretail") == "1")
                    continue;
                if (rowObj.GetValue<int>("menid") != 0 && rowObj.GetValue<int>("isfaxed") == 1)
                    continue;
                // isverify carries the MyAudit button's visibility to the server along with the
                // row.
                rowObj["isverify"] = MainForm.FindControl<GraspButton>("MyAudit").IsVisible;
                IHashObject ret = Service.DeleteDraft(rowObj);
                // When the last row fails but an earlier one was deleted, the page and other draft
                // pages refresh here before the loop ends.
                if (ret.GetValue<int>("result") == -1)
                {
                    if (isDelete && i == lists.Count - 1)
                    {
                        LoadBrGridData("", false);
                        // Every other open MDI form whose title matches this page's title is
                        // refreshed on its current page with its selected row restored; the cast
                        // requires those forms to be ReportBasePageForm.
                        foreach (Form form in PageManager.MDIForms)//找到草稿单据查询页，刷新；
                        {
                            if (form.Title == "查看草稿单据" && form != MainForm)
                            {
                                ReportBasePageForm reform = (ReportBasePageForm)form;
                                int rowindex = reform.Grid.SelectedRowIndex;
                                int index = reform.Grid.Pager.PageIndex;
                                reform.Grid.Pager.RefreshPage(index, () =>
                                {
                                    ReportCommon.SelectOldIndex(reform.Grid, rowindex);
                                });
                            }
                        }
                    }
                    continue;
                }
                else if (ret.GetValue<int>("result") == 2)
                {
                    // The server's message is shown as a yes/no question. Returning straight after
                    // keeps the loop from going on while the dialog is open: yes resumes at i + 1,
                    // and no ends the run, refreshing only if something was already deleted.
                    GraspMessageBox.Confirm(ret.GetValue<string>("message"),
                        (isOk) =>
                        {
                            if (isOk)
                            {
                                DeleteDraft(i + 1);
                            }
                            else
                            {
                                if (isDelete)
                                {
                                    LoadBrGridData("", false);
                                    foreach (Form form in PageManager.MDIForms)//找到草稿单据查询页，刷新；
                                    {
                                        if (form.Title == "查看草稿单据" && form != MainForm)
                                        {
                                            ReportBasePageForm reform = (ReportBasePageForm)form;
                                            int rowindex = reform.Grid.SelectedRowIndex;
                                            int index = reform.Grid.Pager.PageIndex;
                                            reform.Grid.Pager.RefreshPage(index, () =>
                                            {
                                                ReportCommon.SelectOldIndex(reform.Grid, rowindex);
                                            });
                                        }
                                    }
                                }
                            }
                        }
                        );
                    return;
                }
                else if (ret.GetValue<int>("result") == 1)
                {
                    // Recording the deletion lets a later failed or declined row still trigger the
                    // refresh.
                    isDelete = true;
                    // The log entry records the bill type name, the action, the bill number and
                    // the vchcode.
                    CarpaClient.Common.BusinessComm.WriteLog(rowObj.GetValue<string>("vchtype_vfullname"), "删除草稿", "单据号：" + rowObj.GetValue<string>("number"), rowObj.GetValue<int>("vchcode"));
                    if (i == lists.Count - 1)
                    {
                        LoadBrGridData("", false);
                        foreach (Form form in PageManager.MDIForms)//找到草稿单据查询页，刷新；
                        {
                            if (form.Title == "查看草稿单据" && form != MainForm)
                            {
                                ReportBasePageForm reform = (ReportBasePageForm)form;
                                int rowindex = reform.Grid.SelectedRowIndex;
                                int index = reform.Grid.Pager.PageIndex;
                                reform.Grid.Pager.RefreshPage(index, () =>
                                {
                                    ReportCommon.SelectOldIndex(reform.Grid, rowindex);
                                });
                            }
                        }
                    }
                    continue;
                }

            }
            // Reached when the loop finishes without returning, including when k is already past
            // the last row; the grid and other open draft pages are refreshed again.
            LoadBrGridData("", false);
            foreach (Form form in PageManager.MDIForms)//找到草稿单据查询页，刷新；
            {
                if (form.Title == "查看草稿单据" && form != MainForm)
                {
                    ReportBasePageForm reform = (ReportBasePageForm)form;
                    int rowindex = reform.Grid.SelectedRowIndex;
                    int index = reform.Grid.Pager.PageIndex;
                    reform.Grid.Pager.RefreshPage(index, () =>
                    {
                        ReportCommon.SelectOldIndex(reform.Grid, rowindex);
                    });
                }
            }
        }
        /// <summary>
        /// 复制草稿
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoCopyDraft(object sender, EventArgs e)
        {
            // Copies exactly one ticked draft into a new bill of the type chosen in
            // CopyBillAction; the source type must be one VchTypeHelper.CopyVchTypes accepts.
            if (this.MainForm.Grid.DataSource.Count <= 0)
                return;
            AppUtilsClient.CheckActiveThrowMessage();
            UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count < 1, "请勾选要复制的草稿！");
            UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count > 1, "每次只能选择一张草稿复制！");
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1))
                return;
            IHashObject rowObj = (IHashObject)this.MainForm.Grid.SelectedItems[0];
            UIUtils.CheckError(rowObj == null || rowObj.Count <= 1, "请勾选要复制的草稿！");
            UIUtils.CheckError(!VchTypeHelper.CopyVchTypes(rowObj.GetValue<VchType>("vchtype")), "该单据不在允许复制的单据范围,不能复制!");
            IHashObject data = (IHashObject)this.MainForm.Grid.SelectedItems[0];
            CopyBillAction dialog = new CopyBillAction();
            dialog.GetdraftVchType("G");
            // The copy work runs only when the dialog's OK fires, beginning with the input right
            // for the chosen target type.
            dialog.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
            {
                if (!LimitUtils.Limit(dialog.Vchtype, OperatorLimit.录入))
                    return;
                VchType oldVchType = rowObj.GetValue<VchType>("vchtype");
                // A 组合单据 can be copied only to the same type and no other type can be copied into
                // one; the dialog is closed before CheckError raises the error and stops the
                // handler.
                if ((oldVchType != VchType.组合单据 && dialog.Vchtype == (int)VchType.组合单据)
                    || (oldVchType == VchType.组合单据 && dialog.Vchtype != (int)VchType.组合单据))
                {
                    dialog.Form.Close();
                    UIUtils.CheckError(true, "组合套件销售单只能同类型复制！");
                }
                IHashObject para = new HashObject();
                // para describes the new bill: nwork 2, vchcode 0, the login date as yyyy-MM-dd,
                // and empty numbers and computer name.
                para["nwork"] = 2;
                para["vchtype"] = dialog.Vchtype;
                para["vchcode"] = 0;
                para["billdate"] = Convert.ToDateTime(UserInfo.LoginDate).ToString("yyyy-MM-dd");
                para["billnumber"] = "";
                para["number"] = "";
                para["computer"] = "";
                // runParam pairs the source vchCode and old type with the new type, the operator
                // and the machine's MAC address.
                IHashObject runParam = new HashObject();
                runParam["billautonumber"] = SysCon.BillAutoNumber;
                runParam["para"] = para;
                runParam["vchCode"] = data["vchcode"];
                runParam["oVchType"] = data["vchtype"];
                runParam["nVchType"] = dialog.Vchtype;
                runParam["inputNo"] = UserInfo.UserID;
                runParam["MacAddress"] = AppUtilsClient.MacAddress;
                BusinessDraftReportServiceProxy proxy = new BusinessDraftReportServiceProxy();
                // CopyDraft results: -2 means the source was deleted or posted, -1 a failed copy,
                // -3 service goods in the bill; any other value reloads the grid on its current
                // page.
                proxy.CopyDraft(runParam, (result) =>
                {
                    UIUtils.CheckError(result == -2, "单据复制失败，该单据可能已经被删除或过账！");
                    UIUtils.CheckError(result == -1, "单据复制失败，请稍后重试！");
                    UIUtils.CheckError(result == -3, "该单据中可能存在服务类商品，不能复制！");
                    LoadBrGridData("", false);
                });
            });
        }
        /// <summary>
        /// 批量过账
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBatchPosting(object sender, EventArgs e)
        {
            // Empty grids return quietly; the row, selection and first-row checks follow before
            // PostingCheck builds the list of bills to post.
            if (this.MainForm.Grid.DataSource.Count <= 0)
                return;
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1))
                return;
            IList itemData = this.MainForm.Grid.SelectedItems;
            UIUtils.CheckError(itemData.Count <= 0, "请勾选要批量过账的草稿！");
            IHashObject rowObj = (IHashObject)this.MainForm.Grid.SelectedItems[0];
            UIUtils.CheckError(rowObj == null || rowObj.Count <= 1, "请勾选要批量过账的草稿！");
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1))
                return;
            IList mulSettle = new List<IHashObject>();
            // PostingCheck fills mulSettle with one vchcode/vchtype pair per accepted draft.
            PostingCheck(0, mulSettle);
            // Zero means PostingCheck cleared the list on a missing posting right or stopped at a
            // missing draft before adding any.
            if (mulSettle.Count == 0)
                return;
            // The first pair becomes the bill that opens in batch-posting state, carrying the full
            // list as PostList with PostIndexOf 0.
            IHashObject root = mulSettle[0] as IHashObject;
            root["PostList"] = mulSettle;
            root["PostIndexOf"] = 0;
            ShowBillHelper.ShowBill(root, BillOpenState.批量过账, this.MainForm.Action);
        } 
       
        /// <summary>
        /// 批量过账前的权限检查
        /// </summary>
        /// <param name="index"></param>
        /// <param name="mulSettle"></param>
        public void PostingCheck(int index, IList mulSettle)
        {
            // Walks the ticked rows from index. 组合套件销售单 and 组合套件销售退货单 skip the posting-right
            // check; for any other type a missing right clears the list and stops. IsHasTheVchcode
            // is the synchronous overload here. A missing draft shows a message and returns, and
            // the message's callback resumes the walk at the next index with the same list.
            IList itemData = this.MainForm.Grid.SelectedItems;
            for (; index < itemData.Count; index++)
            {
                IHashObject rowObj = (IHashObject)itemData[index];
                int vchCode = rowObj.GetValue<int>("vchcode", 0);
                int vchType = rowObj.GetValue<int>("vchtype", 0);
                if (!VchTypeHelper.CheckExists((VchType)vchType, VchType.组合套件销售单, VchType.组合套件销售退货单))
                {
                    if (!LimitUtils.Limit(vchType, OperatorLimit.审核过账))
                    {
                        mulSettle.Clear();
                        return;
                    }
                }
                if (!Service.IsHasTheVchcode(vchCode))
                {
                    GraspMessageBox.Show(string.Format("单据{0}不存在，可能已被删除或过账，不能复制或过账！", rowObj.GetValue<string>("number")),
                         () =>
                         {
                             PostingCheck(index + 1, mulSettle);
                         });
                    return;
                }
                IHashObject item = new HashObject();
                item["vchcode"] = vchCode;
                item["vchtype"] = vchType;
                mulSettle.Add(item);
            }
        }
        /// <summary>
        /// 我的审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoMyAudit(object sender, EventArgs e)
        {
            // Opens the audit page as an MDI window; lpower is 0 when the operator holds the batch
            // right and 1 when not, the reverse of the value LoadBrGridData sends.
            AppUtilsClient.CheckActiveThrowMessage();
            MyAuditAction actiion = new MyAuditAction();
            actiion.PageParams["lpower"] = LimitUtils.Limit((int)OperatorLimit.草稿单据修改删除批量审核, (OperatorLimit)OperatorLimit.修改, 0) ? 0 : 1; 
            actiion.ExecuteMDI();
        }
        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            // Runs before each bind; ReplaceToHide is given the total column.
            ReportCommon.ReplaceToHide(this.MainForm.Grid, new string[] { "total" });
            IList dt = this.MainForm.Grid.DataSource;
            foreach (IHashObject row in dt)
            {
                // A savedate whose text contains 00:00:00 is cut to its first 10 characters,
                // dropping the midnight time; null values are left alone.
                if (row.GetValue<string>("savedate")!=null && row.GetValue<string>("savedate").Contains("00:00:00"))
                    row["savedate"] = row.GetValue<string>("savedate").Substring(0, 10);
            }
        }
        /// <summary>
        /// Hooked to AfterDataBind in InitPage; it does nothing.
        /// </summary>
        internal void DoAfterDataBind(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 重写页面打印事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBatchPrint(object sender, EventArgs e)
        {
            // Empty grids return quietly. Only the first ticked row is checked for existence, and
            // the BeforeSettlePrint setting blocks printing outright, before the print right is
            // checked.
            if (this.MainForm.Grid.DataSource.Count <= 0)
                return;
            IList data = this.MainForm.Grid.SelectedItems;
            UIUtils.CheckError(data.Count <= 0, "请勾选要批量打印的草稿！");
            IHashObject rowObj = (IHashObject)this.MainForm.Grid.SelectedItems[0];
            UIUtils.CheckError(rowObj == null || rowObj.Count <= 1, "请勾选要批量打印的草稿！");
            //如果配置的适用了审核过账前不能打印
            if (SysCon.BeforeSettlePrint)
                UIUtils.CheckError(true, "已配置单据过账之前不能打印！");
            bool hasVch = Service.IsHasTheVchcode(rowObj.GetValue<int>("vchcode"));
            UIUtils.CheckError(!hasVch, "该单据不存在，可能已经被过账或删除！");
            if (!LimitUtils.Limit((int)OperatorLimit.草稿查询, OperatorLimit.打印)) return;
            PrintRunner p = new PrintRunner();
            // Every ticked row goes to PrintRunner, with the trimmed page title passed along.
            p.BillContinuPrint(data, this.MainForm.Title.Trim());
        }
        /// <summary>
        /// 在页面双击查看按单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ViewBill(object serder, EventArgs e)
        {
            // Runs on a double click and opens the focused row (SelectedRowData), not the ticked
            // rows.
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1)) 
                return;
            IHashObject rowObj = this.MainForm.Grid.SelectedRowData; 
            if (rowObj == null || rowObj.Count <= 1)
                return;
            // The bill opens in view state only after the asynchronous check confirms the draft
            // still exists.
            Service.IsHasTheVchcode(
                rowObj.GetValue<int>("vchcode"),
                (result =>
                {
                    UIUtils.CheckError(!result, "该单据不存在，可能已经被过账或删除！");
                    ShowBillHelper.ShowBill(rowObj, BillOpenState.查看, this.MainAction); 
                })
                );

            
        }

        /// <summary>
        /// Hooked to the grid's Loaded event; it re-enables grouping features, reapplies the
        /// audit-column visibility and sets the bill-type dropdown from the data hash.
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
            //恢复显示编辑中列
            ReportCommon.ReportVisbleVsfData(MainForm.Grid,true);
            this.MainForm.Grid.AllowCollapse = true;//允许合计
            this.MainForm.Grid.AllowDistributing = true;//允许分布
            this.MainForm.Grid.AllowGrouping = true;//允许分组
            ColumnShow();//根据配置数设置审核列是否显示

            //设置单据类型下拉默认值
            IHashObject data = this.PageParams.GetValue<IHashObject>("data");
            // Without a data hash the dropdown keeps the SelectedIndex of 0 set in InitPage.
            if (data == null) return;
            string vtypeid = data.GetValue<string>("vtypeid", "");
            // Same mapping as DoAllQuery's OK handler: empty selects the first entry, otherwise
            // the id is set and an id not in the list raises the error.
            if (vtypeid == "")
                this.MainForm.FindControl<DropDownEdit>("VchType").SelectedIndex = 0;
            else
            {
                ((EditControl)this.MainForm.FindControl<DropDownEdit>("VchType")).Value = vtypeid;
                UIUtils.CheckError(this.MainForm.FindControl<DropDownEdit>("VchType").SelectedIndex < 0, "您所选择的单据类型在草稿中不支持！");
            }
        }
        /// <summary>
        /// 互动列单击时将表格隐藏，主要解决当鼠标双击互动列时弹框又跳回明细弹框
        /// 备注：后面如果发现此方案有问题，需要做其他措施，如判断双击时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoGotFocus(object sender, EventArgs e)
        {
            // Only a focused savedate column switches these grid features off; any other column
            // leaves them alone, and DoLostFocus turns them back on for the same column.
            if (this.MainForm.Grid.FocusedColumn == null) return;
            if (this.MainForm.Grid.FocusedColumn.DataField == "savedate")
            {
                this.MainForm.Grid.AllowCollapse = false;//不允许合计
                this.MainForm.Grid.AllowDistributing = false;//不允许分布
                this.MainForm.Grid.AllowGrouping = false;//不允许分组
            }
        }
        /// <summary>
        /// 失去焦点时恢复
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoLostFocus(object sender, EventArgs e)
        {
            // No focused column means nothing to restore.
            if (this.MainForm.Grid.FocusedColumn == null) return;
            if (this.MainForm.Grid.FocusedColumn.DataField == "savedate")
            {
                this.MainForm.Grid.AllowCollapse = true;//允许合计
                this.MainForm.Grid.AllowDistributing = true;//允许分布
                this.MainForm.Grid.AllowGrouping = true;//允许分组
            }
        }
        /// <summary>
        /// 刷新表格，此页面默认为第一页
        /// </summary>
        public override void RefreshGridPage()
        {
            // Runs the base refresh, then asks the server asynchronously whether audit is on. The
            // callback stores mode 3 or 1, enables MyAudit, focuses the grid and shows the status
            // column and the four audit-level columns only when audit is on.
            base.RefreshGridPage();
            Service.VchInAudit((result =>
                {
                    PageParams["mode"] = result ? 3 : 1;
                    this.MainForm.FindControl<GraspButton>("MyAudit").IsEnabled = result;
                    this.MainForm.Grid.Focus();
                    //根据后台返回的配置信息修改是否显示
                    this.MainForm.Grid.FindColumn("statestring").DesignVisible = this.MainForm.Grid.FindColumn("statestring").IsVisible = result;
                    this.MainForm.Grid.FindColumn("inputno2_efullname").DesignVisible = this.MainForm.Grid.FindColumn("inputno2_efullname").IsVisible = result;
                    this.MainForm.Grid.FindColumn("inputno3_efullname").DesignVisible = this.MainForm.Grid.FindColumn("inputno3_efullname").IsVisible = result;
                    this.MainForm.Grid.FindColumn("inputno4_efullname").DesignVisible = this.MainForm.Grid.FindColumn("inputno4_efullname").IsVisible = result;
                    this.MainForm.Grid.FindColumn("inputno5_efullname").DesignVisible = this.MainForm.Grid.FindColumn("inputno5_efullname").IsVisible = result;
                })
                );
            
        }
        /// <summary>
        /// Applies the same audit settings as RefreshGridPage's callback without refreshing the
        /// page; DoLoaded and DoAfterReset call it.
        /// </summary>
        public void ColumnShow()
        {            
            Service.VchInAudit((result =>
                {
                    PageParams["mode"] = result ? 3 : 1;
                    this.MainForm.FindControl<GraspButton>("MyAudit").IsEnabled = result;
                    //根据后台返回的配置信息修改是否显示
                    this.MainForm.Grid.Focus();
                    this.MainForm.Grid.FindColumn("statestring").DesignVisible = this.MainForm.Grid.FindColumn("statestring").IsVisible = result;
                    this.MainForm.Grid.FindColumn("inputno2_efullname").DesignVisible = this.MainForm.Grid.FindColumn("inputno2_efullname").IsVisible = result;
                    this.MainForm.Grid.FindColumn("inputno3_efullname").DesignVisible = this.MainForm.Grid.FindColumn("inputno3_efullname").IsVisible = result;
                    this.MainForm.Grid.FindColumn("inputno4_efullname").DesignVisible = this.MainForm.Grid.FindColumn("inputno4_efullname").IsVisible = result;
                    this.MainForm.Grid.FindColumn("inputno5_efullname").DesignVisible = this.MainForm.Grid.FindColumn("inputno5_efullname").IsVisible = result;
                })
                );
        }
        /// <summary>
        /// dataReset后还原显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoAfterReset(object sender, EventArgs e)
        {
            // A grid reset can bring the columns back to their layout, so the audit settings are
            // applied again.
            ColumnShow();
        }
        /// <summary>
        /// 修改快捷键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoKeyDown(object sender, EventArgs e)
        {
            // Enter opens the focused selection for modifying and Delete starts a deletion, each
            // through the same guards as the buttons.
            int keyCode = ((KeyEventArgs)e).PlatformKeyCode;
            if (keyCode == 13)//回车
                this.DoUpdateDraft(sender, e);
            if (keyCode == 46)//Delete
                this.DoDeleteDraft(sender, e);
        }
        /// <summary>
        /// 初始化方法
        /// </summary>
        protected override void InitPage()
        {
            // DeleteDraft finds other open draft pages by this title, so a change here must be
            // matched there.
            this.MainForm.Title = "查看草稿单据";
            this.MainForm.PageTitle.Text = "查看草稿单据";
            ReportCommon.IsShowBoard(this.MainForm,false);
            // Check box whose state is saved by DoUniversalChange and read from
            // SysCon.DraftAllQuery when the page opens.
            CheckBox checkUDQ = new CheckBox();
            checkUDQ.Text = "先启动万能查询";
            checkUDQ.Name = "Universal";
            checkUDQ.IsChecked = SysCon.DraftAllQuery;
            checkUDQ.Change += DoUniversalChange;
            this.MainForm.Controls.Add(checkUDQ);
            this.MainForm.SecongRight.Items.Add(checkUDQ);
            // Status filter shown only in audit mode; LoadBrGridData updates its visibility on
            // each reload, and DoAuditStute sends the chosen value 0 to 5 as auditstute.
            DropDownEdit ddlAuditStatus = new DropDownEdit();
            ddlAuditStatus.IsVisible = VchInAudit;
            ddlAuditStatus.Label = "状态过滤";
            ddlAuditStatus.Name = "AuditStute";
            ddlAuditStatus.SelectedIndex = 0;
            ddlAuditStatus.DropDownStyle = DropDownStyle.DropDownList;
            ddlAuditStatus.Change += DoAuditStute;
            ListItem itemShowAll = new ListItem();
            itemShowAll.Text = "显示全部";
            itemShowAll.Value = 0;
            ddlAuditStatus.Items.Add(itemShowAll);
            ListItem itemOrdinaryOnly = new ListItem();
            itemOrdinaryOnly.Text = "只显示普通单据";
            itemOrdinaryOnly.Value = 1;
            ddlAuditStatus.Items.Add(itemOrdinaryOnly);
            ListItem itemOrdinaryHide = new ListItem();
            itemOrdinaryHide.Text = "不显示普通单据";
            itemOrdinaryHide.Value = 2;
            ddlAuditStatus.Items.Add(itemOrdinaryHide);
            ListItem itemAuditingOnly = new ListItem();
            itemAuditingOnly.Text = "只显示待审核单据";
            itemAuditingOnly.Value = 3;
            ddlAuditStatus.Items.Add(itemAuditingOnly);
            ListItem itemAuditOnly = new ListItem();
            itemAuditOnly.Text = "只显示审核中单据";
            itemAuditOnly.Value = 4;
            ddlAuditStatus.Items.Add(itemAuditOnly);
            ListItem itemAudited = new ListItem();
            itemAudited.Text = "显示审核完成单据";
            itemAudited.Value = 5;
            ddlAuditStatus.Items.Add(itemAudited);
            this.MainForm.Controls.Add(ddlAuditStatus);
            this.MainForm.ThirdRight.Items.Add(ddlAuditStatus);
            // Bill-type filter filled from ServerContext["vchtype"], showing vname and using
            // vchtype as the value; DoVchTypeChange reads the value and the shown text.
            DropDownEdit ddl = new DropDownEdit();            
            ddl.Label = "单据类型";
            ddl.Name = "VchType";
            ddl.SelectedIndex = 0;
            ddl.DataSource = (System.Collections.IEnumerable)this.ServerContext["vchtype"];
            ddl.DataTextField = "vname";
            ddl.DataValueField = "vchtype";
            ddl.DropDownStyle = DropDownStyle.DropDownList;
            ddl.Change += DoVchTypeChange;
            this.MainForm.Controls.Add(ddl);
            this.MainForm.ThirdRight.Items.Add(ddl);
            
            GraspButton btnAllQuery = new GraspButton();
            btnAllQuery.Text = "万能查询";
            btnAllQuery.Name = "AllQuery";
            btnAllQuery.Click += DoAllQuery;
            this.MainForm.Controls.Add(btnAllQuery);
            this.MainForm.BottomLeft.Items.Add(btnAllQuery);
            GraspButton btnChange = new GraspButton();
            btnChange.Text = "修改单据";
            btnChange.Name = "ModefyBill";
            // Enabled from the same modify right DoUpdateDraft checks again on click; the print
            // and delete buttons below follow their own rights the same way.
            btnChange.IsEnabled = LimitUtils.Limit((int)OperatorLimit.草稿单据修改, OperatorLimit.修改, 0);
            btnChange.Click += DoUpdateDraft;
            this.MainForm.Controls.Add(btnChange);
            this.MainForm.BottomLeft.Items.Add(btnChange);
            this.MainForm.Print.IsEnabled = LimitUtils.Limit((int)OperatorLimit.草稿查询, OperatorLimit.打印, 0);
            GraspButton btnDelete = new GraspButton();
            btnDelete.Text = "删除草稿";
            btnDelete.Name = "DelBill";
            btnDelete.IsEnabled = LimitUtils.Limit((int)OperatorLimit.草稿删除, OperatorLimit.删除, 0);
            btnDelete.Click += DoDeleteDraft;
            this.MainForm.Controls.Add(btnDelete);
            this.MainForm.BottomLeft.Items.Add(btnDelete);
            GraspButton btnCopy = new GraspButton();
            btnCopy.Text = "复制单据";
            btnCopy.Name = "CopyBill";
            btnCopy.Click += DoCopyDraft;
            this.MainForm.Controls.Add(btnCopy);
            this.MainForm.BottomLeft.Items.Add(btnCopy);
            GraspButton btnPost = new GraspButton();
            btnPost.Text = "批量过账";
            btnPost.Name = "BatchPosting";
            btnPost.Click += DoBatchPosting;
            this.MainForm.Controls.Add(btnPost);
            this.MainForm.BottomLeft.Items.Add(btnPost);
            GraspButton btnMyAudit = new GraspButton();
            btnMyAudit.Text = "我的审核";
            btnMyAudit.Name = "MyAudit";
            btnMyAudit.Click += DoMyAudit;
            // Starts from VchInAudit; ColumnShow and RefreshGridPage enable or disable it later
            // from the server's answer.
            btnMyAudit.IsEnabled = VchInAudit;
            this.MainForm.Controls.Add(btnMyAudit);
            this.MainForm.BottomLeft.Items.Add(btnMyAudit);
            GraspButton btnBatchPrint = new GraspButton();
            btnBatchPrint.Text = "批量打印";
            btnBatchPrint.Name = "BatchPrint";
            btnBatchPrint.Click += DoBatchPrint;
            this.MainForm.Controls.Add(btnBatchPrint);
            this.MainForm.BottomLeft.Items.Add(btnBatchPrint);

            //下载订单
            PopupMenu fileMenu = new PopupMenu();
            // The menu is found by its name: the button below sets DropDownMenu to
            // "EshopUpdateMenu".
            fileMenu.Name = "EshopUpdateMenu";
            MenuItem menuDO = new MenuItem();
            menuDO.Text = "下载订单";
            menuDO.Click += this.OnOrderDownloadClick;
            fileMenu.Items.Add(menuDO);
            MenuItem menuDF = new MenuItem();
            menuDF.Text = "下载运费结算单";
            menuDF.Click += this.OnFreightDownloadClick;
            fileMenu.Items.Add(menuDF);         
            this.MainForm.Controls.Add(fileMenu);
            this.MainForm.BottomLeft.Items.Add(fileMenu);             
            XWMenuButton menuEUG = new XWMenuButton();
            menuEUG.Text = "获取网店单据";
            menuEUG.Name = "EshopUpdateBill";
            menuEUG.DropDownMenu = "EshopUpdateMenu";
            // Shown only when ServerContext holds a non-empty appkey; ToString throws if that
            // entry is null.
            menuEUG.IsVisible = !string.IsNullOrEmpty(this.ServerContext["appkey"].ToString());
            this.MainForm.Controls.Add(menuEUG);     
            this.MainForm.BottomLeft.Items.Add(menuEUG);
            this.MainForm.Grid.RowDoubleClick += ViewBill;
            this.MainForm.Grid.BeforeDataBind += DoBeforeDataBind;
            this.MainForm.Grid.AfterDataBind += DoAfterDataBind;
            this.MainForm.Grid.Loaded += DoLoaded;
            this.MainForm.Grid.KeyDown += DoKeyDown;
            // NeedRowIndex adds a row-number column to the grid.
            this.MainForm.Grid.NeedRowIndex = true;//增加序号列
            this.MainForm.Grid.AfterReset += DoAfterReset;
            // Expressions are allowed only with the view right for bill expressions.
            this.MainForm.Grid.AllowExpression = LimitUtils.Limit((int)OperatorLimit.查看单据表达式, OperatorLimit.查看, 0) ? true : false;//允许表达式
        }
        private void OnOrderDownloadClick(object sender, EventArgs e)
        {
            // Needs the order-download right; the dialog opens modally with Mode "D" and the grid
            // reloads on its current page when it closes.
            if (!LimitUtils.Limit((int)OperatorLimit.网店订单下载, OperatorLimit.下载)) return;
            CarpaClient.Other.EShop.EShopOrderDownloadAction P = new CarpaClient.Other.EShop.EShopOrderDownloadAction();
            P.PageParams["Mode"] = "D";
            P.Form.Closed += (csender, ce) =>
            {
                LoadBrGridData();
            };
            P.ExecuteModal();
        }

        private void OnFreightDownloadClick(object sender, EventArgs e)
        {
            // Same as the order download, with the freight-statement right and Mode "F".
            if (!LimitUtils.Limit((int)OperatorLimit.网店运费结算单下载, OperatorLimit.下载)) return;
            CarpaClient.Other.EShop.EShopOrderDownloadAction P = new CarpaClient.Other.EShop.EShopOrderDownloadAction();
            P.PageParams["Mode"] = "F";
            P.Form.Closed += (csender, ce) =>
            {
                LoadBrGridData();
            };
            P.ExecuteModal();
        }        
        private void SetStateString(IList dt)
        {
            // Nothing is written when mode is 1.
            if (int.Parse(PageParams["mode"].ToString()) == 1) return;//普通单据不处理           

            foreach (IHashObject row in dt)
            {
                int state = 0;
                // A state that does not parse, or a number outside the four cases, leaves
                // statestring as it was; a null state throws on ToString.
                bool isSuc = int.TryParse(row["state"].ToString(), out state);
                if (isSuc)//按检查状态状态 0 1 2 3
                {
                    switch (state)
                    {
                        case (int)AuditState.Normal://0：普通
                            row["statestring"] = "普通";
                            break;
                        case (int)AuditState.WaitForAudit://1：待审
                            row["statestring"] = "待审核";                            
                            break;
                        case (int)AuditState.AuditIng://2:审核中
                            row["statestring"] = "审核中";                            
                            break;                        
                        case (int)AuditState.AuditEd://3：审核完成
                            row["statestring"] = "审核完成";                            
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Walks dt from the last row to the first. For each bill type with advanced audit
        /// (hightaudit 1), evaluates the rule set of each audit level from second to fifth against
        /// the row. Each enabled check sets isCon when its condition is met and isOk once a check
        /// has run; a check whose condition is not met breaks out of the level loop, and a level
        /// that ends with both flags true also stops it. The same list is returned.
        /// </summary>
        public IList HightAuditRefresh(IList dt, IHashObject queryParams)
        {
            MyHightAuditUtilsProxy util = new MyHightAuditUtilsProxy();
            BillWebServiceProxy proxy = new BillWebServiceProxy();
            bool isCon = false;
            for (int i = dt.Count - 1; i >= 0; i--)
            {
                IHashObject row = (IHashObject)dt[i];
                int vchtype = row.GetValue<int>("vchtype", 0);
                int vchcode = row.GetValue<int>("vchcode", 0);
                // The advanced-audit setting is fetched per row through a synchronous proxy call.
                int isAudit = proxy.GetHightAuditData(vchtype).GetValue<int>("hightaudit", 0);//是否高级审核
                if (isAudit == 1)
                {

                    IList auditList = proxy.GetHightAuditList(vchtype);
                    bool isOk = false;
                    MyAuditServiceProxy service = new MyAuditServiceProxy();
                    // _queryParams starts with the row's vchtype, vchcode and OrderType, gets
                    // DbName from GetDbName, then receives the caller's queryParams through
                    // CopyTo; vchtype is written again afterwards so the row's own type is the one
                    // queried.
                    IHashObject _queryParams = new HashObject();
                    _queryParams["vchtype"] = vchtype;
                    _queryParams["vchcode"] = vchcode;
                    _queryParams["OrderType"] = queryParams.GetValue<int>("OrderType", 0);
                    GetDbName(_queryParams);
                    queryParams.CopyTo(_queryParams);
                    _queryParams["vchtype"] = vchtype;
                    for (int j = (int)AuditLevel.Second; j <= (int)AuditLevel.Fifth; j++)
                    {
                        // Rule set for level j, with one flag per check; missing flags read as
                        // false.
                        IHashObject data = util.GetAuditData(j, auditList);
                        bool isAuditAll = data.GetValue<bool>("ckall", false);
                        bool isCheckCostPrice = data.GetValue<bool>("ckcostprice", false);
                        bool isCheckPrice = data.GetValue<bool>("ckprice", false);
                        bool isCheckTotal = data.GetValue<bool>("cktotal", false);
                        bool isCheckQty = data.GetValue<bool>("ckqty", false);
                        bool isCheckML = data.GetValue<bool>("ckml", false);
                        bool isChecXXYE = data.GetValue<bool>("ckxy", false);
                        bool isChecXYYE = data.GetValue<bool>("ckys", false);
                        // A level set to check all runs none of the conditional checks below.
                        if (isAuditAll == false)//判断审核是否为全审
                        {
                            IList detailData = null;
                            VchType[] noAfliveTypes = new VchType[4] { VchType.调拨单, VchType.门店配送单, VchType.组合套件销售单, VchType.组合套件销售退货单 };//不用剔除服务类的单据类型
                            // Cost-price check: builds one cost request per detail row for the
                            // sale types VchTypeHelper.CheckSalePLiCostPVchTypes accepts.
                            if (isCheckCostPrice && VchTypeHelper.CheckSalePLiCostPVchTypes((VchType)vchtype))//检查成本价
                            {
                                detailData = service.GetDetailGridDataSourse(_queryParams);
                                // For the four types listed above, detail rows are narrowed by
                                // Filter to those with usedtype "2".
                                if (VchTypeHelper.CheckExists((VchType)vchtype, noAfliveTypes))
                                    detailData = Filter(detailData);
                                IList costList = new List<IHashObject>();

                                foreach (IHashObject itemNew in detailData)
                                {
                                    string ktypeid = itemNew.GetValue<string>("ktypeid", string.Empty);
                                    string ptypeid = itemNew.GetValue<string>("ptypeid", string.Empty);
                                    // Quantity is negated and, when a unit code is set, multiplied
                                    // by unitrate: qty 3 with unitrate 12 gives -36. Values below
                                    // -1000000000 are clamped to that bound.
                                    decimal qty = -1 * itemNew.GetValue<decimal>("qty", 0);
                                    decimal ucode = itemNew.GetValue<decimal>("unit", 0);
                                    if (ucode != 0)
                                        qty = FormatData.FormatQty(qty * itemNew.GetValue<decimal>("unitrate", 0));
                                    IHashObject costData = new HashObject();
                                    costData["ptypeid"] = ptypeid;
                                    costData["ktypeid"] = ktypeid;
                                    costData["ucode"] = ucode;
                                    costData["qty"] = qty < -1000000000 ? -1000000000 : qty;
                                    costData["costmode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "costmode");
                                    costData["costtotal"] = 0;//因为无价规则所以给0
                                    costData["prodate"] = itemNew.GetValue<string>("prodate", string.Empty);
                                    costData["usefulenddate"] = itemNew.GetValue<string>("usefulenddate", string.Empty);
                                    costData["jobnumber"] = itemNew.GetValue<string>("blockno", string.Empty);
                                    costData["price"] = itemNew.GetValue<decimal>("price", 0);
                                    costData["btypeid"] = row.GetValue<string>("btypeid", string.Empty);
                                    costData["vchtype"] = vchtype;
                                    costList.Add(costData);
                                }
                                // Each returned costprice text is split on '*' into entries and
                                // each entry on '#'; a second part larger than the first marks the
                                // condition met and stops both loops. E.g. entry "5#8": 8 > 5, so
                                // met.
                                IList costPriceList = proxy.HightAuditCostPrice(costList, "");
                                foreach (IHashObject costPriceData in costPriceList)
                                {
                                    string strsql = costPriceData.GetValue<string>("costprice", string.Empty);
                                    string[] costString = strsql.Split('*');
                                    for (int m = 0; m < costString.Length; m++)
                                    {
                                        if (!string.IsNullOrEmpty(costString[m]))
                                        {
                                            string[] detailCost = costString[m].Split('#');
                                            if (FormatData.ObjToDecimal(detailCost[1]) > FormatData.ObjToDecimal(detailCost[0]))
                                            {
                                                isCon = true;
                                                isOk = true;
                                                break;
                                            }
                                            else
                                            {
                                                isCon = false;
                                            }
                                        }

                                    }
                                    if (isOk)
                                    {
                                        break;
                                    }
                                }
                            }
                            // Price check: one request per detail row, built from the shared pdata
                            // template and cloned each time so the rows stay separate.
                            if (isCheckPrice)//检查售价
                            {

                                IList priceList = new List<IHashObject>();
                                IHashObject pdata = new HashObject();
                                pdata["ktypeid"] = "";
                                pdata["qty"] = 0;
                                pdata["costmode"] = 0;
                                pdata["costtotal"] = 0;
                                pdata["prodate"] = "";
                                pdata["jobnumber"] = "";
                                pdata["usefulenddate"] = "";
                                pdata["btypeid"] = row.GetValue<string>("btypeid", string.Empty);
                                pdata["vchtype"] = vchtype;
                                // Detail rows fetched by an earlier check are reused; otherwise
                                // they are loaded here.
                                if (detailData == null)
                                {
                                    detailData = service.GetDetailGridDataSourse(_queryParams);
                                }
                                if (VchTypeHelper.CheckExists((VchType)vchtype, noAfliveTypes))
                                    detailData = Filter(detailData);
                                // ckpriceprice names the price field compared, lower-cased;
                                // ckpricedx picks the comparison.
                                string checkPriceItem = data.GetValue<string>("ckpriceprice", string.Empty).ToLower();
                                string checkPriceCondition = data.GetValue<string>("ckpricedx", string.Empty);
                                foreach (IHashObject pitem in detailData)
                                {
                                    pdata["ptypeid"] = pitem.GetValue<string>("ptypeid");
                                    pdata["ucode"] = pitem.GetValue<decimal>("unit", 0);
                                    pdata["price"] = pitem.GetValue<decimal>("price", 0);
                                    priceList.Add(pdata.Clone(true));
                                }
                                IList priceLists = proxy.HightAuditCostPrice(priceList, "pricetype");
                                foreach (IHashObject pset in priceLists)
                                {
                                    // With "大于", a pprice above the configured price fails the
                                    // level and ends this loop; otherwise the condition is met and
                                    // the loop stops. "小于" works the same with below.
                                    if (checkPriceCondition == "大于")
                                    {

                                        if (pset.GetValue<decimal>("pprice", 0) > pset.GetValue<decimal>(checkPriceItem, 0))
                                        {
                                            isCon = false;
                                            break;
                                        }
                                        else
                                        {
                                            isCon = true;
                                            isOk = true;
                                        }
                                    }
                                    if (checkPriceCondition == "小于")
                                    {

                                        if (pset.GetValue<decimal>("pprice", 0) < pset.GetValue<decimal>(checkPriceItem, 0))
                                        {
                                            isCon = false;
                                            break;
                                        }
                                        else
                                        {
                                            isCon = true;
                                            isOk = true;
                                        }
                                    }
                                    if (isOk)
                                    {
                                        break;
                                    }
                                }
                            }
                            // Total check: the condition is met when the total lies outside the
                            // range cktotaltotal1 to cktotaltotal2; inside the range fails the
                            // level. E.g. range 0 to 1000 and a total of 1500 is met.
                            if (isCheckTotal)//检查金额检查金额合计
                            {

                                decimal checkTotal1 = data.GetValue<decimal>("cktotaltotal1", 0);
                                decimal checkTotal2 = data.GetValue<decimal>("cktotaltotal2", 0);
                                decimal? detailTotal = 0;
                                // Supplier returns sum every detail row's debittotal (zero with no
                                // rows); transfers and store deliveries sum intotal over usedtype
                                // 2 rows; loss, overflow and lend bills sum non-negative totals;
                                // other types use the row's own total.
                                if (vchtype == (int)VchType.供应商退货单)
                                {
                                    detailData = service.GetDetailGridDataSourse(_queryParams);
                                    detailTotal = detailData.Count > 0 ? GetSum(detailData, "debittotal", "a") : 0;
                                }
                                else if (vchtype == (int)VchType.调拨单 || vchtype == (int)VchType.门店配送单 || vchtype == (int)VchType.报损单 || vchtype == (int)VchType.报溢单 || VchTypeHelper.BillLends((VchType)vchtype))
                                {
                                    detailData = service.GetDetailGridDataSourse(_queryParams);
                                    if (vchtype == (int)VchType.调拨单 || vchtype == (int)VchType.门店配送单)
                                    {
                                        detailTotal = GetSum(detailData, "intotal", "b");
                                    }
                                    else
                                    {
                                        detailTotal = GetSum(detailData, "total", "c");
                                    }
                                }
                                else
                                {
                                    detailTotal = row.GetValue<decimal>("total", 0);
                                }
                                if (detailTotal < checkTotal1 || detailTotal > checkTotal2)
                                {
                                    isCon = true;
                                    isOk = true;
                                }
                                else
                                {
                                    isCon = false;
                                    isOk = true;
                                    break;
                                }
                            }

                            // Quantity check, same range rule with ckqtyqty1 and ckqtyqty2: 报损单,
                            // 调拨单 and 门店配送单 sum non-negative quantities, other types sum every
                            // detail quantity.
                            if (isCheckQty)//检查数量
                            {
                                if (detailData == null)
                                {
                                    detailData = service.GetDetailGridDataSourse(_queryParams);
                                }
                                if (VchTypeHelper.CheckExists((VchType)vchtype, noAfliveTypes))
                                    detailData = Filter(detailData);
                                decimal checkQty1 = data.GetValue<decimal>("ckqtyqty1", 0);
                                decimal checkQty2 = data.GetValue<decimal>("ckqtyqty2", 0);
                                decimal detailQty = 0;
                                if (vchtype == (int)VchType.报损单 || vchtype == (int)VchType.调拨单 || vchtype == (int)VchType.门店配送单)
                                {
                                    detailQty = GetSum(detailData, "qty", "d");
                                }
                                else
                                {
                                    detailQty = detailData.Count > 0 ? GetSum(detailData, "qty", "a") : 0;
                                }

                                if (detailQty < checkQty1 || detailQty > checkQty2)
                                {
                                    isCon = true;
                                    isOk = true;
                                }
                                else
                                {
                                    isCon = false;
                                    isOk = true;
                                    break;
                                }
                            }

                            // Gross-profit check for sales bills: row total minus the preferential
                            // total minus feetotal, compared with the range ckmlml1 to ckmlml2.
                            // E.g. total 1000, preferential 100, fee 50 gives 850.
                            if (isCheckML)//检查毛利
                            {
                                if (VchTypeHelper.BillSales((VchType)vchtype))
                                {
                                    decimal preTotal = util.GetPreferenedTotal(row);
                                    decimal total = System.Convert.ToDecimal(row.GetValue<decimal>("total", 0) - preTotal);
                                    decimal prefee = System.Convert.ToDecimal(row.GetValue<decimal>("feetotal", 0));
                                    decimal checkMl1 = data.GetValue<decimal>("ckmlml1", 0);
                                    decimal checkMl2 = data.GetValue<decimal>("ckmlml2", 0);
                                    decimal retMl = total - prefee;
                                    if (retMl < checkMl1 || retMl > checkMl2)
                                    {
                                        isCon = true;
                                        isOk = true;
                                    }
                                    else
                                    {
                                        isCon = false;
                                        isOk = true;
                                        break;
                                    }
                                }
                            }
                            // Credit-balance check for the cost-price sale types, skipping order
                            // types and vchtype 160: CheckArLimit true means the condition is met.
                            if (isChecXXYE)//检查信用余额检查值
                            {
                                if (VchTypeHelper.CheckSalePLiCostPVchTypes((VchType)vchtype) && !VchTypeHelper.OrderVchtypes((VchType)vchtype) && vchtype != 160)
                                {
                                    if (detailData == null)
                                    {
                                        detailData = service.GetDetailGridDataSourse(_queryParams);
                                    }
                                    if (util.CheckArLimit(row, (VchType)vchtype, detailData))
                                    {
                                        isCon = true;
                                        isOk = true;
                                    }
                                    else
                                    {
                                        isCon = false;
                                        isOk = true;
                                        break;
                                    }
                                }
                            }
                            // Receivable check for the same types: CheckBtypeCQAR returning false
                            // means the condition is met.
                            if (isChecXYYE)//检查欠款余额查看值
                            {

                                if (VchTypeHelper.CheckSalePLiCostPVchTypes((VchType)vchtype) && !VchTypeHelper.OrderVchtypes((VchType)vchtype) && vchtype != 160)
                                {
                                    if (util.CheckBtypeCQAR(row, (VchType)vchtype) == false)
                                    {
                                        isCon = true;
                                        isOk = true;
                                    }
                                    else
                                    {
                                        isCon = false;
                                        isOk = true;
                                        break;
                                    }
                                }

                            }

                            // After the checks of a level, a met condition ends the level loop.
                            if (isOk)
                            {
                                if (isCon)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            

            
            return dt;
        }
        /// <summary>
        /// Returns a new list of the items whose usedtype, trimmed, is "2"; the input list is left
        /// unchanged.
        /// </summary>
        public IList Filter(IList lists)
        {
            IList result = new ArrayList();
            foreach (IHashObject item in lists)
            {
                if (item.GetValue<string>("usedtype", "").Trim() == "2")
                {
                    result.Add(item);
                }
            }
            return result;
        }
        /// <summary>
        /// Sums sumName over the list by mode: "a" every item, "b" items whose usedtype is 2, "c"
        /// items whose total is not negative, "d" items whose qty is not negative. Any other mode
        /// sums nothing and returns 0.
        /// </summary>
        public decimal GetSum(IList lists, string sumName, string type)
        {
            decimal detailTotal = 0;
            foreach (IHashObject item in lists)
            {
                if (type == "a")
                {

                    detailTotal += item.GetValue<decimal>(sumName, 0);
                }
                else if (type == "b")
                {
                    if (item.GetValue<decimal>("usedtype", 0) == 2)
                    {
                        detailTotal += item.GetValue<decimal>(sumName, 0);
                    }

                }
                else if (type == "c")
                {
                    if (item.GetValue<decimal>("total", 0) >= 0)
                    {
                        detailTotal += item.GetValue<decimal>(sumName, 0);
                    }

                }
                else if (type == "d")
                {
                    if (item.GetValue<decimal>("qty", 0) >= 0)
                    {
                        detailTotal += item.GetValue<decimal>(sumName, 0);
                    }

                }
            }
            return detailTotal;
        }
        /// <summary>
        /// Writes DbName into queryParams from OrderType, which defaults to 0 when missing.
        /// </summary>
        public void GetDbName(IHashObject queryParams)
        {
            int ordertype = FormatData.GetHashObject<int>(queryParams, "OrderType", 0);
            int vchType = queryParams.GetValue<int>("vchtype", 0);
            switch (ordertype)
            {
                case (int)SaleOrder.草稿调出:
                    queryParams["DbName"] = "bakdlyorder";
                    break;
                case (int)SaleOrder.草稿:
                    queryParams["DbName"] = "IsOrderDlySale";
                    break;
                case (int)SaleOrder.期初存货:
                    queryParams["DbName"] = "StockDlyDetail";
                    break;
                default:
                    // Outside the three order types, supplier returns use BakCount and other types
                    // use bakdlyAudit, with 组合套件销售单 overridden to ProfitBakDetail.
                    queryParams["DbName"] = vchType == (int)VchType.供应商退货单 ? "BakCount" : "bakdlyAudit";
                    if (vchType == (int)VchType.组合套件销售单 || vchType == (int)VchType.组合套件销售单)
                    {
                        queryParams["DbName"] = "ProfitBakDetail";
                    }
                    break;
            }
        }
    }
}
