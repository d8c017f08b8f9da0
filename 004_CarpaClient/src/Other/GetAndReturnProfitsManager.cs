/*
 * Shows a paged grid of profit plans in one of two modes, taken from the page parameter "mode",
 * and lets the user query, add, modify, delete, stop and restore plans. InitPage adds the buttons
 * and grid handlers, and AppendGridColumns builds columns whose captions and drop-down items
 * depend on the mode. Each action handler checks the selection and permission and then calls the
 * server proxy in Service. When the work ends, the handler reloads the page it started on and
 * reselects the earlier row. The selected row's "states" value sets both the stop button's label
 * and the flow code sent when stopping or restoring.
 */
namespace CarpaClient.Other
{
    using CarpaClient;
    using System;
    using System.Collections;
    using CarpaClient.Common;
    using Galbenia.Windows.Controls;
    using System.Collections.Generic;
    using Carpa.Collections;
    using System.Windows;
    using Galbenia.Windows.Common;
    using CarpaClientScheme.Input;
    using CarpaClientScheme.Report;
    using CarpaClientScheme;
    using CarpaServer.Other.Proxy;
    using GraspControls;
    using CarpaClient.Common;
    using CarpaServer.Common.Proxy;
    using DataGridLength = System.Windows.Controls.DataGridLength;
    /// <summary>
    /// 获返利方案管理
    /// </summary>
    public class GetAndReturnProfitsManager : ReportPage<GetAndReturnProfitsMangerServiceProxy>
    {
        /// <summary>
        /// Mode 0 yields 777 and any other mode yields 778. The new, modify and delete handlers
        /// pass the same pair straight to LimitUtils.Limit.
        /// </summary>
        public override int Limit()
        {
            if (Mode==0)
                return 777;
            return 778;
        }
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.View;
        }
        /// <summary>
        /// 模式：0获利,1返利
        /// </summary>
        public int Mode
        {
            // Read from PageParams on every access and defaults to 0 when the key is absent, so
            // any non-zero value takes the second branch everywhere below.
            get { return PageParams.GetValue<int>("mode", 0); }
        }
        /// <summary>
        /// 模式文本
        /// </summary>
        public string ModeText{
            get{
                if (this.Mode == 0)
                    return "获利";
                return "返利";            
            }        
        }
        protected override IList<Column> AppendGridColumns()
        {
            // The grid configuration id follows the mode: 1132 for mode 0, 1133 otherwise.
            MainForm.Grid.ConfigID = Mode == 0 ? 1132 : 1133;
            MainForm.Grid.IsReadOnly = false;
            MainForm.Grid.IsModifyOnly = true;
            IList<Column> cols = new List<Column>();
            // The check column bound to "selected" feeds Grid.SelectedItems, which the delete,
            // modify and stop handlers read. AllowHide is off so the column can't be hidden.
            Column multCheckColumn = HHColumn.MultSelectColumn(true, "选择", "selected", true, false);
            multCheckColumn.AllowHide = false;
            cols.Add(multCheckColumn);
            cols.Add(HHColumn.TextColumn("方案名称", "planname", true, true, HorizontalAlignment.Left, 0));
            cols.Add(HHColumn.TextColumn("方案编号", "number", true, true, HorizontalAlignment.Left, 0));
            XWBaseInfoColumn inputnoColumn = (XWBaseInfoColumn)HHColumn.EtypeColumn("eusercode,efullname", "制定人编号,制定人全名", "inputno", true, true, HHColumn.etypeEformPath, false); ;
            inputnoColumn.AllowBaseInfoFilter = true;
            cols.Add(inputnoColumn);
            cols.Add(HHColumn.DateColumn("制定日期", "plandate", true, true));
            //开始选择
            DropDownColumn pickupmode = new DropDownColumn();
            pickupmode.IsReadOnly = true;
            pickupmode.Width = new DataGridLength(120);
            pickupmode.DataField = "pickupmode";
            pickupmode.Caption = ModeText+"方式";
            // The stored pickupmode codes mean different things per mode: mode 0 offers three
            // purchase-based options (0 to 2) and other modes offer five sales-based ones (0 to
            // 4). The same number therefore shows a different caption depending on Mode.
            if (Mode == 0)
            {
                pickupmode.Items.Add(new ListItem() { Text = "按商品进货数量", Value = 0 });
                pickupmode.Items.Add(new ListItem() { Text = "按商品进货金额", Value = 1 });
                pickupmode.Items.Add(new ListItem() { Text = "按单位进货金额", Value = 2 });
            }
            else
            {
                pickupmode.Items.Add(new ListItem() { Text = "按商品销售数量", Value = 0 });
                pickupmode.Items.Add(new ListItem() { Text = "按商品销售金额", Value = 1 });
                pickupmode.Items.Add(new ListItem() { Text = "按商品销售毛利", Value = 2 });
                pickupmode.Items.Add(new ListItem() { Text = "按客户销售金额", Value = 3 });
                pickupmode.Items.Add(new ListItem() { Text = "按客户销售毛利", Value = 4 });
            }
            cols.Add(pickupmode);
            //计算方式
            DropDownColumn calculatemode = new DropDownColumn();
            calculatemode.IsReadOnly = true;
            calculatemode.DataField = "calculatemode";
            calculatemode.Caption = "计算方式";
            // Captions end with ModeText, e.g. in mode 0 value 1 shows "按金额获利".
            calculatemode.Items.Add(new ListItem() { Text = "按商品金额比例" + ModeText, Value = 0 });
            calculatemode.Items.Add(new ListItem() { Text = "按金额" + ModeText, Value = 1 });
            cols.Add(calculatemode);
            cols.Add(HHColumn.DateColumn("方案开始日期", "begindate", true, true));
            cols.Add(HHColumn.DateColumn("方案结束日期", "enddate", true, true));
            cols.Add(HHColumn.MemoColumn("备注", "comment", true, true));
            cols.Add(HHColumn.TextColumn("终止人", "stopname", true, true, HorizontalAlignment.Left, 0));
            cols.Add(HHColumn.TextColumn("终止时间", "stoptime", true, true, HorizontalAlignment.Left, 0));
            cols.Add(HHColumn.TextColumn("恢复人", "unstopname", true, true, HorizontalAlignment.Left, 0));
            cols.Add(HHColumn.TextColumn("恢复时间", "unstoptime", true, true, HorizontalAlignment.Left, 0));


            // states 1 displays as "终止" and 0 as blank. The same field switches the stop button's
            // label and the flow code in DoStopButtonClick.
            DropDownColumn states = new DropDownColumn();
            states.DataField = "states";
            states.Caption = "状态";
            states.Items.Add(new ListItem() { Text = "", Value = 0 });
            states.Items.Add(new ListItem() { Text = "终止", Value = 1 });
            cols.Add(states);
            
            return cols;
        }
        
