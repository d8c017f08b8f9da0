/* 文 件 名：QrySalePromotionManagement.cs
 * 文件描述：时段促销
 */
using System;
using System.Collections.Generic;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaClient.Bill.OtherBill;
using CarpaClient.Common;

using CarpaClient;
using CarpaClient.Common;

using CarpaClientScheme.Input;
using CarpaClientScheme.Report;

using CarpaServer.Report.Proxy;

using CarpaServer.Common.Proxy;

using GraspControls;

namespace CarpaClient.Report
{
	/// <summary>
	/// Lists timed-promotion bills in a report grid and drives their lifecycle: create, edit,
	/// delete, audit or reverse audit, and terminate or resume. InitPage builds the status filter
	/// and the bottom buttons and wires their handlers. The grid's selection handler relabels the
	/// audit and end buttons from the selected row's disstatus, and the click handlers read the
	/// same row's vchcode and disstatus to pick the flow code sent to the server. Every handler
	/// that changes data refreshes the grid at the page it was on and then reselects the previously
	/// selected row index. The search dialog and the status filter store query parameters in
	/// PageParams, and the bill dialogs' close handlers update MainForm.PageParams.
	/// </summary>
	public class QrySalePromotionManagement : ReportPage<QrySalePromotionManagementServiceProxy>
	{
		// 帮助
		public override string HelpFileName()
		{
			return "时段促销";
		}

		// 权限ID
		public override int Limit()
		{
			// The add and delete handlers check rights under this same id 420, while modify, end
			// and audit check their own ids.
			return 420;
		}

		// 权限分控类
		public override OperatorLimit LimitType()
		{
			return OperatorLimit.Report;
		}

