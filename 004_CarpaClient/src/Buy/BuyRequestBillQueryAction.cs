/*
 * Drives the purchase-request bill query report. Initialize fills the date and branch labels from
 * PageParams and shows or hides columns and buttons by the user's Limit flags. Grid events then
 * act on the selected rows. Delete, stop and release-stop each join the selected billnumberid
 * values into one comma-separated string and send it to the service proxy after a confirmation,
 * refreshing the pager in the callback. Edit and detail-stop open other pages with a parameter
 * HashObject and refresh the current page when those close. The pager-refresh handler reopens the
 * input page modally and reloads the grid with its saved filter data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using CarpaClient.Base;
using CarpaServer.Buy.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;

namespace CarpaClient.Buy
{
	public class BuyRequestBillQueryAction : ReportBasePager<BuyRequestBillQueryForm,BuyRequestBillQueryServiceProxy>
	{
		public BuyRequestBillQueryAction(BuyRequestBillQueryForm form) : base(form)
		{
		}

		public BuyRequestBillQueryAction()
		{
		}

		protected override BuyRequestBillQueryForm CreateForm()
		{
			return GamlReader.LoadForm<BuyRequestBillQueryForm>("Buy/BuyRequestBillQuery.gaml");
		}

		public override void Initialize()
		{
            // Set before calling the base initializer so the flag is already in place when it
            // runs.
            CsShowIndex = true;
			base.Initialize();
			// PageParams is expected to hold startdate, enddate and sfullname; all three are read
			// with ToString.
			Form.startdate.Text =(PageParams["startdate"]).ToString();
			Form.enddate.Text =(PageParams["enddate"]).ToString();

            //分支机构范围查询
            if (PageParams["sfullname"].ToString() == "")
            {
                // An empty sfullname means no single branch was chosen, so the label shows the
                // all-subordinate-branches text instead of a name.
                Form.stype.Text = "所辖分支机构";
            }
            else
            {
                Form.stype.Text = PageParams["sfullname"].ToString();
            }

			// The branch label and the stypeid column are shown only when SysData.IfSType is on;
			// the column is set both through FindColumn and through the Columns indexer.
			Form.stype.IsVisible =SysData.IfSType;
			Form.grid.FindColumn("stypeid").IsVisible =SysData.IfSType;  
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;  
			Form.btndel.IsVisible =Limit.LIMIT_BUYREQUESTBILL_DEL;


            // Without LIMIT_CHECKCOSTPRICE the totalmoney cells display "****" in place of the
            // amount.
            Form.grid.Columns["totalmoney"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";

            //是否有单据查看权限
            Form.btnshowbill.IsVisible = Limit.LIMIT_BUYREQUEST_BILL_QUERY;

            Form.btndel.IsVisible = Limit.LIMIT_BUYREQUESTBILL_DEL;
            Form.btndeit.IsVisible = Limit.LIMIT_BUYREQUESTBILL_EDIT;
            Form.btnStop.IsVisible = Limit.LIMIT_QGD_STOP;
            Form.btnFreeStop.IsVisible = Limit.LIMIT_QGD_REUSE;//进行解除中止权限设置

		}


        /// <summary>
        /// The export and print gates used by the base report class come from the query-report and
        /// query-print limits.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_BUYREQUESTBILL_QUERY_REPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_BUYREQUESTBILL_QUERY_PRINT;
        }

        /// <summary>
        /// Every cell of a stopped bill (isstop equal to "是") is drawn red; any other row gets
        /// null, so no colour override applies.
        /// </summary>
        public void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject row = Form.grid.GetRowData(e.RowIndex);
            if (row.GetValue<string>("isstop") == "是")
            {
                e.TextColor = "red";
            }
            else
            {
                e.TextColor = null;
            }
        }


		public void doRowMouseEnter(object sender
		, DataGridRowMouseEnterEventArgs e)
		{
			new SetTipDetailTraveler().Set(sender, e);
		}

		public void doShowBill(object sender, EventArgs e)
		{
            // Opens the selected bill in audit mode, and does nothing without the bill view limit.
            if (!Limit.LIMIT_BUYREQUEST_BILL_QUERY) return;
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
		}
        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            if ((bool)e.Value)
            {
                DataGrid grid = Form.grid;
                var list = grid.SequenceSelectedItems;
            }
        }

		/// <summary>
		/// Reopens the query input page modally with notre=1. When its Ok fires, the saved start
		/// and end dates and branch name are copied back to the labels, and the grid reloads
		/// through GridPagerRefresh with that data.
		/// </summary>
		public void doGridPagerRefresh(object sender, EventArgs e)
		{
            IHashObject data = new HashObject();
            data["notre"] = 1;
			var action = ObjectFactory.Create<PageAction>(typeof(BuyRequestBillQueryInputAction));
            action.PageParams = data;

            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var ff = action.Form.SaveData();
                Form.startdate.Text = ff["startdate"].ToString();
                Form.enddate.Text = ff["enddate"].ToString();
                if (string.IsNullOrEmpty(ff.GetValue<string>("sfullname")))
                {
                    Form.stype.Text = "所辖分支机构";
                }
                else { Form.stype.Text = ff["sfullname"].ToString(); }
                GridPagerRefresh.doGridPagerRefresh(ff,null,null, Form.grid);
            };
 		}
		
		public void doDelBill(object sender, EventArgs e)
		{
            var strBillNumberIdLists = this.Form.grid.SelectedItems;
            // At least one selected row is required before the confirmation is shown.
            UIUtils.CheckError(strBillNumberIdLists.Count <= 0, "请选择要删除的单据！");
			var strbillnumberidlist=string.Empty;

            MessageBoxConfirm.ConfirmOk("您确定删除所选请购单吗？", () =>
            {
                //处理是否允许删除及拼接字符串开始
                for (int i = 0; i < strBillNumberIdLists.Count; i++)
                {
                    var bill = (IHashObject)strBillNumberIdLists[i];
                    // When SysData.iniCanModify is "F", any bill whose isexecute is "是" is passed
                    // to CheckError, so executed bills are reported before any delete request.
                    if (SysData.iniCanModify == "F")
                    {
                        UIUtils.CheckError(bill["isexecute"].ToString() == "是", "只有未执行的的单据才能被删除！");
                    }

                    if (strbillnumberidlist == "")
                    {
                        strbillnumberidlist = bill["billnumberid"].ToString();
                    }
                    else { strbillnumberidlist = strbillnumberidlist + "," + bill["billnumberid"].ToString(); }
                }
                //处理是否允许删除及拼接字符串结束

                Service.DelBill(strbillnumberidlist, () =>
                {
                    MessageBox.Show("删除成功！");
                    // After the service callback, the pager is refreshed so the deleted rows leave
                    // the list.
                    Form.grid.Pager.Refresh();
                });
            }
            );
		}
		
		public void doModifyBill(object sender, EventArgs e)
		{
			var strBillNumberIdLists = this.Form.grid.SelectedItems;
            // Editing needs exactly one selected row, the service's IsRequestCanEdit check for its
            // bill number, and a bill that is not stopped.
            UIUtils.CheckError(!(strBillNumberIdLists.Count == 1), "请选择一张单据进行修改！");

            // row is a new HashObject filled from the selected item, so the keys added below go to
            // this object and not to the grid item.
            var row = new HashObject();
            ((IHashObject)strBillNumberIdLists[0]).CopyTo(row);



            UIUtils.CheckError(!Service.IsRequestCanEdit(row.GetValue<string>("billnumberid")),
                "只有所有明细为请购状态的单据才能修改！");

            UIUtils.CheckError(row.GetValue<string>("isstop") == "是" ? true : false, "已中止的单据不能进行修改！");


			// Adds the bill number under the BillnumberId key, the same key doStopDetails passes
			// to the voucher page.
			row.Add("BillnumberId", row["billnumberid"].ToString());

            // An ifaudit of "1" or "0" sends the bill to the audit view, or reports the missing
            // view permission, and returns. Any other value, including null (which becomes ""),
            // opens the editable bill page.
            string ifaudit = ((strBillNumberIdLists[0] as IHashObject).GetValue<string>("ifaudit") ?? "").Trim();
            if (ifaudit == "1" || ifaudit == "0")
            {
                if (Limit.LIMIT_BUYREQUEST_BILL_QUERY)
                    new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
                else
                    UIUtils.CheckError(true, "没有请购单查看权限！");
                return;
            }
            else
            {
                row["DraftReadOnly"] = 0;

                var dform = PageManager.ShowPage("~/Vch/BuyRequestBill.gaml", row);
                // ifClose is set on the opened page's FormParams, and its Closed event refreshes
                // the current grid page.
                dform.FormParams["ifClose"] = true;
                dform.Closed += (sender1, e1) =>
                {
                    Form.grid.Pager.RefreshPage();
                };
            }
        }

        internal void doStop(object sender, EventArgs e)
        {
            var data = this.Form.grid.SelectedItems;
            UIUtils.CheckError(data.Count == 0, "请选中需要处理的单据！");

            var rowDataList = string.Empty;
            // len counts rows from 1 so the last row gets no trailing comma. With ids 11, 12 and
            // 13 selected, the loop appends "11,", then "12,", then "13".
            int len = 1;
            foreach (HashObject rowData in data)
            {
                // Completed bills and bills referenced by an order (isorderuse "1") are reported
                // through CheckError.
                if (rowData.GetValue<string>("iscomplete") == "是")
                {
                    UIUtils.CheckError(true, "所选请购单有已完成的，不能中止!");
                }

                if (rowData.GetValue<string>("isorderuse", "") == "1")
                {
                    UIUtils.CheckError(true, "所选请购单有被订单引用了的，不能中止!");
                }
                if (len < data.Count)
                {
                    rowDataList += rowData["billnumberid"] + ",";
                }
                if (len == data.Count)
                {
                    rowDataList += rowData["billnumberid"];
                }

                len++;
            }

            var msgg = "您确定中止选择的单据吗？";
            MessageBoxConfirm.ConfirmOk(msgg, () =>
            {
                // Flag 1 is sent to BatchExecOrder for stopping; doFreeStop sends 0 with the same
                // list format. The returned text is shown, then the current page is refreshed.
                Service.BatchExecOrder(rowDataList, 1, result =>
                {
                    MessageBox.Show(result, () => { Form.grid.Pager.RefreshPage(); });
                });
            });
        }

        internal void doFreeStop(object sender, EventArgs e)
        {
            var data = this.Form.grid.SelectedItems;
            UIUtils.CheckError(data.Count == 0, "请选中需要处理的单据！");

            var rowDataList = string.Empty;
            int len = 1;
            foreach (HashObject rowData in data)
            {
                // Only stopped bills can be released; any row with isstop "否" is reported.
                if (rowData.GetValue<string>("isstop") == "否")
                {
                    UIUtils.CheckError(true, "所选请购单有未中止的请购单不能解除中止");
                }
                if (len < data.Count)
                {
                    rowDataList += rowData["billnumberid"] + ",";
                }
                if (len == data.Count)
                {
                    rowDataList += rowData["billnumberid"];
                }
                len++;
            }

            var msgg = "您确定解除中止选中的单据吗？";
            MessageBoxConfirm.ConfirmOk(msgg, () =>
            {
                Service.BatchExecOrder(rowDataList, 0, result =>
                {
                    MessageBox.Show(result, () => { Form.grid.Pager.RefreshPage(); });
                });
            });
        }

        internal void doStopDetails(object sender, EventArgs e)
        {
            // Opens the source voucher of the single selected row as a modal in detail-stop mode,
            // and skips rows whose billtype is 0.
            var data = this.Form.grid.SelectedRowData;
            UIUtils.CheckError(data == null, "请选中需要处理的单据！");

            if (data.GetValue<int>("billtype") == 0) return;

            // CommonUtils.doReturnVchUrl maps the bill type to the url, width and height used for
            // the modal below.
            var row = CommonUtils.doReturnVchUrl(Convert.ToInt32(data["billtype"]));

            var row1 = new HashObject();
            row1.Add("ifstopdetails", true);
            row1.Add("BillnumberId", data["billnumberid"]);
            row1.Add("showsourcebill", "1");

            var dform = PageManager.ShowModal(row["url"].ToString(), row1, Convert.ToDouble(row["width"]), Convert.ToDouble(row["height"]));
            dform.Closed += new EventHandler(dform_Closed);
        }

        /// <summary>
        /// Shared Closed handler for the detail-stop modal; it keeps the grid page current after
        /// details change.
        /// </summary>
        private void dform_Closed(object sender, EventArgs e)
        {
            Form.grid.Pager.RefreshPage();
        }
      
	}
}
