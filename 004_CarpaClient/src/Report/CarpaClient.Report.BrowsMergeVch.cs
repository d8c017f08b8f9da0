/*
 * Runs a report page that lists the bills produced by a retail balance merge and lets the operator
 * post them all, save them all as drafts, or open one bill. AppendGridColumns fills PageParams
 * through InitParamList and keeps the service result in datas; the posting and draft handlers then
 * walk datas rather than the grid rows. Both bulk actions first mark the bills tagged by the
 * "ltag" parameter as drafts through UpdateDlyndx, and set mergeFlag when they get through. On
 * closing, DoFormClose deletes all drafts unless mergeFlag is set, then closes the retail form
 * too.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Report.Proxy;
using CarpaClient.Common;
using CarpaClient.Report.ReportPage;
using Galbenia.Windows.Common;
using CarpaClientScheme.Report;
using System.Collections.Generic;
using System.Collections;
using CarpaClient.Common;
using CarpaClient.BillRunner;
using CarpaServer.Common.Proxy;
using CarpaClient;
using GraspControls;
using System.Windows.Input;

namespace CarpaClient.Report
{
	public class BrowsMergeVch : ReportPage<BrowsMergeVchServiceProxy>
	{
        /// <summary>
        /// Set only by the posting or draft path once its loop has run; while it stays false,
        /// DoFormClose calls DeleteAllDraft.
        /// </summary>
        private bool mergeFlag;
		/// <summary>
		/// Dereferenced in DoFormClose, so it must be assigned before this page's form closes.
		/// </summary>
		public QryRetail retail;

		public override string HelpFileName()
		{
			return "零售结存";
		}
		/// <summary>
		/// Besides building columns, sets the page state and fetches datas; InitParamList must run
		/// first because UpdateMergeRetailNumber reads the PageParams it fills.
		/// </summary>
		protected override IList<Column> AppendGridColumns()
		{
			MainAction.isTree = false;
			SystemDefine.lsMerRetail = true;
			MainForm.Grid.ConfigID = 512;
			InitParamList();
			datas=Service.UpdateMergeRetailNumber(PageParams);
			IList<Column> columns = new List<Column>();
			columns.Add(HHColumn.TextColumn("单据编号", "number", true, true,System.Windows.HorizontalAlignment.Left));
			columns.Add(HHColumn.DateColumn("日期", "date", true, true));
			columns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
			columns.Add(HHColumn.TextColumn("摘要", "summary", true, true, System.Windows.HorizontalAlignment.Left));
            columns.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
			return columns;
		}

		public void InitParamList()
		{
			// The dates run from the lowest to the highest string of the same form, so the date
			// range does not narrow the query.
			PageParams["begindate"] = "0000-00-00";
			PageParams["enddate"] = "9999-99-99";
			PageParams["btypeid"] = "";
			PageParams["etypeid"] = "";
			PageParams["ktypeid"] = "";
			PageParams["orderby"] = " Vchcode ";
			PageParams["vchtype"] = "";
			// The filter index and the "cndvalue" used by both bulk actions come from the same
			// "ltag" parameter.
			PageParams["filterndx"] = PageParams.GetValue<int>("ltag");
			PageParams["inout"] = "All";
			PageParams["inputno"] = UserInfo.UserID;
			// "lpower" is "1" or "0" depending on the operator's limit check 428.
			PageParams["lpower"] = LimitUtils.Limit(428, OperatorLimit.开启完整模式, 0) ? "1" : "0";
		}

		/// <summary>
		/// Reloads the current pager page with PageParams and then reselects the row index that was
		/// selected before the reload.
		/// </summary>
		public void LoadBrGridData()
		{
			int rowindex = MainForm.Grid.SelectedRowIndex;
			int pageIndex = MainForm.Grid.Pager.PageIndex;
			MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
			{
				ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
			});
		}

		/// <summary>
		/// Filled once in AppendGridColumns; the filter dialog refreshes the grid but does not
		/// refill this list.
		/// </summary>
		private IList datas = new ArrayList();

		/// <summary>
		/// Needs at least one grid row and rights checks 11 and 45, then asks for confirmation
		/// before marking the bills as drafts and opening the first one for posting.
		/// </summary>
		internal void DoBillPosting(object sender, EventArgs e)
		{
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 1))
			{
				return;
			}
            if (!LimitUtils.Limit(11, OperatorLimit.修改, 0) || !LimitUtils.Limit(45, OperatorLimit.修改, 0))
            {
                UIUtils.CheckError(true, "您没有销售单和销售退货单过账权限！");
            }
			GraspMessageBox.Confirm("是否将结存后的单据全部过账", isOk =>
			{
                if (!isOk)
                    return;
				IHashObject para = new HashObject();
				para["cndvalue"] = PageParams.GetValue<int>("ltag");
				para["newvalue"] = 1;
				para["reserve"] = "DRAFT";
				int count = Service.UpdateDlyndx(para);
				UIUtils.CheckError(count == 0, "单据保存到草稿失败");
               
                // Each entry holds only vchcode and vchtype; if the operator lacks modify rights
                // for any row's vchtype, the whole handler returns without opening a bill or
                // closing the form.
                IList vchcodelist = new List<IHashObject>();
                for (int k = 0; k < datas.Count; k++)
                {
                    IHashObject data = (IHashObject)datas[k];
                    int vchcode = data.GetValue<int>("vchcode", 0);
                    int vchtype = data.GetValue<int>("vchtype", 0);
                    if (!LimitUtils.Limit(vchtype, OperatorLimit.修改, 1))
                    {
                        return;
                    }
                    IHashObject billinfo = new HashObject();
                    billinfo["vchcode"] = vchcode;
                    billinfo["vchtype"] = vchtype;
                    vchcodelist.Add(billinfo);

										mergeFlag = true;
                }
                // An empty datas list leaves mergeFlag false, so closing the form will still
                // delete the drafts.
                if (vchcodelist.Count == 0)
                {
					return;
				}
				// The first entry is reused as the bill to open and also carries the whole list
				// with the start index 0, so the bill window receives every bill to post.
				IHashObject senddata = vchcodelist[0] as IHashObject;
                senddata["PostList"] = vchcodelist;
                senddata["PostIndexOf"] = 0;
                ShowBillHelper.ShowBill(senddata, BillOpenState.POST, MainAction);
				// Closing here runs DoFormClose with mergeFlag already true, so the drafts just
				// created are kept.
				Form.Close();
            });

		}

        /// <summary>
        /// Needs entry rights for checks 11 and 45; marks the bills as drafts, then after the
        /// success message sends a flow message for each bill with a positive vchcode and vchtype.
        /// </summary>
        internal void DoCreateDraft(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 1))
            {
                return;
            }
            UIUtils.CheckError(!LimitUtils.Limit(11, OperatorLimit.录入, 0) || !LimitUtils.Limit(45, OperatorLimit.录入, 0), "您没有销售单和销售退货单录入权限！");
            GraspMessageBox.Confirm("确定要将所有单据保存到草稿", isOk =>
            {
                if (!isOk)
                    return;
                IHashObject para = new HashObject();
                para["cndvalue"] = PageParams.GetValue<int>("ltag");
                para["newvalue"] = 1;
                para["reserve"] = "DRAFT";
                int count = Service.UpdateDlyndx(para);
                UIUtils.CheckError(count == 0, "单据保存到草稿失败。");
								GraspMessageBox.Show("单据成功保存到草稿。", () =>
								{
									for (int k = 0; k < datas.Count; k++)
									{
										IHashObject data = (IHashObject)datas[k];
										int vchcode = data.GetValue<int>("vchcode", 0);
										int vchtype = data.GetValue<int>("vchtype", 0);
										if (vchcode > 0 && vchtype > 0)
										{
											// A missing modify right for one bill stops the loop,
											// so mergeFlag stays false and the form stays open.
											if (!LimitUtils.Limit(vchtype, OperatorLimit.修改, 1))
											{
												return;
											}
											IHashObject billinfo = new HashObject();
											billinfo["vchcode"] = vchcode;
											billinfo["vchtype"] = vchtype;
											BusinessComm.SendFlowMessage(vchtype, vchcode.ToString());
										}
									}
									mergeFlag = true;
									Form.Close();

								});
            });
        }

        /// <summary>
        /// Does nothing when no row is selected; otherwise flags the row with isBalance and opens
        /// it in MODIFY state with no owning action.
        /// </summary>
        internal void DoShowBill(object sender, EventArgs e)
        {
            if (MainForm.Grid.SelectedRowIndex == -1)
                return;

            //如果是双击打开该单据，则该单据应该为修改状态
		    IHashObject row = MainForm.Grid.SelectedRowData;
            row["isBalance"] = true;
            ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, BillOpenState.MODIFY, null);
		}

        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            DoShowBill(sender, e);
        }

        internal void DoKeyDown(object sender, KeyEventArgs e)
        {
            int vchcode = e.PlatformKeyCode;
            // A PlatformKeyCode of 13 opens the selected bill the same way a double click does.
            if (vchcode == 13)
            {
                DoShowBill(sender, e);
            }
        }

		internal void DoLoaded(object sender, EventArgs e)
		{
			MainForm.Grid.AllowBaseInfoFilter = false;
			MainForm.Grid.AllowDistributing = true;
			MainForm.Grid.AllowGrouping = true;
			MainForm.Grid.AllowCollapse = true;
		}

		/// <summary>
		/// Clears the lsMerRetail flag that AppendGridColumns set, so the flag is true only while
		/// this page is open.
		/// </summary>
		internal void DoFormClose(object sender, EventArgs e)
		{
			if(!mergeFlag)
			{
				Service.DeleteAllDraft(PageParams);
			}
			
			SystemDefine.lsMerRetail=false;
			retail.Form.Close();
		}

		/// <summary>
		/// Builds the list of filterable columns, each with a display name, a field name and an
		/// isnumber code that is 0 for text fields and 2 for the date.
		/// </summary>
		internal void DoFilterBut(object sender, EventArgs e)
		{
			FilterBoxAction action = new FilterBoxAction();
			IList ColumnName = new ArrayList();
			IHashObject value1 = new HashObject();
			value1["cname"] = "单据编号";
			value1["cvalue"] = "number";
			value1["isnumber"] = 0;
			ColumnName.Add(value1);
			IHashObject value2 = new HashObject();
			value2["cname"] = "日期";
			value2["cvalue"] = "date";
			value2["isnumber"] = 2;
			ColumnName.Add(value2);
			IHashObject value3 = new HashObject();
			value3["cname"] = "单据类型";
			value3["cvalue"] = "vfullname";
			value3["isnumber"] = 0;
			ColumnName.Add(value3);
			IHashObject value4 = new HashObject();
			value4["cname"] = "摘要";
			value4["cvalue"] = "summary";
			value4["isnumber"] = 0;
			ColumnName.Add(value4);


			action.Form.ColumnName.DataSource = ColumnName;
			action.Form.DataSource = PageParams;
			action.Form.Ok += (sender1, e1) =>
			{
				// Filter choices are copied back into PageParams, and then the same page is
				// reloaded with the previous row reselected, as LoadBrGridData does.
				action.PageParams.CopyTo(PageParams);
				int rowindex = MainForm.Grid.SelectedRowIndex;
				int pageIndex = MainForm.Grid.Pager.PageIndex;
				MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
				{
						ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
				});
			};
			action.ExecuteModal();
		}

		/// <summary>
		/// Hides the tree and footer, adds the three action buttons to the bottom-left bar, and
		/// wires the grid and form events that the handlers above depend on.
		/// </summary>
		protected override void InitPage()
		{
			Form.Title = "零售单结存后单据";
			MainForm.PageTitle.Text = Form.Title;
			MainForm.BaseInfoTreeSpacer.IsVisible = false;
			MainForm.BaseInfoTreeView.IsVisible = false;
			MainForm.Grid.ShowFooter = false;

			GraspButton butBillPosting = new GraspButton();
			butBillPosting.Text = "单据过账";
			butBillPosting.Name = "BillPosting";
			butBillPosting.Click += new EventHandler(DoBillPosting);
			MainForm.Controls.Add(butBillPosting);
			MainForm.BottomLeft.Items.Add(butBillPosting);

            GraspButton butCreateDraft = new GraspButton();
            butCreateDraft.Text = "生成草稿";
            butCreateDraft.Name = "CreateDraft";
            butCreateDraft.Click += new EventHandler(DoCreateDraft);
            MainForm.Controls.Add(butCreateDraft);
            MainForm.BottomLeft.Items.Add(butCreateDraft);

			GraspButton butBillChange = new GraspButton();
			butBillChange.Text = "查看单据";
			butBillChange.Name = "ShowBill";
			butBillChange.Click += new EventHandler(DoShowBill);
			MainForm.Controls.Add(butBillChange);
			MainForm.BottomLeft.Items.Add(butBillChange);

			MainForm.Grid.RowDoubleClick += new EventHandler(DoRowDoubleClick);
			MainForm.Grid.Loaded += new System.Windows.RoutedEventHandler(DoLoaded);
			MainForm.Grid.KeyDown += new KeyEventHandler(DoKeyDown);
			Form.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(DoFormClose);
		}
	}
}
