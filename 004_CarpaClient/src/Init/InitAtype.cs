/*
 * Shows the opening balance of each account as a tree report, in one of three modes picked by the
 * upper-cased "cmode" page parameter ("C", "G" or "Z"). The mode sets the page title, the grid
 * layout ID and the permission ID used by both DoChangeInit and Limit. Both the "修改期初" (modify
 * opening balance) button and a row double-click lead to DoChangeInit. It checks rights and the
 * selected row, then calls ModiInI, which opens a modal editor and, on OK, sends the new total to
 * Service.ModifyAtype and refreshes the grid. BeforeDataBind and AfterDataBind share the
 * "rowIndex" page parameter so the selected row is kept across rebinding. The "iniover" system
 * flag must read "0" for any edit to go ahead.
 */
using CarpaServer.Init.Proxy;
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient.Common;
using CarpaClientScheme.Report;

namespace CarpaClient.Init
{

	public class InitAtype : TreeReportPage<InitAtypeServiceProxy>
	{
		/// <summary>
		/// The button goes into MainForm.Controls and also into the BottomLeft bar. The title
		/// chosen here also becomes the print report name and the page heading.
		/// </summary>
		protected override void InitPage()
		{
			Button btn_change = new Button();
			btn_change.Text = "修改期初";
			btn_change.Name = "ChangeInit";
			btn_change.Width = 65;
			btn_change.Click += DoChangeInit;
			this.MainForm.Controls.Add(btn_change);
			this.MainForm.BottomLeft.Items.Add(btn_change);
			string title = string.Empty;
			// The mode is upper-cased, so "c" and "C" give the same page. Any other mode leaves
			// the title empty.
			string cmode = PageParams.GetValue<string>("cmode").ToUpper();
			switch (cmode)
			{
				case "C"://期初现金银行存款
					title = ("期初现金银行");
					break;
				case "G":
					// CovAtypeToAcName adds the "(业务)" suffix only when SysData.FINANCE is set.
					title = ("期初" + CovAtypeToAcName("固定资产"));
					break;
				case "Z":
					title = (CovAtypeToAcName("期初财务数据"));
					break;
			}
			Form.Title = title;
			this.MainForm.PrintReport.ReportName = (this.Form.Title.Trim());
			this.MainForm.PageTitle.Text = (this.Form.Title);
			this.MainForm.FindControl<Button>("Close").Text = ("关闭(C)");
			this.MainForm.Grid.TypeIdField = "atypeid";
			this.MainForm.Grid.ShowFooter = false;
			MainForm.Grid.PagerShowAll = true;
			this.MainForm.Grid.RowDoubleClick += DoRowDoubleClick;
			MainForm.Grid.BeforeDataBind += BeforeDataBind;
			MainForm.Grid.AfterDataBind += AfterDataBind;
			this.MainForm.Grid.AllowHideColumn = false;
			// This enabled state is set once, at load. DoChangeInit checks "iniover" again because
			// a double-click reaches it whatever the button's state.
			btn_change.IsEnabled = SysData.GetSysData("iniover").ToString() == "0";
		}

		/// <summary>
		/// Sorting is turned off and the grid layout ID is chosen by mode. The page has two
		/// columns: the account (code and full name, keyed on atypeid, expanding on afullname) and
		/// the opening total bound to "ttl00".
		/// </summary>
		protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
		{
			MainForm.Grid.AllowSort = false;
			var cmode = PageParams.GetValue<string>("cmode").ToUpper();
			switch (cmode)
			{
				case "C":
					MainForm.Grid.ConfigID = 442;
					break;
				case "G":
					MainForm.Grid.ConfigID = 443;
					break;
				case "Z":
					MainForm.Grid.ConfigID = 444;
					break;
			}
			List<Galbenia.Windows.Controls.Column> columns = new List<Galbenia.Windows.Controls.Column>();
			XWBaseInfoColumn typeColumn = (XWBaseInfoColumn)HHColumn.AtypeColumn("ausercode,afullname", "", "atypeid", true, true);
			typeColumn.RowExpandField = "afullname";
			columns.Add(typeColumn);
			columns.Add(HHColumn.TotalColumn("期初金额", "ttl00", true, true));
			return columns;
		}

		/// <summary>
		/// A double-click goes through the same checks as the button.
		/// </summary>
		internal void DoRowDoubleClick(object sender, EventArgs e)
		{
			var data = MainForm.Grid.SelectedRowData;
			DoChangeInit(sender, e);
		}

		/// <summary>
		/// A selected index of -1 (no selection) is stored as 0. For example, with row 5 selected,
		/// 5 is saved and AfterDataBind selects row 5 again; with nothing selected, row 0 is
		/// selected after binding.
		/// </summary>
		void BeforeDataBind(object sender, EventArgs e)
		{
			var tmprowindex = MainForm.Grid.SelectedRowIndex;
			PageParams["rowIndex"] = tmprowindex < 0 ? 0 : tmprowindex;
		}

		void AfterDataBind(object sender, EventArgs e)
		{
			MainForm.Grid.SelectedRowIndex = PageParams.GetValue<int>("rowIndex", 0);
		}

