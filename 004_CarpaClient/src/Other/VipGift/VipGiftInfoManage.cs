/*
 * Runs a paged report page that lists member gift records and lets the user add, edit, delete,
 * stop and query them. AppendGridColumns and InitPage build the grid and the bottom button bar,
 * and each button handler either opens a modal input page or calls the
 * VipGiftInfoManageServiceProxy service, then reloads the grid. Most handlers save the selected
 * row index before they act and restore it after the pager reloads, so the user stays on the same
 * record. The query handler writes the query type, operator and date filter into PageParams, and
 * its refresh passes them to the pager. The selection handler and the stop handler both keep the
 * stop button's enabled state in line with the selected row's isstop value.
 */
using CarpaServer.Other.VipGift.Proxy;
using SelneFen.Other.VipGift;
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls.Primitives;
using CarpaClientScheme.Report;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClient;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using CarpaClientScheme.Input;
using CarpaClient.Tc;

namespace CarpaClient.Other.VipGift
{
    /// <summary>
    /// Grid rows are hash objects keyed by field name; fguid identifies the record in every service
    /// call and in every page this class opens, and isstop drives the stop button.
    /// </summary>
    public class VipGiftInfoManage : ReportPage<VipGiftInfoManageServiceProxy>
    {
        public override string HelpFileName()
        {
            return "会员礼品设置";
        }

        /// <summary>
        /// The add, modify, delete, stop and double-click handlers pass this same number to
        /// LimitUtils, so changing it here alone would leave their checks on a different value.
        /// </summary>
        public override int Limit()
        {
            return 769;
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.LIMIT_QUERY;
        }
        public override void Initialize()
        {
            base.Initialize();
        }

        protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            MainForm.Grid.ConfigID = 1155;
            List<Column> result = new List<Column>();
            result.Add(HHColumn.PtypeColumn("pusercode,pfullname", "礼品编号,礼品名称", "ptypeid", true, true, "*@#$%8"));
            result.Add(HHColumn.QtyColumn("赠送数量", "qty_gift", true, true));
            result.Add(HHColumn.QtyColumn("领取数量", "qty_used", true, true));
            // Remaining quantity is not read from the data but evaluated per row from
            // qty_gift-qty_used: a gift with qty_gift 10 and qty_used 3 shows 7.
            Galbenia.Windows.Controls.XWExpressionNumberColumn column = (Galbenia.Windows.Controls.XWExpressionNumberColumn)HHColumn.ExpressionNumberColumn("剩余数量", "syqty", "qty_gift-qty_used", DitDefInfo.DitQty, "qty", true, true, true, HorizontalAlignment.Left);
            result.Add(column);
            result.Add(HHColumn.DateColumn("开始日期", "date_begin", true, true));
            result.Add(HHColumn.DateColumn("结束日期", "date_end", true, true));
            result.Add(HHColumn.QtyColumn("每会员限领数量", "qty_limit", true, true));
            result.Add(HHColumn.TextColumn("备注", "comment", true, true));


            // The isstop dropdown maps 0 to a blank cell and 1 to "终止" (stopped); any other value
            // has no list item.
            DropDownColumn pState = new DropDownColumn();
            pState.Caption = "状态";
            pState.DataField = "isstop";
            pState.ListItems = "0=,1=终止";
            result.Add(pState);

            return result;
        }

