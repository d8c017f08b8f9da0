/*
 * Builds the voucher query page: a grid of vouchers filtered by PageParams, header labels that
 * show that filter, and a bottom bar of buttons that open, delete, sign, audit, post, reverse,
 * mark or print the ticked vouchers. InitPage creates the labels and buttons with fixed Names, and
 * the handlers and SetBtnState find them again with FindControl by those same names. Each
 * state-changing handler checks the selection and a permission code, then calls OperateDocuments
 * or DeleteDocuments. Those methods confirm with the user, call
 * VoucherBillServiceProxy.OperateDocument and refresh the current page with PageParams. The toggle
 * buttons carry their mode in their text, which SetBtnState rewrites from the highlighted row's
 * flags whenever the selection changes.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using GraspControls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Common;
using System.Windows;
using Galbenia.Common;
using CarpaClient;
using CarpaClientScheme.Report;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaClient.Common;
using CarpaServer.AC.Proxy;
using CarpaClient.BillRunner;
using CarpaServer.Report.finance.Proxy;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Report.finance
{
	/// <summary>
	/// 凭证查询
	/// </summary>
	public class DocumentQuery : ReportPage<DocumentQueryServiceProxy>
	{
		#region 重载方法
		public override int Limit()
		{
			return 1414;
		}

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.P;
        }

		/// <summary>
		/// 添加列配置
		/// </summary>
		protected override IList<Column> AppendGridColumns()
		{
			MainForm.Grid.ConfigID = 1002;
			MainForm.Grid.AllowSort = false;
			MainForm.Grid.IsReadOnly = false;
			MainForm.Grid.IsModifyOnly = true;

			// Column data fields must match the row keys read elsewhere. SetBtnState reads iscash,
			// isaudit, ischarged and iserror. The handlers also read vchcode and etypeid, which
			// have no column here but must still be present in each row.
			IList<Column> colums = new List<Column>();
			Column s = HHColumn.MultSelectColumn(true, "选择", "selected", true, false);
			s.AllowHide = false;
			colums.Add(s);
			colums.Add(HHColumn.DateColumn("凭证日期", "date", true, true));
			colums.Add(HHColumn.TextColumn("凭证字号", "voucher", true, true, HorizontalAlignment.Left, 0));
			colums.Add(HHColumn.FtypeColumn("fusercode,ffullname", "", "ftypeid", true, true));
			XWNumberColumn debit = HHColumn.AcTotalColumn("借方金额", "debit", true, true) as XWNumberColumn;
			// Debit and credit share one display hook. It changes the text only on rows flagged
			// with rowfontcolor T; other rows keep the column's normal text.
			debit.GetDisplayText += NumberGetDisplayText;
            colums.Add(debit);
			XWNumberColumn credit = HHColumn.AcTotalColumn("贷方金额", "credit", true, true) as XWNumberColumn;
			credit.GetDisplayText += NumberGetDisplayText;
			colums.Add(credit);
			colums.Add(HHColumn.TextColumn("凭证摘要", "summary", true, true, HorizontalAlignment.Left, 0));
			colums.Add(HHColumn.TextColumn("辅助核算", "voucherassist", true, true, HorizontalAlignment.Left, 0));
			colums.Add(HHColumn.TextColumn("制单人", "etypename", true, true, HorizontalAlignment.Left, 0));
			// The four flag columns show a tick for a true value and nothing otherwise, so a fixed
			// width of 40 holds the single mark.
			Column iscash = HHColumn.BoolColumn("签字", "iscash", "√", "", true, true);
			iscash.Width =  new DataGridLength(40);
			colums.Add(iscash);
			Column isaudit = HHColumn.BoolColumn("审核", "isaudit", "√", "", true, true);
			isaudit.Width =  new DataGridLength(40);
			colums.Add(isaudit);
			Column ischarged = HHColumn.BoolColumn("记账", "ischarged", "√", "", true, true);
			ischarged.Width =  new DataGridLength(40);
			colums.Add(ischarged);
			Column iserror = HHColumn.BoolColumn("标错", "iserror", "√", "", true, true);
			iserror.Width =  new DataGridLength(40);
			colums.Add(iserror);
			Column attachcount = HHColumn.IntColumn("附件数", "attachcount", true, true);
			attachcount.Width = new DataGridLength(60);
			colums.Add(attachcount);
			colums.Add(HHColumn.TextColumn("备注", "comment", true, true, HorizontalAlignment.Left, 0));
			colums.Add(HHColumn.TextColumn("修改人", "modiname", true, true, HorizontalAlignment.Left, 0));
			return colums;
		}
		
		/// <summary>
		/// Overrides the shown text only for rows whose rowfontcolor is "T". It reads the column's
		/// own data field, defaulting to 0, negates it and passes it to NumberUtils.Format with 2
		/// and 2. A debit of 150.5 is therefore formatted from -150.5, and a zero becomes a single
		/// space so the cell looks empty. Row data that is not an IHashObject, or that lacks the
		/// flag, keeps the default text.
		/// </summary>
		private void NumberGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
		{
			IHashObject data = e.RowData as IHashObject;
			if (data == null) 
				return;
			if (data.GetValue<string>("rowfontcolor", string.Empty) == "T") {
				Column column = e.Column;
				double value = FormatData.GetHashObject<double>(data, column.DataField, 0);
				if (value != 0) {
					e.Text = NumberUtils.Format((value * -1).ToString(), 2, 2);
				} else {
					e.Text = " ";
				}
			}
		}
		#endregion
		
		#region 页面初始化
		/// <summary>
		/// Fixed spacer, 10 wide, placed between the filter labels on the third-left bar. A fresh
		/// instance is built for each slot.
		/// </summary>
		private static HPanel Panel()
		{
			return new HPanel { Width = 10 };
		}

		/// <summary>
		/// 初始化页面
		/// </summary>
		protected override void InitPage()
		{
			this.MainForm.Screening.IsVisible = false; // 原有查询框 隐藏
			this.MainForm.PageTitle.Text = this.Form.Title = "凭证查询";
			this.MainForm.Grid.SummaryText = string.Empty;
			this.MainForm.Grid.AllowBaseInfoFilter = false;
			this.MainForm.Grid.AllowCollapse = false;
			this.MainForm.Grid.AllowDisplayNumberFormat = false;
			this.MainForm.Grid.AllowDistributing = false;
			this.MainForm.Grid.AllowExpression = false;
			this.MainForm.Grid.AllowFilter = false;
			this.MainForm.Grid.AllowFrozen = false;
			this.MainForm.Grid.AllowGrouping = false;
			this.MainForm.Grid.AllowHideColumn = false;
			this.MainForm.Grid.AllowAddColumn = false;
			this.MainForm.Grid.AllowShowStyle = false;
			// 左1区
			var lPeriod = new GraspLabel
			{
				Label = "查询期间:", Name = "Period"
			};
			// When QueryType is "P", both ends get the 月 suffix; otherwise the stored values are
			// shown unchanged. For example, StartDate "3" and EndDate "5" give the label text "3月
			// 至 5月".
			string startDate = this.PageParams.GetValue<string>("QueryType") == "P" ? string.Format("{0}月", this.PageParams.GetValue<string>("StartDate", string.Empty)) : this.PageParams.GetValue<string>("StartDate", string.Empty);
			string endDate = this.PageParams.GetValue<string>("QueryType") == "P" ? string.Format("{0}月", this.PageParams.GetValue<string>("EndDate", string.Empty)) : this.PageParams.GetValue<string>("EndDate", string.Empty);
			lPeriod.Text = string.Format("{0} 至 {1}", startDate, endDate);
			// The label goes both into the toolbar and into MainForm.Controls. Its Name is the key
			// DoQueryClick passes to FindControl, so the two strings must stay equal.
			this.MainForm.SecondLeft.Items.Add(lPeriod);
			this.MainForm.Controls.Add(lPeriod);
			// 左2区
			var lefttype = new GraspLabel
			{
				Label = "制单人:",
				Name = "queryetype",
				LabelAlignLength = 4 ,
				Width = 120
			};
			// An empty or missing name means no filter on that person and is shown as 全部职员. The
			// same rule repeats for the cashier, auditor and poster labels below and again in
			// DoQueryClick.
			string strTemp = this.PageParams.GetValue<string>("efullname", string.Empty);
			lefttype.Text = string.IsNullOrEmpty(strTemp) ? "全部职员" : strTemp;
			this.MainForm.ThirdLeft.Items.Add(lefttype);
			this.MainForm.Controls.Add(lefttype);
			// Spacers separate the four person labels; no spacer follows the last one.
			this.MainForm.ThirdLeft.Items.Add(DocumentQuery.Panel());

			var cashType = new GraspLabel
			{
				Label = "出纳:",
				Name = "querycash",
				LabelAlignLength = 4 ,
				Width = 120 
			};
			string tempCash = this.PageParams.GetValue<string>("cashfullname", string.Empty);
			cashType.Text = string.IsNullOrEmpty(tempCash) ? "全部职员" : tempCash;
			this.MainForm.ThirdLeft.Items.Add(cashType);
			this.MainForm.Controls.Add(cashType);
			this.MainForm.ThirdLeft.Items.Add(DocumentQuery.Panel());

			var checkType = new GraspLabel
			{
				Label = "审核:",
				Name = "querycheck",
				LabelAlignLength = 4,
				Width = 120
			};
			string tempCheck = this.PageParams.GetValue<string>("checkfullname", string.Empty);
			checkType.Text =  string.IsNullOrEmpty(tempCheck) ? "全部职员" : tempCheck;
			this.MainForm.ThirdLeft.Items.Add(checkType);
			this.MainForm.Controls.Add(checkType);
			this.MainForm.ThirdLeft.Items.Add(DocumentQuery.Panel());

			var chargeType = new GraspLabel
			{
				Label = "记账:",
				Name = "querycharge",
				LabelAlignLength = 4,
				Width = 120
			};
			string tempCharge = this.PageParams.GetValue<string>("chargefullname", string.Empty);
			chargeType.Text =  string.IsNullOrEmpty(tempCharge) ? "全部职员" : tempCharge;
			this.MainForm.ThirdLeft.Items.Add(chargeType);
			this.MainForm.Controls.Add(chargeType);

			// 底部1区
			var btnQuery = new GraspButton
			{
				Text = "查询条件", Name = "Query", 
			};
			// SetBtnState and the handlers look up Modify, Del, Signature, Check, Charge and
			// WriteError by these Names. Signature, Check, Charge and WriteError also keep their
			// current mode in their Text.
			btnQuery.Click+= DoQueryClick;
			this.MainForm.Controls.Add(btnQuery);
			this.MainForm.BottomLeft.Items.Add(btnQuery);


			var btnModify = new GraspButton
			{
				Text = "修改", Name = "Modify", 
			};
			btnModify.Click += DobtModify;
			this.MainForm.Controls.Add(btnModify);
			this.MainForm.BottomLeft.Items.Add(btnModify);

			var btnDel = new GraspButton
			{
				Text = "删除", Name = "Del" 
			};
			btnDel.Click += DobtDel;
			this.MainForm.Controls.Add(btnDel);
			this.MainForm.BottomLeft.Items.Add(btnDel);


			var btnSignature = new GraspButton
			{
				Text = "签字", Name = "Signature"
			};
			btnSignature.Click += DobtnSignature;
			this.MainForm.Controls.Add(btnSignature);
			this.MainForm.BottomLeft.Items.Add(btnSignature);


			var btnCheck = new GraspButton
			{
				Text = "审核", Name = "Check"
			};
			btnCheck.Click += DobtCheck;
			this.MainForm.Controls.Add(btnCheck);
			this.MainForm.BottomLeft.Items.Add(btnCheck);


			var btnCharge = new GraspButton
			{
				Text = "记账", Name = "Charge"
			};
			btnCharge.Click += DobtnCharge;
			this.MainForm.Controls.Add(btnCharge);
			this.MainForm.BottomLeft.Items.Add(btnCharge);

			// Reversal has no opposite mode: its handler always sends R, and SetBtnState never
			// changes this button.
			var btnRedWord = new GraspButton
			{
				Text = "红冲", Name = "RedWord"
			};
			btnRedWord.Click += DobtnRedWord;
			this.MainForm.Controls.Add(btnRedWord);
			this.MainForm.BottomLeft.Items.Add(btnRedWord);


			var btnWriteError = new GraspButton
			{
				Text = "标错", Name = "WriteError"
			};
			btnWriteError.Click += DobtnWriteError;
			this.MainForm.Controls.Add(btnWriteError);
			this.MainForm.BottomLeft.Items.Add(btnWriteError);


			// Cash-flow viewing and batch printing are not disabled by SetBtnState, even for
			// posted rows.
			var btnCash = new GraspButton
			{
				Text = "流量", Name = "Cash"
			};
			btnCash.Click += DobtnCash;
			this.MainForm.Controls.Add(btnCash);
			this.MainForm.BottomLeft.Items.Add(btnCash);


			var btnPrint = new GraspButton { Text = "批量打印", Name = "BatchPrint" };
			btnPrint.Click += DobtnBatchPrint;
			this.MainForm.Controls.Add(btnPrint);
			this.MainForm.BottomLeft.Items.Add(btnPrint);

			// Keeps button labels and enabled states in step with the highlighted row.
			this.MainForm.Grid.SelectionChanged += DoSelectionBeforeChanged;
			this.MainForm.Grid.RowDoubleClick += Grid_RowDoubleClick;
			this.MainForm.Grid.AllowDisplayNumberFormat = false;

		}
		#endregion

		

		/// <summary>
		/// Opens the highlighted row's voucher through VoucherHelp.CallFormVoucher with
		/// BillOpenState.REV, after checking code 1409 with OperatorLimit.E. It uses
		/// SelectedRowData, not the ticked rows. Empty grids, a missing highlighted row and rows
		/// holding at most one field are ignored, and vchcode defaults to 0 when absent.
		/// </summary>
		private void Grid_RowDoubleClick(object sender, EventArgs e)
		{
			if (this.MainForm.Grid.DataSource.Count <= 0) {
				return;
			}
			// 检查选中行有效性
			IHashObject row = this.MainForm.Grid.SelectedRowData;
			if (row == null || row.Count <= 1)
			{
				return;
			}
			if (!LimitUtils.Limit(1409, OperatorLimit.E)) {
				return;
			}
			// 选中了记录行
			int vchCode = row.GetValue("vchcode",0);
			VoucherHelp.CallFormVoucher(vchCode, BillOpenState.REV, 0, true);
		}

		#region 其他事件处理
		/// <summary>
		/// 查询选项
		/// </summary>
		private void DoQueryClick(object sender, EventArgs e)
		{
			// Only the dialog's Ok event is handled. It is attached before ExecuteModal so that it
			// is in place when the dialog is confirmed.
			var action = new DocumentQueryTypeAction();
			
			action.Form.Ok += (sender1, e1 ) => {
				int rowindex = this.MainForm.Grid.SelectedRowIndex;
				int currentPage = this.MainForm.Grid.Pager.PageIndex;
				// Reloads the current page with the dialog's result and reselects the old row
				// index. It then copies the result into PageParams, so every later refresh after
				// an operation reuses this filter.
				this.MainForm.Grid.Pager.RefreshPage(action.result, currentPage, () => {ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex); });
				action.result.CopyTo(this.PageParams);
				// 计算页面界面参数
				string startDate = action.result.GetValue<string>("QueryType") == "P" ? string.Format("{0}月", action.result.GetValue<string>("StartDate", string.Empty)) : action.result.GetValue<string>("StartDate", string.Empty);
				string endDate = action.result.GetValue<string>("QueryType") == "P" ? string.Format("{0}月", action.result.GetValue<string>("EndDate", string.Empty)) : action.result.GetValue<string>("EndDate", string.Empty);
				this.MainForm.FindControl<GraspLabel>("Period").Text = string.Format("{0} 至 {1}", startDate, endDate);
				string strTemp = action.result.GetValue<string>("efullname", string.Empty);
				this.MainForm.FindControl<GraspLabel>("queryetype").Text = string.IsNullOrEmpty(strTemp) ? "全部职员" : strTemp;
				string tempCash = action.result.GetValue<string>("cashfullname", string.Empty);
				this.MainForm.FindControl<GraspLabel>("querycash").Text = string.IsNullOrEmpty(tempCash) ? "全部职员" : tempCash;
				string tempCheck = action.result.GetValue<string>("checkfullname", string.Empty);
				this.MainForm.FindControl<GraspLabel>("querycheck").Text =  string.IsNullOrEmpty(tempCheck) ? "全部职员" : tempCheck;
				string tempCharge = action.result.GetValue<string>("chargefullname", string.Empty);
				this.MainForm.FindControl<GraspLabel>("querycharge").Text =  string.IsNullOrEmpty(tempCharge) ? "全部职员" : tempCharge;
			};
			
			action.ExecuteModal();
		}
		/// <summary>
		/// 列表记录变化时调用
		/// </summary>
		private void DoSelectionBeforeChanged(object sender, EventArgs e)
		{
			// Runs on the grid's SelectionChanged event, so the toolbar follows every change of
			// the highlighted row.
			SetBtnState();
		}
		/// <summary>
		/// 设置工具栏功能
		/// </summary>
		public void SetBtnState()
		{
			// With no highlighted row, the buttons keep their previous texts and states.
			IHashObject row = this.MainForm.Grid.SelectedRowData;
			if (row == null)
			{
				return;
			}
			// A flag counts as set only when it equals 1; a missing key reads as 0.
			bool check1 = row.GetValue<int>("iserror", 0) == 1;
			bool check2 = row.GetValue<int>("isaudit", 0) == 1;
			bool check3 = row.GetValue<int>("iscash", 0) == 1;
			bool check4 = row.GetValue<int>("ischarged", 0) == 1;
			//记账凭证不能修改
			this.MainForm.FindControl<GraspButton>("Signature").Text = check3 ? "取消签字" : "签字";
			this.MainForm.FindControl<GraspButton>("Check").Text = check2 ? "反审核" : "审核";
			this.MainForm.FindControl<GraspButton>("WriteError").Text = check1 ? "取消标错" : "标错";
			this.MainForm.FindControl<GraspButton>("Charge").Text = check4 ? "反记账" : "记账";
			
			// A posted row disables editing, signing, auditing, deleting and error marking. Charge
			// stays enabled so the row can be unposted with 反记账.
			this.MainForm.FindControl<GraspButton>("Modify").IsEnabled = !check4;
			this.MainForm.FindControl<GraspButton>("Signature").IsEnabled = !check4;
			this.MainForm.FindControl<GraspButton>("Check").IsEnabled = !check4;
			this.MainForm.FindControl<GraspButton>("Del").IsEnabled = !check4;
			this.MainForm.FindControl<GraspButton>("WriteError").IsEnabled = !check4;
		}
		/// <summary>
		/// 修改
		/// </summary>
		public void DobtModify(object sender, EventArgs e)
		{
			// Works on the first ticked row, not the highlighted one. isOneData allows several
			// ticked rows only when they all share one vchcode.
			if (this.MainForm.Grid.DataSource.Count <= 0) {
				return;
			}
			UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count < 1, "请勾选要修改的凭证！");
			UIUtils.CheckError(!this.isOneData(), "每次只能选择一张凭证修改！");
			IHashObject row = (IHashObject)this.MainForm.Grid.SelectedItems[0];
			UIUtils.CheckError(row == null || row.Count <= 1, "请勾选要修改的凭证！");

			IHashObject data = row;
			if (data == null)
			{
				return;
			}
			if (!LimitUtils.Limit(1409, OperatorLimit.M))
			{
				return;
			}
			// Editing a voucher whose etypeid differs from UserInfo.UserID needs code 1441 as well
			// as 1409.
			if (data.GetValue<string>("etypeid","") != UserInfo.UserID && !LimitUtils.Limit(1441, OperatorLimit.M))
			{
				return;
			}
			// 选中了记录行
			int vchCode = data.GetValue("vchcode",0);
			VoucherHelp.CallFormVoucher(vchCode, BillOpenState.UPD, 0, true);
		}
		/// <summary>
		/// 删除
		/// </summary>
		public void DobtDel(object sender, EventArgs e)
		{
			if (this.MainForm.Grid.DataSource.Count <= 0) {
				return;
			}
			//判断是否有一行被选中	
			UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count < 1, "请勾选要删除的凭证！");
			// Only the first ticked row's shape is checked. The creator check below walks every
			// ticked row.
			IHashObject row = (IHashObject)this.MainForm.Grid.SelectedItems[0];
			if (row == null || row.Count <= 1)
			{
				return;
			}
			if (!LimitUtils.Limit(1439, OperatorLimit.M)) {
				return;
			}
			// Every selected row's creator is checked here, because DeleteDocuments deletes
			// every selected row.
			bool othersRow = false;
			foreach (IHashObject item in this.MainForm.Grid.SelectedItems)
			{
				if (item != null && item.GetValue<string>("etypeid","") != UserInfo.UserID)
				{
					othersRow = true;
				}
			}
			// One foreign row is enough to require code 1441 for the whole batch.
			if (othersRow && !LimitUtils.Limit(1441, OperatorLimit.M))
			{
				return;
			}
			this.DeleteDocuments();
		}
		/// <summary>
		/// 签字
		/// </summary>
		public void DobtnSignature(object sender, EventArgs e)
		{
			GraspButton button = sender as GraspButton;
			if (this.MainForm.Grid.DataSource.Count <= 0) {
				return;
			}
			// sender is cast to GraspButton, and its current text, for example 取消签字, is built into
			// the messages.
			string szinfo = button.Text;
			UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count < 1, "请勾选要" + szinfo + "的凭证！");
			UIUtils.CheckError(!this.isOneData(), "每次只能选择一张凭证" + szinfo + "！");
			IHashObject row = (IHashObject)this.MainForm.Grid.SelectedItems[0];
			UIUtils.CheckError(row == null || row.Count <= 1, "请勾选要" + szinfo + "的凭证！");
			if (!LimitUtils.Limit(1410, OperatorLimit.M)) {
				return;
			}
			// The mode follows the text that SetBtnState last set: 签字 gives S, and any other text
			// gives NS.
			string cmode = (this.MainForm.FindControl<GraspButton>("Signature").Text == "签字" ? "S" : "NS");
			this.OperateDocuments(cmode);
		}
		/// <summary>
		/// 审核
		/// </summary>
		public void DobtCheck(object sender, EventArgs e)
		{
			GraspButton button = sender as GraspButton;
			if (this.MainForm.Grid.DataSource.Count <= 0) {
				return;
			}
			string szinfo = button.Text;
			UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count < 1, "请勾选要" + szinfo + "的凭证！");
			UIUtils.CheckError(!this.isOneData(), "每次只能选择一张凭证" + szinfo + "！");
			IHashObject row = (IHashObject)this.MainForm.Grid.SelectedItems[0];
			UIUtils.CheckError(row == null || row.Count <= 1, "请勾选要" + szinfo + "的凭证！");
			if (!LimitUtils.Limit(1411, OperatorLimit.M))
			{
				return;
			}
			// 审核 gives A, and any other text, normally 反审核, gives NA.
			string cmode = (this.MainForm.FindControl<GraspButton>("Check").Text == "审核" ? "A" : "NA");
			this.OperateDocuments(cmode);
		}
		/// <summary>
		/// 记账
		/// </summary>
		public void DobtnCharge(object sender, EventArgs e)
		{
			GraspButton button = sender as GraspButton;
			if (this.MainForm.Grid.DataSource.Count <= 0) {
				return;
			}
			string szinfo = button.Text;
			UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count < 1, "请勾选要" + szinfo + "的凭证！");
			UIUtils.CheckError(!this.isOneData(), "每次只能选择一张凭证" + szinfo + "！");
			IHashObject row = (IHashObject)this.MainForm.Grid.SelectedItems[0];
			UIUtils.CheckError(row == null || row.Count <= 1, "请勾选要" + szinfo + "的凭证！");
			// The mode is computed before the permission check because the code depends on
			// direction: C checks 1412 and NC checks 1442.
			string cmode = (this.MainForm.FindControl<GraspButton>("Charge").Text == "记账" ? "C" : "NC");
			if (!LimitUtils.Limit(cmode == "C" ? 1412 : 1442, OperatorLimit.M)) {
				return;
			}
			this.OperateDocuments(cmode);
		}
		/// <summary>
		/// 红冲
		/// </summary>
		public void DobtnRedWord(object sender, EventArgs e)
		{
			GraspButton button = sender as GraspButton;
			if (this.MainForm.Grid.DataSource.Count <= 0) {
				return;
			}
			string szinfo = button.Text;
			UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count < 1, "请勾选要" + szinfo + "的凭证！");
			UIUtils.CheckError(!this.isOneData(), "每次只能选择一张凭证" + szinfo + "！");
			IHashObject row = (IHashObject)this.MainForm.Grid.SelectedItems[0];
			UIUtils.CheckError(row == null || row.Count <= 1, "请勾选要" + szinfo + "的凭证！");
			if (!LimitUtils.Limit(1438, OperatorLimit.M)) {
				return;
			}
			// Sends R regardless of the row's flags; OperateDocuments labels it 红冲.
			this.OperateDocuments("R");
		}
		/// <summary>
		/// 标错
		/// </summary>
		public void DobtnWriteError(object sender, EventArgs e)
		{
			GraspButton button = sender as GraspButton;
			if (this.MainForm.Grid.DataSource.Count <= 0) {
				return;
			}
			string szinfo = button.Text;
			UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count < 1, "请勾选要" + szinfo + "的凭证！");
			UIUtils.CheckError(!this.isOneData(), "每次只能选择一张凭证" + szinfo + "！");
			IHashObject row = (IHashObject)this.MainForm.Grid.SelectedItems[0];
			UIUtils.CheckError(row == null || row.Count <= 1, "请勾选要" + szinfo + "的凭证！");
			if (!LimitUtils.Limit(1440, OperatorLimit.M))
			{
				return;
			}
			// 标错 gives E, and any other text gives NE. Only E can trigger the extra cash-flow
			// confirmation in OperateDocuments.
			string cmode = (this.MainForm.FindControl<GraspButton>("WriteError").Text == "标错" ? "E" : "NE");
			this.OperateDocuments(cmode);
		}
		/// <summary>
		/// 现金流量
		/// </summary>
		public void DobtnCash(object sender, EventArgs e)
		{
			GraspButton button = sender as GraspButton;
			string szinfo = button.Text;
			if (this.MainForm.Grid.DataSource.Count <= 0) {
				return;
			}
			UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count < 1, "请勾选要查看流量的凭证！");
			UIUtils.CheckError(!this.isOneData(), "每次只能选择一张凭证查看流量！");
			IHashObject row = (IHashObject)this.MainForm.Grid.SelectedItems[0];
			UIUtils.CheckError(row == null || row.Count <= 1, "请勾选要查看流量的凭证！");
			IHashObject data = (IHashObject)this.MainForm.Grid.SelectedItems[0];
			if (!LimitUtils.Limit(1432, OperatorLimit.E)) {
				return;
			}
			// vchcode is read without a default value, unlike in the other handlers.
			int vchCode = data.GetValue<int>("vchcode");
			var proxy = new VoucherBillServiceProxy();
			bool require = proxy.GridExistsCashFtypeid(vchCode); // 凭证不存在现金科目时报错
			UIUtils.CheckError(!require, "没有现金流量科目！");
			// Opens uCashPrepareAction in an MDI window for this one voucher. SingeCashPrePare is
			// set to 1, vchcode selects the voucher, the current user is passed as operator and
			// the date range is left empty.
			var action = new uCashPrepareAction();
			action.PageParams["SingeCashPrePare"] = 1;
			action.PageParams["operator"] = UserInfo.UserID;
			action.PageParams["datestart"] = string.Empty;
			action.PageParams["dateend"] = string.Empty;
			action.PageParams["chk"] = 1;
			action.PageParams["vchcode"] = vchCode;
			action.ExecuteMDI();
		}
		/// <summary>
		/// 批量打印
		/// </summary>
		public void DobtnBatchPrint(object sender, EventArgs e)
		{
			if (this.MainForm.Grid.DataSource.Count <= 0) {
				return;
			}
			//判断是否有一行被选中	
			UIUtils.CheckError(this.MainForm.Grid.SelectedItems.Count < 1, "请勾选要打印的凭证！");
			if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid))
			{
				return;
			}
			
			if (!LimitUtils.Limit(1409, OperatorLimit.P))
			{
				return;
			}
			// Unlike the other actions, printing accepts any number of ticked vouchers. It passes
			// the whole selection together with the page title.
			var printRunner = new PrintRunner();
			printRunner.VoucherContinuPrint(this.MainForm.Grid.SelectedItems, this.MainForm.Title);
		}

		#endregion
		#region 操作方法_辅助_内部方法_等其它方法 
		/// <summary>
		/// 删除凭证
		/// </summary>
		public void DeleteDocuments()
		{
			if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid)) {
				return;
			}
			// The current user must appear in UserInfo.GetAllLoginUser before anything is deleted.
			UIUtils.CheckError(!UserInfo.GetAllLoginUser().Contains(UserInfo.UserID), "操作员不存在，不能使用此功能！");
			int count = 0;
			int allCount = 0;
			int vchcode = 0;
			int result = 0;
			IHashObject output = new HashObject();
            // All the work runs inside the confirm callback, so declining leaves the grid and
            // server untouched.
            GraspMessageBox.Confirm("是否删除选中的凭证？", delegate(bool ok)
			{
                // error holds the vchcode just sent and starts at -1, so consecutive ticked rows
                // of the same voucher cause one delete. Ticks on vchcodes 5, 5, 9 make two calls
                // and give allCount 2, while 5, 9, 5 make three calls.
                int error = -1;
                if (!ok)
                {
                    return;
                }

                foreach (IHashObject vchrow in this.MainForm.Grid.SelectedItems)
                {
                    vchcode = vchrow.GetValue("vchcode", 0);
                    if (vchcode != error)
                    {
                        allCount++;
                        var proxy = new VoucherBillServiceProxy();
                        var args = new HashObject();
                        args["operatetype"] = "D";
                        args["vchcode"] = vchcode;
                        args["operatorid"] = UserInfo.UserID;
                        // logintoday is the session login date parsed with DateTime.Parse and sent
                        // as yyyy-MM-dd; the same argument shape is used in OperateDocuments.
                        args["logintoday"] = DateTime.Parse(UserInfo.LoginDate).ToString("yyyy-MM-dd");
                        args["retmsg"] = "";
                        output = proxy.OperateDocument(args);
                        // Only a result of 0 counts as success. result and output are overwritten
                        // on each call, so after the loop they describe the last voucher sent.
                        result = output.GetValue<int>("result", 0);
                        error = vchcode;
                        if (result == 0)
                        {
                            count++;
                        }
                    }
                }

                // With more than one call, the message summarises attempts and successes. With one
                // call, it shows either a success text or that call's @retmsg. Every branch
                // refreshes the current page with PageParams and reselects the old index in the
                // message callback.
                if (allCount > 1)
                {
                    string msg = string.Format("本次共删除{0}张凭证，成功操作{1}张！", allCount, count);
                    GraspMessageBox.Show(msg, delegate
                    {
                        int rowindex = this.MainForm.Grid.SelectedRowIndex;
                        int currentPage = this.MainForm.Grid.Pager.PageIndex;
                        this.MainForm.Grid.Pager.RefreshPage(this.PageParams, currentPage, () =>
                        { CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex); this.SetBtnState(); });
                    });
                }
                else
                {
                    if (result == 0)
                    {
                        string msg = "凭证删除成功！";
                        GraspMessageBox.Show(msg, delegate
                        {
                            int rowindex = this.MainForm.Grid.SelectedRowIndex;
                            int currentPage = this.MainForm.Grid.Pager.PageIndex;
                            this.MainForm.Grid.Pager.RefreshPage(this.PageParams, currentPage, () => { CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex); this.SetBtnState(); });
                        });
                    }
                    else
                    {
                        string msg = output.GetValue<string>("@retmsg", "");
                        GraspMessageBox.Show(msg, delegate
                        {
                            int rowindex = this.MainForm.Grid.SelectedRowIndex;
                            int currentPage = this.MainForm.Grid.Pager.PageIndex;
                            this.MainForm.Grid.Pager.RefreshPage(this.PageParams, currentPage, () => { CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex); this.SetBtnState(); });
                        });
                    }
                }
			
			});
		}
		/// <summary>
		/// 操作凭证
		/// </summary>
		/// <param name="cmode"></param>
		public void OperateDocuments(string cmode)
		{
			// cmode is one of the codes sent by the handlers. The switch only turns it into the
			// label used in the confirm and completion texts, and an unknown code leaves the label
			// empty.
			if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid)) {
				return;
			}
			UIUtils.CheckError(!UserInfo.GetAllLoginUser().Contains(UserInfo.UserID), "操作员不存在，不能使用此功能！");
			string szinfo = "";
			switch (cmode)
			{
				case "A":
					szinfo = "审核";
					break;
				case "R":
					szinfo = "红冲";
					break;
				case "S":
					szinfo = "签字";
					break;
				case "E":
					szinfo = "标错";
					break;
				case "C":
					szinfo = "记账";
					break;
				case "NA":
					szinfo = "反审核";
					break;
				case "NS":
					szinfo = "取消签字";
					break;
				case "NE":
					szinfo = "取消标错";
					break;
				case "NC":
					szinfo = "反记账";
					break;
			}
			// Only the first ticked row's vchcode is used, so one voucher changes per call.
			// Callers rely on isOneData to make every ticked row the same voucher.
			IHashObject row = (IHashObject)this.MainForm.Grid.SelectedItems[0];
			int vchcode = row.GetValue<int>("vchcode", 0);
			GraspMessageBox.Confirm("确定要对这张凭证进行" + szinfo + "吗？", delegate(bool ok)
			{
				{
					if (!ok)
					{
						return;
					}
					// For E, IsExistCashrunFNdx is asked first whether the voucher has cash-flow
					// allocation data. If it does, a second confirmation warns that marking
					// deletes that data, and declining it returns before any server call.
					if (cmode == "E")
					{
						var proxys = new VoucherBillServiceProxy();
						bool exitsF = proxys.IsExistCashrunFNdx(vchcode);
                        if (exitsF)
                        {
                            GraspMessageBox.Confirm("标错将删除凭证流量分配数据，是否继续？", delegate(bool ok1)
                            {
                                if (!ok1)
                                {
                                    return;
                                }
                                {
                                    var proxy = new VoucherBillServiceProxy();
                                    var args = new HashObject();
                                    args["operatetype"] = cmode;
                                    args["vchcode"] = vchcode;
                                    args["operatorid"] = UserInfo.UserID;
                                    args["logintoday"] = DateTime.Parse(UserInfo.LoginDate).ToString("yyyy-MM-dd");
                                    args["retmsg"] = "";
                                    var output = proxy.OperateDocument(args);
                                    int result = output.GetValue<int>("result", 0);
                                    // A result of 0 shows a completion message and then refreshes.
                                    // A result of -999 shows the server's @retmsg and does not
                                    // refresh. Any other result skips the message and reaches the
                                    // refresh after this block.
                                    if (result == 0 || result == -999)
                                    {
                                        string msg = (result == 0) ? string.Format("{0}完毕，按确认继续！", szinfo) : output.GetValue<string>("@retmsg", "");
                                        GraspMessageBox.Show(msg, delegate
                                        {
                                            if (result == 0)
                                            {
                                                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                                                int currentPage = this.MainForm.Grid.Pager.PageIndex;
                                                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, currentPage, () => { CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex); this.SetBtnState(); });
                                            }
                                        });
                                        return;
                                    }
                                }
                                int index = this.MainForm.Grid.SelectedRowIndex;
                                int currentPages = this.MainForm.Grid.Pager.PageIndex;
                                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, currentPages, () => { CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, index); this.SetBtnState(); });
                            });
                            // Returning here keeps the plain path below from sending E a second
                            // time after the inner confirmation.
                            return;
                        }
					}
					
					{
						// Plain path, used by every mode except E with existing cash-flow data; it
						// has the same argument shape and result handling as the inner block.
						var proxy = new VoucherBillServiceProxy();
						var args = new HashObject();
						args["operatetype"] = cmode;
						args["vchcode"] = vchcode;
						args["operatorid"] = UserInfo.UserID;
						args["logintoday"] = DateTime.Parse(UserInfo.LoginDate).ToString("yyyy-MM-dd");
						args["retmsg"] = "";
						var output = proxy.OperateDocument(args);
						int result = output.GetValue<int>("result", 0);
						if (result == 0 || result == -999)
						{
							string msg = (result == 0) ? string.Format("{0}完毕，按确认继续！", szinfo) : output.GetValue<string>("@retmsg", "");
							GraspMessageBox.Show(msg, delegate
							{
								if (result == 0)
								{
									int rowindex = this.MainForm.Grid.SelectedRowIndex;
									int currentPage = this.MainForm.Grid.Pager.PageIndex;
									this.MainForm.Grid.Pager.RefreshPage(this.PageParams, currentPage, () => { CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex); this.SetBtnState(); });
								}
							});
							return;
						}
					}
				}
				// Reached only when the server returned something other than 0 or -999. The page
				// is then refreshed and the old index reselected, with no message shown.
				int rowindex1 = this.MainForm.Grid.SelectedRowIndex;
				int currentPage1 = this.MainForm.Grid.Pager.PageIndex;
				this.MainForm.Grid.Pager.RefreshPage(this.PageParams, currentPage1, () => { CarpaClient.Common.ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex1); this.SetBtnState(); });
			});
		}
		
		
		
		/// <summary>
		/// 是不是同一张凭证
		/// </summary>
		/// <returns></returns>
		public bool isOneData()
		{
			// Returns true for zero or one ticked row. Otherwise it returns true only if every
			// ticked row has the first row's vchcode (missing counts as 0), so several grid rows
			// of one voucher count as one. Rows 7, 7, 7 pass, while 7, 8 fails.
			if (this.MainForm.Grid.SelectedItems.Count <= 1)
			{
				return true;
			}
			IHashObject row1 = (IHashObject)this.MainForm.Grid.SelectedItems[0];
			int code = row1.GetValue<int>("vchcode", 0);
			foreach (IHashObject item in this.MainForm.Grid.SelectedItems)
			{
				int vchcode = item.GetValue<int>("vchcode", 0);
				if (code != vchcode)
				{
					return false;
				}
			}
			return true;
		}
		#endregion
	}
}