		/// <summary>
		/// The checks run in this order: active state, a selected grid row, the mode permission,
		/// then the "iniover" flag. After these come the row rules: summary rows (non-zero
		/// "sonnum"), the listed accounts, and card-mode fixed assets. Only after all of them is
		/// the action logged and the editor opened.
		/// </summary>
		internal void DoChangeInit(object sender, EventArgs e)
		{
			AppUtilsClient.CheckActiveThrowMessage();
			if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0))
			{
				return;
			}
			var cmode = PageParams.GetValue<string>("cmode").ToUpper();
			// These permission IDs are the same as those Limit returns. A mode not listed here
			// skips the permission check.
			switch (cmode)
			{
				case "C":
					if (!LimitUtils.Limit(365, OperatorLimit._2, 1))
					{
						return;
					}
					break;
				case "G":
					if (!LimitUtils.Limit(364, OperatorLimit._2, 1))
					{
						return;
					}
					break;
				case "Z":
					if (!LimitUtils.Limit(366, OperatorLimit._2, 1))
					{
						return;
					}
					break;
			}
			IHashObject data = this.MainForm.Grid.SelectedRowData;
			string tempAtypeID = data.GetValue<string>("atypeid", "");
			if (SysData.GetSysData("iniover").ToString() == "0")
			{
				UIUtils.CheckError(data.GetValue<int>("sonnum", 0) != 0, "本行为合计值, 不能直接修改!");
				// Each full account ID listed is matched exactly. The "00003" and "00004" prefixes
				// match every account under them.
				bool tempFalg = tempAtypeID == "0000100001" || tempAtypeID == "0000100005" || tempAtypeID == "0000200001" || tempAtypeID == "0000200005" ||
												tempAtypeID == "0000100009" || tempAtypeID.Substring(0, 5) == "00003" || tempAtypeID.Substring(0, 5) == "00004" ||
												tempAtypeID == "00005" || tempAtypeID == "0000100008" || tempAtypeID == "0000200003" || tempAtypeID == "0000200002" ||
												tempAtypeID == "0000100010" || tempAtypeID == "0000100006" || tempAtypeID == "0000200006" || tempAtypeID == "0000500002"
												|| tempAtypeID == "0000100011";
				UIUtils.CheckError(tempFalg, "本行金额不能直接的修改！");
				// This 10-character prefix test covers the account "0000100002" and all its child
				// accounts, but only when "FixedMode" is "1".
				tempFalg = SysData.GetSysData("FixedMode").ToString() == "1" && tempAtypeID.Substring(0, 10) == "0000100002";
				if (tempFalg)  //卡片式固定资产
				{
					UIUtils.CheckError(true, "卡片式固定资产不能在此修改期初！");
				}
				BusinessComm.WriteLog(this.MainForm.Title, "修改", "", 0);
				ModiInI(data, tempAtypeID);
			}
			else
			{
				UIUtils.CheckError(true, "系统期初建账已经完成，不能再修改期初了！");
			}

		}

		/// <summary>
		/// The editor gets the account ID, period "00", the row's current "ttl00" as "dTotal", zero
		/// quantity and cost, and empty values for the other type IDs. On OK, the dialog's
		/// parameters are copied into the row. The dialog's "total00" becomes both "dTotal" and the
		/// row's "ttl00", and the account ID is reset to the row's own ID before the server call.
		/// </summary>
		private void ModiInI(IHashObject data, string tempAtypeID)
		{
			IHashObject iHash = new HashObject();
			iHash["costmode"] = 0;
			iHash["szatypeid"] = data.GetValue<string>("atypeid");
			iHash["szptypeid"] = String.Empty;
			iHash["szbtypeid"] = String.Empty;
			iHash["szetypeid"] = String.Empty;
			iHash["szktypeid"] = String.Empty;
			iHash["szperiod"] = "00";
			iHash["dQty"] = 0;
			iHash["dTotal"] = data.GetValue<string>("ttl00");
			iHash["szBlockno"] = String.Empty;
			iHash["szProdate"] = String.Empty;
			iHash["nGoodsNo"] = 0;
			iHash["dCostTotal"] = 0;
			HHModifyInitAtypeAction action = new HHModifyInitAtypeAction();
			action.PageParams = iHash;
			action.Form.Ok += (setder1, e1) =>
				{
					action.PageParams.CopyTo(data);
					// This is the same object as action.PageParams, so the assignments below
					// change the dialog's parameters in place.
					var copyPageParams = action.PageParams;
					copyPageParams["szatypeid"] = tempAtypeID;
					copyPageParams["dTotal"] = action.PageParams.GetValue<string>("total00");
					data["ttl00"] = copyPageParams["dTotal"];
					Service.ModifyAtype(copyPageParams,
						result =>
						{
							// The server returns -100 when the opening balances are already closed
							// and -9 when the account is gone or is a category. Either result
							// raises a message.
							UIUtils.CheckError(result == -100, "期初建账已经完成，不能修改期初！");
							UIUtils.CheckError(result == -9, "会计科目已经被删除或者是分类！");
							var oldRowIndex = MainForm.Grid.SelectedRowIndex;
							// The index is read before the refresh and put back in the callback,
							// so the edited row stays selected after the page reloads.
							MainForm.Grid.Pager.RefreshPage(PageParams, () => { MainForm.Grid.SelectedRowIndex = oldRowIndex; });
						});
				};
			action.ExecuteModal();
		}

		/// <summary>
		/// This compares "cmode" exactly as passed, without upper-casing. Any mode not listed gives
		/// 0.
		/// </summary>
		public override int Limit()
		{
			int limitID=0;
			string cmode = PageParams.GetValue<string>("cmode");
			switch (cmode)
			{
				case "C":
					limitID = 365;
					break;
				case "G":
					limitID = 364;
					break;
				case "Z":
					limitID = 366;
					break;
			}
			return limitID;
		}
		public override OperatorLimit LimitType()
		{
			return OperatorLimit._3;
		}

		/// <summary>
		/// The "(业务)" suffix is added only in FINANCE mode; otherwise the name is returned
		/// unchanged.
		/// </summary>
		private string CovAtypeToAcName(string fullname)
		{
			return SysData.FINANCE ? fullname + "(业务)" : fullname;
		}
	}
}