        protected override void InitPage()
        {
            MainForm.Title = "会员礼品设置";
            MainForm.PageTitle.Text = Form.Title;
            MainForm.Grid.ShowFooter = true;
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;

            Button btnNew = new Button();
            btnNew.Text = "新增";
            btnNew.Click += new EventHandler(DoAddClick);
            MainForm.Controls.Add(btnNew);
            MainForm.BottomLeft.Items.Add(btnNew);

            Button btnModify = new Button();
            btnModify.Text = "修改";
            btnModify.Click += new EventHandler(DoModifyClick);
            MainForm.Controls.Add(btnModify);
            MainForm.BottomLeft.Items.Add(btnModify);

            Button btnDel = new Button();
            btnDel.Text = "删除";
            btnDel.Click += new EventHandler(DoDelClick);
            MainForm.Controls.Add(btnDel);
            MainForm.BottomLeft.Items.Add(btnDel);

            // Only this button gets a name, because DoGridSelectionChanged and DoStopClick look it
            // up with FindControl("btnStop"); renaming it here would break both lookups.
            Button btnStop = new Button();
            btnStop.Name = "btnStop";
            btnStop.Text = "终止";
            btnStop.Click += new EventHandler(DoStopClick);
            MainForm.Controls.Add(btnStop);
            MainForm.BottomLeft.Items.Add(btnStop);

            Button btnDetail = new Button();
            btnDetail.Text = "领取明细";
            btnDetail.Click += new EventHandler(DoDetailClick);
            MainForm.Controls.Add(btnDetail);
            MainForm.BottomLeft.Items.Add(btnDetail);

            Button btnbill = new Button();
            btnbill.Text = "礼品领取单";
            btnbill.Click += new EventHandler(DoVipGiftBillClick);
            MainForm.Controls.Add(btnbill);
            MainForm.BottomLeft.Items.Add(btnbill);

            Button btnQuery = new Button();
            btnQuery.Text = "查询条件";
            btnQuery.Click += new EventHandler(DoQueryClick);
            MainForm.Controls.Add(btnQuery);
            MainForm.BottomLeft.Items.Add(btnQuery);

            MainForm.Grid.RowDoubleClick += new EventHandler(DoRowDoubleClick);

            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;

            // Without this handler the stop button would keep whatever enabled state the
            // previously selected row gave it.
            MainForm.Grid.SelectionChanged += new EventHandler(DoGridSelectionChanged);

        }

        /// <summary>
        /// Disables the stop button when the grid holds no rows. If rows exist but none is
        /// selected, the button keeps its current state. Otherwise it is enabled unless the row's
        /// isstop is 1, and a missing isstop counts as 0, which enables it.
        /// </summary>
        internal void DoGridSelectionChanged(object sender, EventArgs e)
        {
            Button btnStop = this.Form.FindControl<Button>("btnStop");

            IList list = MainForm.Grid.SaveData();
            if (list == null || list.Count == 0)
            {
                btnStop.IsEnabled = false;
                return;
            }

            if (MainForm.Grid.SelectedRowData == null) { return; }
            IHashObject row = MainForm.Grid.SelectedRowData;

            btnStop.IsEnabled = row.GetValue<int>("isstop", 0) == 1 ? false : true;
        }