        protected override void InitPage()
        {
            // The title reads 获利方案管理 or 返利方案管理 depending on the mode.
            MainForm.Title = ModeText + "方案管理";
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.Grid.SummaryText = "";
            // Each button is added both to MainForm.Controls and to the bottom-left bar.
            GraspButton button = new GraspButton();
            button.Text = "查询条件";
            button.Click += DoSerachButtonClick;
            MainForm.Controls.Add(button);
            MainForm.BottomLeft.Items.Add(button);

            GraspButton newbutton = new GraspButton();
            newbutton.Text = "新增";
            newbutton.Click += DoNewButtonClick;
            MainForm.Controls.Add(newbutton);
            MainForm.BottomLeft.Items.Add(newbutton);

            GraspButton modifybutton = new GraspButton();
            modifybutton.Text = "修改";
            modifybutton.Click += DoModifyButtonClick;
            MainForm.Controls.Add(modifybutton);
            MainForm.BottomLeft.Items.Add(modifybutton);

            GraspButton delbutton = new GraspButton();
            delbutton.Text = "删除";
            delbutton.Click += DoDelButtonClick;
            MainForm.Controls.Add(delbutton);
            MainForm.BottomLeft.Items.Add(delbutton);

            GraspButton stopbutton = new GraspButton();
            stopbutton.Text = "终止";
            // This name lets Grid_SelectionChanged and DoStopButtonClick find the button later
            // through FindControl.
            stopbutton.Name = "stopButton";
            stopbutton.Click += DoStopButtonClick;
            MainForm.Controls.Add(stopbutton);
            MainForm.BottomLeft.Items.Add(stopbutton);
            MainForm.Grid.RowDoubleClick += DoRowDoubleClick;
            MainForm.Grid.SelectionChanged += Grid_SelectionChanged;
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            var row = MainForm.Grid.SelectedRowData;
            if (row == null)
                return;
            GraspButton stopbutton = MainForm.FindControl<GraspButton>("stopButton");
            // A selected row with states 1 turns the button into "恢复" (restore), and anything else
            // into "终止" (stop). With no selected row the label keeps its previous text.
            stopbutton.Text = row.GetValue<int>("states", 0) == 1 ? "恢复" : "终止";
        }
        