		// 追加Grid列
		protected override IList<Column> AppendGridColumns()
		{
			// Set here and again in InitPage to the same value, so the grid uses this layout
			// whichever of the two runs first.
			MainForm.Grid.ConfigID = 459;

			List<Column> columns = new List<Column>();

			columns.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
			columns.Add(HHColumn.DateColumn("录单日期", "billdate", true, true));
			columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
			columns.Add(HHColumn.TextColumn("经手人", "ename", true, true));
			columns.Add(HHColumn.TextColumn("时段促销单名称", "billname", true, true));
			columns.Add(HHColumn.TextColumn("促销日期", "promodate", true, true));
			columns.Add(HHColumn.TextColumn("促销时间", "promotime", true, true));
			columns.Add(HHColumn.TextColumn("促销周期", "promocyc", true, true));
			columns.Add(HHColumn.IntColumn("促销品种数", "promocount", true, true));
			columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "制单人编号,制单人名称", "etypeid",  true, true, "*@#$%8", false));
			columns.Add(HHColumn.TextColumn("审核人", "auditname", true, true));
			columns.Add(HHColumn.TextColumn("审核时间", "audittime", true, true));
			columns.Add(HHColumn.TextColumn("反审核人", "unauditname", true, true));
			columns.Add(HHColumn.TextColumn("反审核时间", "unaudittime", true, true));
			columns.Add(HHColumn.TextColumn("终止人", "stopname", true, true));
			columns.Add(HHColumn.TextColumn("终止时间", "stoptime", true, true));
			columns.Add(HHColumn.TextColumn("恢复人", "unstopname", true, true));
			columns.Add(HHColumn.TextColumn("恢复时间", "unstoptime", true, true));
			columns.Add(HHColumn.MemoColumn("摘要", "summary", true, true));
		    // The grid shows the raw disstatus codes 0 to 4 through this list, and the button
		    // logic below relies on the same codes: 0 not audited, 4 terminated.
		    var status = new DropDownColumn();
            status.DataField = "disstatus";
            status.Caption = "状态";
            status.Items.Add(new ListItem()
            {
                Text = "未审核",
                Value = 0
            });
            status.Items.Add(new ListItem()
            {
                Text = "审核未执行",
                Value = 1
            });
            status.Items.Add(new ListItem()
            {
                Text = "执行中",
                Value = 2
            });
            status.Items.Add(new ListItem()
            {
                Text = "完成",
                Value = 3
            });
            status.Items.Add(new ListItem()
            {
                Text = "终止",
                Value = 4
            });
		    columns.Add(status);
			return columns;
		}

		// 初始化页面
		protected override void InitPage()
		{
			MainForm.Title = "时段促销";

			MainForm.BaseInfoTreeView.IsVisible = false;
			MainForm.BaseInfoTreeSpacer.IsVisible = false;
			MainForm.Grid.ConfigID = 459;
            MainForm.Grid.ShowFooter = false;
		    // The filter values are shifted by one from the disstatus codes because index 0 means
		    // all, so 未审核 is 1 here but 0 in the grid column.
		    DropDownEdit statusType = new DropDownEdit();
		    statusType.Name = "StatusType";
		    statusType.Label = "状态";
		    statusType.SelectedIndex = 0;
		    statusType.Items.Add(new ListItem()
		    {
		        Text = "全部",
		        Value = 0
		    });
            statusType.Items.Add(new ListItem()
            {
                Text = "未审核",
                Value = 1
            });
            statusType.Items.Add(new ListItem()
            {
                Text = "审核未执行",
                Value = 2
            });
            statusType.Items.Add(new ListItem()
            {
                Text = "执行中",
                Value = 3
            });
            statusType.Items.Add(new ListItem()
            {
                Text = "完成",
                Value = 4
            });
            statusType.Items.Add(new ListItem()
            {
                Text = "终止",
                Value = 5
            });
		    // Changing the filter requeries at once through DoStatusTypeChange, with no need to
		    // press the search button.
		    statusType.Change += DoStatusTypeChange;
            statusType.DropDownStyle = DropDownStyle.ReadOnly;
		    MainForm.Controls.Add(statusType);
            MainForm.ThirdRight.Items.Add(statusType);
            
			GraspButton but = new GraspButton
			{
				Text = " 查询条件"
			};
			but.Click += DoSerachClick;
			MainForm.Controls.Add(but);
			MainForm.BottomLeft.Items.Add(but);

            GraspButton add = new GraspButton
            {
                Text = " 新增"
            };
            add.Click += DoAddClick;
            MainForm.Controls.Add(add);
            MainForm.BottomLeft.Items.Add(add);

            var modify = new GraspButton
			{
				Text = "修改"
			};
		    modify.Click += DoModifyClick;
			MainForm.Controls.Add(modify);
			MainForm.BottomLeft.Items.Add(modify);

            var del = new GraspButton
            {
                Text = "删除"
            };
		    del.Click += DoDelClick;
            MainForm.Controls.Add(del);
            MainForm.BottomLeft.Items.Add(del);

            // The Name is how DoGridSelectionChanged finds this button to swap its text between 审核
            // and 反审核.
            var audit = new GraspButton
            {
                Text = "审核",
                Name = "Audit"
            };
		    audit.Click += DoAuditClick;
            MainForm.Controls.Add(audit);
            MainForm.BottomLeft.Items.Add(audit);

            // Found by the name End in DoGridSelectionChanged, which swaps its text between 终止 and
            // 恢复.
            var end = new GraspButton
            {
                Text = "终止",
                Name = "End"
            };
            end.Click += DoEndClick;
            MainForm.Controls.Add(end);
            MainForm.BottomLeft.Items.Add(end);

		    // Keeps the audit and end button captions in step with the selected row's status.
		    MainForm.Grid.SelectionChanged += DoGridSelectionChanged;
		    // Double-clicking a row opens it for editing, the same as pressing 修改.
		    MainForm.Grid.RowDoubleClick += DoModifyClick;
		}
        
        // 新增单据
        private void DoAddClick(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            // Checks the add right under the page's own permission id 420.
            LimitUtils.Limit(420, OperatorLimit.Add);

            var action = new BillPromoAction();
            // The row and page are captured before the modal dialog opens, so the refresh on close
            // can return to them even if the grid changes meanwhile.
            int index = MainForm.Grid.SelectedRowIndex;
            int pageindex = MainForm.Grid.Pager.PageIndex;
            action.ExecuteModal();
            action.PageParams["mode"] = BillOpenState.A;
            action.PageParams["vchcode"] = 0;
            action.Form.Closed += (sender1, e1) =>
                                      {
                                          var masterParams = MainForm.PageParams;
                                          // A missing dbenddate counts as DateTime.MinValue. It is
                                          // only ever widened: if the edited promotion ends later
                                          // than the current range, the range is pushed out so
                                          // that the bill stays visible after the refresh.
                                          var strEndDate = masterParams.GetValue<string>("dbenddate", string.Empty);
                                          var dbenddate = string.IsNullOrEmpty(strEndDate) ? DateTime.MinValue : Convert.ToDateTime(strEndDate);
                                          if (action.Form.EndDate.Date > dbenddate)
                                          {
                                              masterParams["dbenddate"] = action.Form.EndDate.Text;
                                          }
                                        
                                          // Refreshes with the possibly widened date range at the
                                          // remembered page, then reselects the old row index
                                          // through the callback.
                                          MainForm.Grid.Pager.RefreshPage(masterParams, pageindex, () => CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, index));
                                          BusinessComm.WriteLog(MainForm.Title, "新增", "", 0);
                                      };
        }

        // 修改单据
        private void DoModifyClick(object sender, EventArgs e)
        {
            // With no row selected there is nothing to edit, so the click does nothing;
            // double-clicks on empty space land here too.
            if (MainForm.Grid.SelectedRowData == null)
            {
                return;
            }

            AppUtilsClient.CheckActiveThrowMessage();
            // Editing is checked under id 425, a different id from the one this page's Limit
            // returns.
            LimitUtils.Limit(425, OperatorLimit.Modify);

            IHashObject data = MainForm.Grid.SelectedRowData;
            int index = MainForm.Grid.SelectedRowIndex;
            int pageindex = MainForm.Grid.Pager.PageIndex;

            // 打开时段促销单
            int vchcode = data.GetValue<int>("vchcode", 0);
            // A row whose vchcode is missing or 0 has no saved bill to open, so it is ignored.
            if (vchcode == 0)
            {
                return;
            }

            var action = new BillPromoAction();
            action.PageParams["mode"] = BillOpenState.M;
            action.PageParams["vchcode"] = vchcode;
            action.ExecuteModal();
            action.Form.Closed += (sender1, e1) =>
            {
                var masterParams = MainForm.PageParams;
                // The same end-date widening as in the add handler: with no dbenddate stored, any
                // real end date is later than DateTime.MinValue and gets written.
                var strEndDate = masterParams.GetValue<string>("dbenddate", string.Empty);
                var dbenddate = string.IsNullOrEmpty(strEndDate) ? DateTime.MinValue : Convert.ToDateTime(strEndDate);
                if (action.Form.EndDate.Date > dbenddate)
                {
                    masterParams["dbenddate"] = action.Form.EndDate.Text;
                }
               
                // Returns to the captured page and row after the edit, and then writes the modify
                // entry to the log.
                MainForm.Grid.Pager.RefreshPage(masterParams, pageindex, () => CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, index));
                BusinessComm.WriteLog(MainForm.Title, "修改", "", 0);
            
            };
        }

        // 查询条件
        private void DoSerachClick(object sender, EventArgs e)
        {
            // Reuses the sale-analysis condition dialog, set up for bill date ranges with client,
            // warehouse and product pickers.
            var action = new TBrCondSaleAnalyAction();

            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.BillRange;
            mode.Units.Add(InputUnit.Client);
            mode.Units.Add(InputUnit.Part);
            mode.Units.Add(InputUnit.Type);
            mode.Lable.Add(InputUnit.DefintLabel);
            mode.Lable.Add(InputUnit.Client);
            mode.Lable.Add(InputUnit.Part);
            mode.Lable.Add(InputUnit.Type);
            action.PageParams["mode"] = mode;
            action.PageParams["btypelable"] = "适用客户";
            action.PageParams["ktypelable"] = "适用仓库";
            action.PageParams["ptypelable"] = "商    品";
            // The billprom flag and the second date panel captioned 促销日期选择 let the dialog collect
            // promotion dates as well as bill dates.
            action.PageParams["billprom"] = true;
            action.Form.Title = "条件选择";
            action.Form.Lable.Text = "条件选择";
            action.Form.BaseTypePanel.Caption = "查询条件";
            action.Form.DataPanel.Caption = "录单日期选择";
            action.Form.DataPanel2.Caption = "促销日期选择";
            // The Ok handler is attached before ExecuteModal so it is in place when the modal
            // dialog returns.
            action.Form.Ok += (sender1, e1) =>
                                  {
                                      var condition = action.result;
                                      // The chosen conditions are merged into the page's own
                                      // PageParams, so later refreshes and the status filter keep
                                      // using them.
                                      condition.CopyTo(PageParams);
                                      int rowindex = MainForm.Grid.SelectedRowIndex;
                                      int pageindex = MainForm.Grid.Pager.PageIndex;
                                      MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () => CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex));
                                      // Updates the header labels so they show the conditions now
                                      // in force.
                                      MainAction.UpdateLable(condition);
                                  };

            action.ExecuteModal();
        }

        private void DoGridSelectionChanged(object sender, EventArgs e)
        {
            // Leaves the captions unchanged when the selection is cleared.
            if (MainForm.Grid.SelectedRowData == null)
            {
                return;
            }
            IHashObject data = MainForm.Grid.SelectedRowData;
            // Read without a default, unlike the click handlers, which fall back to 0.
            int disstatus = data.GetValue<int>("disstatus");
            
            var endbtn = MainForm.FindControl<GraspButton>("End");
            var auditbtn = MainForm.FindControl<GraspButton>("Audit");

            // An empty row or a not-yet-audited bill (disstatus 0) offers audit and terminate.
            if (string.IsNullOrEmpty(data.GetValue<string>("vchcode", string.Empty)) || disstatus == 0)
            {
                auditbtn.Text = "审核";
                endbtn.Text = "终止";
                return;
            }
            // A terminated bill (disstatus 4) offers reverse audit and resume; DoEndClick sends
            // flow 4 for exactly this status.
            if (disstatus == 4)
            {
                auditbtn.Text = "反审核";
                endbtn.Text = "恢复";
                return;
            }
            // Statuses 1 to 3 are audited but still running or finished, so they offer reverse
            // audit and terminate.
            auditbtn.Text = "反审核";
            endbtn.Text = "终止";
        }

        private void DoEndClick(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            // Terminating and resuming are checked under id 423, before the selected row is even
            // looked at.
            LimitUtils.Limit(423, OperatorLimit.Modify);
            if (MainForm.Grid.SelectedRowData == null)
            {
                return;
            }
            int pageindex = MainForm.Grid.Pager.PageIndex;
            int index = MainForm.Grid.SelectedRowIndex;
            IHashObject data = MainForm.Grid.SelectedRowData;
            // vchcode is read as a string here so that an empty value can be caught.
            string vchcode = data.GetValue<string>("vchcode", string.Empty);
            if (string.IsNullOrEmpty(vchcode))
            {
                return;
            }
            int disstatus = data.GetValue<int>("disstatus", 0);

            var action = new HashObject();
            action["vchcode"] = vchcode;
            // Flow 4 resumes a terminated bill (disstatus 4); any other status sends flow 3 to
            // terminate, which matches the button caption set on selection.
            action["flow"] = disstatus == 4 ? 4 : 3;
            action["Operater"] = UserInfo.UserID;
            action["string"] = "";

            Service.AuditQrySalePromotionManagement(action,
                                                    result =>
                                                        {
                                                            // The server reports success as value 0; any other
                                                            // value is shown as a flow message and the grid is
                                                            // left as it is.
                                                            if (result.GetValue<int>("value") != 0)
                                                            {
                                                                // Only for code -11 does the server's @szstring text
                                                                // go into the message; other codes show their
                                                                // standard message alone.
                                                                var megStr = result.GetValue<int>("value") == -11 ? result.GetValue<string>("@szstring", string.Empty) : string.Empty;
                                                                AppUtilsClient.ShowFlowMessage(result.GetValue<int>("value"), megStr);
                                                                return;
                                                            }
                                                            // Refreshes with the current parameters at the
                                                            // captured page and reselects the old row so the new
                                                            // status shows.
                                                            MainForm.Grid.Pager.RefreshPage(pageindex, () => CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, index));
                                                        });
        }

        private void DoAuditClick(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            // Auditing and reverse auditing are checked under id 424.
            LimitUtils.Limit(424, OperatorLimit.Modify);
            if (MainForm.Grid.SelectedRowData == null)
            {
                return;
            }
            int pageindex = MainForm.Grid.Pager.PageIndex;
            int index = MainForm.Grid.SelectedRowIndex;
            IHashObject data = MainForm.Grid.SelectedRowData;
            string vchcode = data.GetValue<string>("vchcode", string.Empty);
            if (string.IsNullOrEmpty(vchcode))
            {
                return;
            }
            int disstatus = data.GetValue<int>("disstatus", 0);

            var action = new HashObject();
            action["vchcode"] = vchcode;
            // Flow 1 audits a bill still at disstatus 0, and flow 2 reverses the audit of any
            // other status, matching the 审核 or 反审核 caption.
            action["flow"] = disstatus == 0 ? 1 : 2;
            action["Operater"] = UserInfo.UserID;
            action["string"] = "";

            Service.DelQrySalePromotionManagement(action,
                                                  result =>
                                                      {
                                                          // A nonzero return is shown as a flow message with
                                                          // no extra text, and the refresh is skipped.
                                                          var szRetVal = result.GetValue<int>("value");
                                                          if (szRetVal != 0)
                                                          {
                                                              AppUtilsClient.ShowFlowMessage(szRetVal, string.Empty);
                                                              return;
                                                          }
                                                          MainForm.Grid.Pager.RefreshPage(pageindex, () => CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, index));
                                                      });
        }

        private void DoDelClick(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowData == null)
            {
                return;
            }
            AppUtilsClient.CheckActiveThrowMessage();
            // Deleting is checked under the page's permission id 420.
            LimitUtils.Limit(420, OperatorLimit.Delete);
            int pageindex = MainForm.Grid.Pager.PageIndex;
            int index = MainForm.Grid.SelectedRowIndex;
            IHashObject data = MainForm.Grid.SelectedRowData;

            string vchcode = data.GetValue<string>("vchcode", string.Empty);
            int disstatus = data.GetValue<int>("disstatus", 0);
            if (string.IsNullOrEmpty(vchcode))
            {
                return;
            }
            // Only bills still at disstatus 0 may be deleted; this check runs before the
            // confirmation box is shown.
            UIUtils.CheckError(disstatus != 0, "已经审核的单据不能删除！");
            // The prompt names the bill by billname, and nothing is sent unless the user confirms.
            GraspMessageBox.ConfirmOk(string.Format("确定要删除促销单【{0}】？", data.GetValue<string>("billname", string.Empty)),
                                      () =>
                                          {
                                              var action = new HashObject();
                                              action["vchcode"] = vchcode;
                                              // Flow 5 is the delete request, sent with an empty
                                              // Operater unlike the audit and end requests, which
                                              // pass the user id.
                                              action["flow"] = 5;
                                              action["Operater"] = "";
                                              action["string"] = "";
                                              Service.DelQrySalePromotionManagement(action,
                                                                                    parm =>
                                                                                        {
                                                                                            var value = parm.GetValue<int>("value");
                                                                                            // A nonzero server value is passed to CheckError
                                                                                            // with the already-audited message, in case the
                                                                                            // bill's status changed on the server since it was
                                                                                            // listed.
                                                                                            UIUtils.CheckError(value != 0, "单据已经审核不能再删除!");
                                                                                            MainForm.Grid.Pager.RefreshPage(pageindex, () => CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, index));
                                                                                            // Logs the deletion under the page title after the
                                                                                            // refresh is started.
                                                                                            BusinessComm.WriteLog(MainForm.Title, "删除", "", 0);
                                                                                        });
                                          });
        }

        private void DoStatusTypeChange(object sender, EventArgs e)
        {
            int pageindex = MainForm.Grid.Pager.PageIndex;
            var searchParam = PageParams;
            // Sends the filter's SelectedIndex rather than the item's Value, so 0 means all and 1
            // to 5 are the shifted status codes.
            searchParam["statustype"] = MainForm.FindControl<DropDownEdit>("StatusType").SelectedIndex;
            // Requeries at the current page index but passes no callback, so the old row is not
            // reselected.
            MainForm.Grid.Pager.RefreshPage(searchParam, pageindex);
        }
	}
}