        /// <summary>
        /// Checks the active state and a separate add permission (793), then opens the gift
        /// collection bill; on Ok the current page is reloaded and the remembered row reselected.
        /// </summary>
        internal void DoVipGiftBillClick(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            LimitUtils.Limit(793, OperatorLimit.LIMIT_ADD);

            int oldIndex = MainForm.Grid.SelectedRowIndex;
            VipGiftUseAction fg = new VipGiftUseAction();
            fg.ExecuteModal();
            fg.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                MainForm.Grid.Pager.RefreshPage(delegate()
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, oldIndex);
                });
            };
        }

        /// <summary>
        /// Opens the filter dialog in multi-import mode with a gift-name label, then turns the
        /// confirmed result into page parameters and reloads the current page with them.
        /// </summary>
        internal void DoQueryClick(object sender, EventArgs e)
        {
            InputBasePageAction action = new InputBasePageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.MultImport;
            mode.Lable.Add(InputUnit.GiftName);
            action.PageParams["mode"] = mode;
            // The selector mode is cloned, so adding the GiftCard unit changes only this dialog's
            // selector and not the mode object FindSelector returned.
            GraspControls.Tc.SelectorMode tmpMode = GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName).Clone();
            tmpMode.Units.Add(GraspControls.Tc.SelectorUnit.GiftCard);
            action.Form.Ptype.Mode = tmpMode;
            action.Form.Ok += (object sender1, CancelEventArgs e1) =>
            {
                IHashObject res = action.result;

                // The whole dialog result is copied into PageParams first, so the filters the user
                // picked travel with the refresh below.
                res.CopyTo(PageParams);

                string begindate = res.GetValue<string>("begindate", string.Empty);
                string enddate = res.GetValue<string>("enddate", string.Empty);
                string whereSql = string.Empty;
                if (!string.IsNullOrEmpty(begindate))
                {
                    // A record matches if it starts inside the range, ends inside it, or spans it
                    // completely. For example, a gift running from day 1 to day 30 with a filter
                    // of day 10 to day 20 matches only through the third clause. Single quotes are
                    // doubled so a quote in a date string stays inside the SQL literal; an empty
                    // enddate becomes ''.
                    whereSql = string.Format(" and ((m.Date_Begin BETWEEN '{0}' AND '{1}' ) or (m.Date_End BETWEEN '{0}' AND '{1}') or (m.Date_Begin < '{0}' and m.Date_End > '{1}'))", begindate.Replace("'", "''"), (enddate ?? string.Empty).Replace("'", "''"));
                }
                // The ordering clause is appended even when no date was entered, so WhereSql is
                // never empty and the list is always sorted by m.OrderNO.
                whereSql += " order by m.OrderNO";

                IHashObject param = new HashObject();
                param["QryType"] = "VipGiftInfo_list";
                param["OperatorID"] = UserInfo.UserID;
                param["WhereSql"] = whereSql;
                // Copied after the dialog result, so QryType, OperatorID and WhereSql overwrite
                // any keys of the same name that the result put into PageParams.
                param.CopyTo(PageParams);

                int rowindex = MainForm.Grid.SelectedRowIndex;

                // The refresh stays on the current page index rather than returning to the first
                // page, so restoring rowindex lands on the same position.
                int currPageIndex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, currPageIndex, delegate()
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });

                //刷新细类lable
                MainAction.UpdateLable(res);
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// Sets GLabel to the gift's full name from the base-info cache, or to "全部礼品" (all gifts)
        /// when ptypeid is empty or "00000". SLabel shows giftstatus 0 as all, 1 as normal and 2 as
        /// stopped; any other value leaves it blank.
        /// </summary>
        private void UpdateLable(IHashObject obj)
        {
            string ptypeid = obj.GetValue<string>("ptypeid");
            ((Galbenia.Windows.Controls.LabelBase)(this.MainForm.FindControl<TextLabel>("GLabel"))).Text = ptypeid == string.Empty || ptypeid == "00000" ? "全部礼品" : AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "pfullname").ToString();
            int giftstatus = obj.GetValue<int>("giftstatus");
            string sState = string.Empty;
            switch (giftstatus)
            {
                case 0:
                    sState = "全部";
                    break;
                case 1:
                    sState = "正常";
                    break;
                case 2:
                    sState = "终止";
                    break;
            }
            ((Galbenia.Windows.Controls.LabelBase)(this.MainForm.FindControl<TextLabel>("SLabel"))).Text = sState;
        }

        /// <summary>
        /// Opens the input page in new-record state. The grid refresh and the "新增" log entry are
        /// attached to Closed rather than Ok, so they run whenever that form closes.
        /// </summary>
        internal void DoAddClick(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            LimitUtils.Limit(769, OperatorLimit.LIMIT_ADD);

            int oldIndex = MainForm.Grid.SelectedRowIndex;
            VipGiftInfoInputAction action = new VipGiftInfoInputAction();
            action.PageParams["bosState"] = BillOpenState.billOpenNew;
            action.ExecuteModal();
            action.Form.Closed += delegate(object sender1, EventArgs e1)
            {
                MainForm.Grid.Pager.RefreshPage(delegate()
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, oldIndex);
                });
                BusinessComm.WriteLog(this.MainForm.Title, "新增", "", 0);
            };
        }

        /// <summary>
        /// Before opening the record, the service confirms that the fguid still exists; when it
        /// does not, the negated result is passed to UIUtils.CheckError together with the
        /// deleted-or-incomplete message.
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowData == null) { return; }

            AppUtilsClient.CheckActiveThrowMessage();

            IHashObject row = MainForm.Grid.SelectedRowData;

            bool result = Service.CheckVipGiftExist(row.GetValue<string>("fguid"));
            UIUtils.CheckError(!result, "该记录已被删除或数据不完整，请检查！");

            int oldIndex = MainForm.Grid.SelectedRowIndex;


            VipGiftInfoInputAction action = new VipGiftInfoInputAction();
            IHashObject param = new HashObject();
            // This overload returns a bool, and the code uses it to choose the mode: false opens
            // the record view-only (billOpenShow), true opens it for editing (billOpenMod).
            if (LimitUtils.Limit(769, OperatorLimit.LIMIT_EDIT, 0) == false)
            {
                action.PageParams["bosState"] = BillOpenState.billOpenShow;
            }
            else
            {
                action.PageParams["bosState"] = BillOpenState.billOpenMod;
            }
            action.PageParams["ID"] = row.GetValue<string>("fguid");
            action.ExecuteModal();
            action.Form.Closed += delegate(object sender1, EventArgs e1)
            {
                MainForm.Grid.Pager.RefreshPage(delegate()
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, oldIndex);
                });
            };
        }

        /// <summary>
        /// Same flow as the double-click, except that the edit permission is required outright
        /// rather than falling back to view-only, and closing the form writes a "修改" log entry.
        /// </summary>
        internal void DoModifyClick(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowData == null) { return; }

            AppUtilsClient.CheckActiveThrowMessage();

            LimitUtils.Limit(769, OperatorLimit.LIMIT_EDIT);

            IHashObject row = MainForm.Grid.SelectedRowData;

            bool result = Service.CheckVipGiftExist(row.GetValue<string>("fguid"));
            UIUtils.CheckError(!result, "该记录已被删除或数据不完整，请检查！");

            int oldIndex = MainForm.Grid.SelectedRowIndex;


            VipGiftInfoInputAction action = new VipGiftInfoInputAction();
            IHashObject param = new HashObject();
            action.PageParams["bosState"] = BillOpenState.billOpenMod;
            action.PageParams["ID"] = row.GetValue<string>("fguid");
            action.ExecuteModal();
            action.Form.Closed += delegate(object sender1, EventArgs e1)
            {
                MainForm.Grid.Pager.RefreshPage(delegate()
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, oldIndex);
                });
                BusinessComm.WriteLog(this.MainForm.Title, "修改", "", 0);
            };
        }

        internal void DoDelClick(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowData == null) { return; }

            AppUtilsClient.CheckActiveThrowMessage();

            IHashObject rowdata = MainForm.Grid.SelectedRowData;

            int oldIndex = MainForm.Grid.SelectedRowIndex;

            LimitUtils.Limit(769, OperatorLimit.LIMIT_EDIT);

            GraspMessageBox.Confirm("数据删除后不能恢复，确认删除吗？"
                , delegate(bool onOK)
                {
                    if (onOK)
                    {

                        IHashObject param = new HashObject();
                        param["ID"] = rowdata.GetValue<string>("fguid");
                        param["OperatorID"] = UserInfo.UserID;
                        Service.DelVipGiftInfo(param, delegate(IHashObject result)
                        {
                            string message = result.GetValue<string>("@retmsg", string.Empty);
                            UIUtils.CheckError(!message.Empty(), message);

                            MainForm.Grid.Pager.RefreshPage(delegate()
                            {
                                ReportCommon.SelectOldIndex(MainForm.Grid, oldIndex);
                            });
                            BusinessComm.WriteLog(this.MainForm.Title, "删除", "", 0);
                        });
                    }
                }
            );
        }


        /// <summary>
        /// Toggles the stop flag: isstop 0 is sent as 1, and any other value is sent as 0.
        /// </summary>
        internal void DoStopClick(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowData == null) { return; }

            AppUtilsClient.CheckActiveThrowMessage();

            IHashObject rowdata = MainForm.Grid.SelectedRowData;

            int oldIndex = MainForm.Grid.SelectedRowIndex;

            LimitUtils.Limit(769, OperatorLimit.LIMIT_EDIT, 1);

            int isStop = (rowdata.GetValue<int>("isstop", 0) == 0) ? 1 : 0;

            IHashObject param = new HashObject();
            param["ID"] = rowdata.GetValue<string>("fguid");
            param["isstop"] = isStop;
            param["OperatorID"] = UserInfo.UserID;
            // On success the row is updated in place through ModifyRowData instead of reloading
            // the page, and the button state is then worked out again from the new isstop value.
            // This keeps it consistent with DoGridSelectionChanged.
            Service.StopVipGiftInfo(param, delegate(IHashObject result)
            {
                string message = result.GetValue<string>("@retmsg", string.Empty);
                UIUtils.CheckError(!message.Empty(), message);

                rowdata["isstop"] = isStop;
                this.MainForm.Grid.ModifyRowData(oldIndex, rowdata);
                Button btnStop = this.Form.FindControl<Button>("btnStop");
                btnStop.IsEnabled = rowdata.GetValue<int>("isstop", 0) == 1 ? false : true;

            }
            );
        }


        /// <summary>
        /// Requires browse permission 815, asks for a date range, and opens the collection details
        /// for the selected gift in an MDI window.
        /// </summary>
        internal void DoDetailClick(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowData == null) { return; }

            LimitUtils.Limit(815, OperatorLimit.LIMIT_BROWSE);

            InputBasePageAction baseAction = new InputBasePageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.MultImport;
            baseAction.PageParams["mode"] = mode;
            baseAction.Form.Ok += (object sender1, CancelEventArgs e1) =>
            {
                IHashObject param = baseAction.result;
                string begindate = param.GetValue<string>("begindate", string.Empty);
                string enddate = param.GetValue<string>("enddate", string.Empty);
                string whereSql = string.Empty;
                if (!string.IsNullOrEmpty(begindate))
                {
                    // Unlike the list query, this filter matches a single DealDate inside the
                    // range, using the same quote doubling; an empty enddate becomes ''.
                    whereSql = string.Format(" and (m.DealDate between  '{0}' and  '{1}')", begindate.Replace("'", "''"), (enddate ?? string.Empty).Replace("'", "''"));
                }
                IHashObject rowData = MainForm.Grid.SelectedRowData;
                VipGiftInfoDetails vipGiftUseAction = new VipGiftInfoDetails();
                IHashObject result = new HashObject();
                // Copy order matters: row fields go first, the explicit ID, QryType, WhereSql and
                // OperatorID keys override them, and the dialog result is copied last, so its keys
                // override everything before it.
                rowData.CopyTo(vipGiftUseAction.PageParams);
                vipGiftUseAction.PageParams["ID"] = rowData.GetValue<string>("fguid", string.Empty);
                vipGiftUseAction.PageParams["QryType"] = "VipGiftUseDetail_list";
                vipGiftUseAction.PageParams["WhereSql"] = whereSql;
                vipGiftUseAction.PageParams["OperatorID"] = UserInfo.UserID;
                baseAction.result.CopyTo(vipGiftUseAction.PageParams);
                vipGiftUseAction.ExecuteMDI();
            };
            baseAction.ExecuteModal();
        }


    }
}