        #region 删除单据(实现)

        /// <summary>
        /// 行双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoRowDoubleClick(object sender, EventArgs e)
        {
            var row = MainForm.Grid.SelectedRowData;
            if (row == null)
                return;
            AppUtilsClient.CheckActiveThrowMessage();
            // Row index and page index are captured before the dialog opens, so that on close the
            // same page is reloaded and the earlier row reselected.
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int PageIndex = MainForm.Grid.Pager.PageIndex;

            GetAndReturnProfitsSetAction action = new GetAndReturnProfitsSetAction();
            // The selected row serves as the dialog's parameters with mode and status keys added,
            // and view status opens it for viewing.
            action.PageParams = row;
            action.PageParams["mode"] = Mode;
            action.PageParams["status"] = (int)NormaleStatus.view;
            action.ExecuteModal();
            action.Form.Closed += (sender1, e1) =>
            {
                MainForm.Grid.Pager.RefreshPage(PageParams,PageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
            };

        }
        private void DoDelButtonClick(object sender, EventArgs e)
        {
            // Nothing happens on an empty grid; otherwise at least one checked plan is required.
            if (MainForm.Grid.DataSource.Count <= 0)
                return;
            AppUtilsClient.CheckActiveThrowMessage();
            UIUtils.CheckError(MainForm.Grid.SelectedItems.Count < 1, string.Format("请勾选要删除的方案！"));
            CarpaClient.Common.LimitUtils.Limit(Mode == 0 ? 777 : 778, OperatorLimit.Delete, 1);
            // Deletion goes on only when the permission check for Limit() with Delete returns
            // true.
            if (!CarpaClient.Common.LimitUtils.Limit(Limit(), OperatorLimit.Delete, 1))
                return;
            GraspMessageBox.ConfirmOk("是否确定删除所选中的方案?", () =>
            {
                // rowindex, rowcount and pageindex are gathered into data, which DeletePro carries
                // through each of its steps.
                IHashObject data = new HashObject();
                data["rowindex"] = MainForm.Grid.SelectedRowIndex;
                data["rowcount"] = MainForm.Grid.RowCount;
                data["pageindex"] = MainForm.Grid.Pager.PageIndex;
                IList lists = MainForm.Grid.SelectedItems;
                // Deletion starts at the first checked item.
                DeletePro(0, lists, data);
            });

        }
        /// <summary>
        /// 删除方案
        /// </summary>
        /// <param name="k"></param>
        /// <param name="lists"></param>
        /// <param name="data"></param>
        public void DeletePro(int k, IList lists, IHashObject data)
        {
            // Deletes checked plans starting at index k. When the server reports a plan as missing
            // (-1) or in use (-2), a message is shown and the loop returns. The message's close
            // callback resumes at the next index, so only one message is open at a time. Example:
            // with three items where the second returns -2, the first is deleted and the message
            // appears; after it closes, DeletePro(2, ...) deletes the third.
            for (int i = k; i < lists.Count; i++)
            {
                IHashObject value = (IHashObject)lists[i];
                string vchcode = value.GetValue<string>("vchcode", "0");
                // An empty code ends the whole run, not just this item.
                if (string.IsNullOrEmpty(vchcode))
                    return;
                int IsTrue = Service.IsProfitsCanDo(vchcode);
                if (IsTrue == -1)
                {
                    string str = "该方案不存在，可能已经被删除！";
                    GraspMessageBox.Show(str, () => DeletePro(i + 1, lists, data));
                    return;
                }
                else
                {
                    if (IsTrue == -2)
                    {
                        string str = "该方案已经被使用，不能删除！";
                        GraspMessageBox.Show(str, () => DeletePro(i + 1, lists, data));
                        return;
                    }
                }
                IHashObject info = new HashObject();
                info["vchcode"] = value.GetValue<string>("vchcode", "");
                // flow 3 is the code this page sends for deletion; stop and restore send 1 and 2.
                info["flow"] = 3;
                info["operater"] = UserInfo.UserID;
                info["szstring"] = "";
                Service.DeleteProfits(info);
                // The grid refresh runs only when the final item of the list reaches deletion in
                // this pass.
                if(i==lists.Count-1)
                    BusinessComm.DelectToRefreshGrid(MainForm.Grid, PageParams, value);
            }
        }
        #endregion

        #region 终止与恢复
        private void DoStopButtonClick(object sender, EventArgs e)
        {
            if (MainForm.Grid.DataSource.Count <= 0)
                return;
            AppUtilsClient.CheckActiveThrowMessage();
            // Exactly one checked plan is required, and the messages reuse the button's current
            // label so they read as stop or restore.
            UIUtils.CheckError(MainForm.Grid.SelectedItems.Count < 1, string.Format("请勾选要{0}的方案！", MainForm.FindControl<GraspButton>("stopButton").Text));
            UIUtils.CheckError(MainForm.Grid.SelectedItems.Count > 1, string.Format("每次只能{0}一种方案！", MainForm.FindControl<GraspButton>("stopButton").Text));
            IHashObject row = (IHashObject)MainForm.Grid.SelectedItems[0];
            // A row holding one key or fewer counts as no selection.
            UIUtils.CheckError(row == null || !(row.Count > 1), string.Format("请勾选要{0}的方案！", MainForm.FindControl<GraspButton>("stopButton").Text));
            CarpaClient.Common.LimitUtils.Limit(Mode == 0 ? 818 : 819, OperatorLimit.Modify, 1);
            // IsProfitsDeleted returning true blocks the action with a message that the plan no
            // longer exists.
            bool IsCanDoit = Service.IsProfitsDeleted(row.GetValue<string>("vchcode", "0"));
            UIUtils.CheckError(IsCanDoit, string.Format("方案不存在，可能已经被删除！"));
            string vchcode = row.GetValue<string>("vchcode", "");
            if (string.IsNullOrEmpty(vchcode))
                return;
            IHashObject info = new HashObject();
            info["vchcode"] = vchcode;
            // A stopped plan (states 1) sends flow 2 to restore it; any other state sends flow 1
            // to stop it.
            info["flow"] = row.GetValue<int>("states", 0) == 1 ? 2 : 1;
            info["operater"] = UserInfo.UserID;
            info["szstring"] = "";

            int rowindex = MainForm.Grid.SelectedRowIndex;
            int PageIndex = MainForm.Grid.Pager.PageIndex;

            // The server answers through a callback. Result 0 reloads the captured page and
            // reselects the row; any other value goes to ShowFlowMessage together with the "dt"
            // list, or an empty list if none came back.
            Service.SetGetAndReturnProfits(info, (result) =>
            {
                if (result.GetValue<int>("result")!=0)
                {
                    ShowFlowMessage(result.GetValue<int>("result"), result.GetValue<IList>("dt", new ArrayList()));
                }
                else
                {
                    MainForm.Grid.Pager.RefreshPage(PageParams, PageIndex,()=>
                    {
                        ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                    });
                }
            });
        }
        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="err"></param>
        /// <param name="lists"></param>
        public void ShowFlowMessage(int err, IList lists)
        {
            // Codes -1 to -4 each map to a fixed message through UIUtils.CheckError. Codes -5 and
            // -6 come with a list of conflicting plans that is shown one by one.
            UIUtils.CheckError(err == -1, "该方案已经被终止,不能再终止!");
            UIUtils.CheckError(err == -2, "该方案还没有到执行时间，不能被终止!");
            UIUtils.CheckError(err == -3, "该方案已经过了执行时间，不能再进行终止、恢复等操作!");
            UIUtils.CheckError(err == -4, "该方案已经恢复,不能再恢复!");
            if (err == -5 || err == -6)
            {
                ShouMessage(0,err,lists);
            }
        }
        public void ShouMessage(int index, int mes, IList lists)
        {
            // Shows one conflict per call, and the message's close callback moves on to the next
            // index. The chain ends when index reaches lists.Count, so an empty list shows
            // nothing.
            if (index < lists.Count)
            {
                IHashObject row = (HashObject)lists[index];
                string planname = row.GetValue<string>("planname", "");
                // Unit and product full names come from the base-info cache, looked up by btypeid
                // and ptypeid, with "00000" when either key is missing.
                string btypename = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", row.GetValue<string>("btypeid", "00000"), "bfullname").ToString();
                string ptypename = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", row.GetValue<string>("ptypeid", "00000"), "pfullname").ToString();
                // An empty product name or "全部商品" means the conflict is on the unit alone, so the
                // message leaves out the product.
                if (ptypename == "" || ptypename == "全部商品")
                {
                    string str = string.Format("与方案【{0}】中的适用单位【{1}】重复！不能恢复！", planname, btypename);
                    Galbenia.Windows.Common.MessageBox.Show(str, () => ShouMessage(index + 1, mes, lists));
                    return;
                }
                string str1 = string.Format("与方案【{0}】中的适用单位【{1}】下的适用商品【{2}】重复！不能恢复！", planname, btypename, ptypename);
                Galbenia.Windows.Common.MessageBox.Show(str1, () => ShouMessage(index + 1, mes, lists));
                return;
            }
        }
        #endregion

        #region 修改

        private void DoModifyButtonClick(object sender, EventArgs e)
        {
            if (MainForm.Grid.DataSource.Count <= 0)
                return;
            AppUtilsClient.CheckActiveThrowMessage();
            // Modification needs exactly one checked row that holds more than one key.
            UIUtils.CheckError(MainForm.Grid.SelectedItems.Count < 1, string.Format("请勾选要修改的方案！"));
            UIUtils.CheckError(MainForm.Grid.SelectedItems.Count > 1, string.Format("每次只能选择一张方案修改！"));
            IHashObject row = (IHashObject)MainForm.Grid.SelectedItems[0];
            UIUtils.CheckError(row == null || !(row.Count > 1), string.Format("请勾选要修改的方案！"));
            // The edit permission (Delete is the same input right as Modify); with warn 1 a missing right stops here.
            CarpaClient.Common.LimitUtils.Limit(Mode == 0 ? 777 : 778, OperatorLimit.Delete, 1);
            // The server check blocks missing (-1) and already used (-2) plans before the editor
            // opens.
            int IsTrue = Service.IsProfitsCanDo(row.GetValue<string>("vchcode", "0"));
            UIUtils.CheckError(IsTrue == -1, string.Format("该方案不存在，可能已经被删除！"));
            UIUtils.CheckError(IsTrue == -2, string.Format("该方案已经被使用，不能修改！"));

            int rowindex = MainForm.Grid.SelectedRowIndex;
            int PageIndex = MainForm.Grid.Pager.PageIndex;

            GetAndReturnProfitsSetAction action = new GetAndReturnProfitsSetAction();
            action.PageParams = row;
            action.PageParams["mode"] = Mode;
            // Edit status opens the same dialog used for viewing, with the row as its parameters.
            action.PageParams["status"] = (int)NormaleStatus.edit;
            action.ExecuteModal();
            action.Form.Closed += (sender1, e1) =>
            {
                MainForm.Grid.Pager.RefreshPage(PageParams,PageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
            };
        }

        #endregion

        #region 新增
        private void DoNewButtonClick(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            // The create permission is checked. The dialog starts with only mode and status in its
            // parameters, so no row data is passed.
            CarpaClient.Common.LimitUtils.Limit(Mode == 0 ? 777 : 778, OperatorLimit.Create, 1);

            int rowindex = MainForm.Grid.SelectedRowIndex;
            int PageIndex = MainForm.Grid.Pager.PageIndex;

            GetAndReturnProfitsSetAction action = new GetAndReturnProfitsSetAction();
            action.PageParams["mode"] = Mode;
            action.PageParams["status"] = (int)NormaleStatus.created;
            action.ExecuteModal();
            // The log entry is written right after the dialog is opened, without waiting for it to
            // close.
            BusinessComm.WriteLog(ModeText+"方案管理", "新增", "", 0);
            action.Form.Closed += (sender1, e1) =>
            {
                MainForm.Grid.Pager.RefreshPage(PageParams, PageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });

            };
        }
        #endregion

        #region 业务查询
        private void DoSerachButtonClick(object sender, EventArgs e)
        {
            InputBasePageAction queryaction = new InputBasePageAction();
            // The query dialog is set up for filter data with a bdate label.
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.FilterData;
            mode.Lable.Add(InputUnit.bdate);
            queryaction.PageParams["mode"] = mode;
            queryaction.ExecuteModal();
            queryaction.Form.Ok += ((send1, e1) =>
            {
                MainAction.UpdateLable(queryaction.result);
                // Copying the result into PageParams keeps the filter for later RefreshPage calls
                // in the other handlers, which all pass PageParams.
                queryaction.result.CopyTo(PageParams);
                MainForm.Grid.Pager.Refresh(queryaction.result);
            });
        }

        #endregion
    }
}
