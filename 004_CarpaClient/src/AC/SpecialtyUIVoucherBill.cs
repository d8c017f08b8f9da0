/*
 * Builds the rows of a voucher entry grid from Border cells placed on LayoutRoot, and keeps each
 * row's account data in step with its cells. It also recomputes the debit and credit totals and
 * sets which header fields, toolbar buttons and status menu items are enabled or visible.
 * CreateUIRow appends one entry to GridDataList and one to GridControls, so a row index such as
 * selectindex addresses both lists. Account choices from typed text or from the selector reach
 * UserCodeNameSelectedData. That method replaces the row's data, recomputes balanceprice and
 * refreshes the dependent columns. _refreshUI sets gridisreadonly before calling showMenuItem and
 * GridReadonlyOperator, which both read it.
 */
namespace CarpaClient.AC
{
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;
	using Carpa.Collections;
	using Carpa.Net;
	
	
	using Galbenia.Windows.Controls;
	using CarpaClient.Controls;
	using CarpaClient.Common;
	using System.Windows.Browser;
	using System.Windows.Threading;
	using CarpaClient.Vch;
	using CarpaClient.Utils;
using ArrayList = System.Collections.ArrayList;
using Label = Galbenia.Windows.Controls.Label;

	public partial class SpecialtyUIVoucherBill : Form
	{
        /// <summary>
        /// Places one row's five cell borders on LayoutRoot and appends a data row that holds only
        /// rowno, taken from the comment border's Tag. The cells are added in the order comment,
        /// account, bt1, span, bt2.
        /// </summary>
        private void AddGridCellControl(IHashObject Controls)
        {
            Border comment_border = Controls.GetValue<Border>("commentborder");
            Border usercode_name_border = Controls.GetValue<Border>("usercode_nameborder");
            Border bt1_border = Controls.GetValue<Border>("bt1border");
            Border bt2_border = Controls.GetValue<Border>("bt2border");
            Border span_border = Controls.GetValue<Border>("span");

            IHashObject rowno = new HashObject();
            // The cast needs Tag to hold a boxed int; a null or other value throws here, before
            // any cell is added.
            rowno["rowno"] = (int)comment_border.Tag;
            GridDataList.Add(rowno);

            LayoutRoot.Children.Add(comment_border);
            LayoutRoot.Children.Add(usercode_name_border);
            LayoutRoot.Children.Add(bt1_border);
            LayoutRoot.Children.Add(span_border);
            LayoutRoot.Children.Add(bt2_border);
        }

        /// <summary>
        /// Registers the same borders under the keys comment, usercode_name, bt1, span and bt2.
        /// NextColumnCommentFocus, RefreshSum and GridReadonlyOperator look cells up by these keys.
        /// </summary>
        private void AddGridCellControlInHashObject(IHashObject Controls)
        {

            Border comment_border = Controls.GetValue<Border>("commentborder");
            Border usercode_name_border = Controls.GetValue<Border>("usercode_nameborder");
            Border bt1_border = Controls.GetValue<Border>("bt1border");
            Border bt2_border = Controls.GetValue<Border>("bt2border");
            Border span_border = Controls.GetValue<Border>("span");

            IHashObject row = new HashObject();
            row["comment"] = comment_border;
            row["usercode_name"] = usercode_name_border;
            row["bt1"] = bt1_border;
            row["span"] = span_border;
            row["bt2"] = bt2_border;

            GridControls.Add(row);
        }

        /// <summary>
        /// The -999 default means append: with three rows, DetailRowCount becomes 4 and the new row
        /// gets index 3. An explicit index still raises the count. The row definition is created
        /// first, then its controls, which are then added to the layout and to both lists.
        /// </summary>
        public void CreateUIRow(int DetailRowIndex = -999)
        {
            DetailRowCount++;
            if (DetailRowIndex == -999)
            {
                DetailRowIndex = DetailRowCount - 1;
            }
            this.CreateGridNewRowdefine(DetailRowIndex);
            IHashObject Controls = this.CreateColumnControl(DetailRowIndex);
            this.AddGridCellControl(Controls);
            this.AddGridCellControlInHashObject(Controls);
        }

        /// <summary>
        /// Moves the selection to the given row and remembers the previous index. In the comment
        /// cell's HPanel, item 0 is the editor and item 1 the label, so the label is hidden and the
        /// editor is shown, selected and focused. GridRowSelected then receives the matching data
        /// row.
        /// </summary>
        private void NextColumnCommentFocus(int nexselectIndex)
        {
            this.oldselectindex = this.selectindex;
            this.selectindex = nexselectIndex;
            this.isSelectOldColumn = false;
            HashObject hash = GridControls[selectindex] as HashObject;
            XWSelectorEdit tmp = ((hash["comment"] as Border).Child as HPanel).Items[0] as XWSelectorEdit;
            Label target = ((hash["comment"] as Border).Child as HPanel).Items[1] as Label;
            target.Visibility = System.Windows.Visibility.Collapsed;
            tmp.Visibility = System.Windows.Visibility.Visible;
            tmp.SelectAll();
            tmp.Focus(true);
            this.GridRowSelected(GridDataList[this.selectindex] as HashObject);
        }

		/// <summary>
		/// Text that converts to an empty string counts as no value, and the row is left unchanged.
		/// </summary>
		public void sumbalanceprice(IHashObject row, Object tempvalue)
		{
			if (tempvalue != null&&String.IsNullOrEmpty(tempvalue.ToString()))
			{
				tempvalue=null;
			}
			
			if (tempvalue != null)
			{
				// Missing rate defaults to 1 and missing basistype to 0. The result is rounded to
				// two places and written both to the row's balanceprice and to BL. Non-numeric
				// text makes Convert.ToDecimal throw.
				rateUse.Rate = row.GetValue<decimal>("rate", 1);
				rateUse.Money = Convert.ToDecimal(tempvalue);
				rateUse.IntType = row.GetValue<int>("basistype", 0);
				BL.Value=row["balanceprice"] = CarpaClient.Math.roundTo(rateUse.GetOriginalMoney(),2);
			}
		}

		/// <summary>
		/// Both totals start as null and stay null when there are no rows. A cell with no value
		/// counts as 0, and each amount is rounded to two places before it is added. Example:
		/// debits of 100 and 50.25 give SumTotalA 150.25.
		/// </summary>
		public void RefreshSum()
		{
			SumTotalA.Value = null;
            SumTotalR.Value = null;
			foreach (var row in GridControls)
			{
				decimal loanprice = Convert.ToDecimal((((row["bt1"] as Border).Child as HPanel).Items[0] as BLTotalControl).Value ?? 0);
				decimal lendprice = Convert.ToDecimal((((row["bt2"] as Border).Child as HPanel).Items[0] as BLTotalControl).Value ?? 0);
				loanprice = CarpaClient.Math.roundTo(loanprice,2);
				lendprice = CarpaClient.Math.roundTo(lendprice,2);
				//Table 借方合计
				if (SumTotalA.Value != null)
				{
					SumTotalA.Value = loanprice + (decimal)SumTotalA.Value;
				}
				else if (SumTotalA.Value == null)
				{
					SumTotalA.Value = loanprice;
				}
				//Table 贷方合计
				if (SumTotalR.Value != null)
				{
					SumTotalR.Value = lendprice + (decimal)SumTotalR.Value;
				}
				else if (SumTotalR.Value == null)
				{
					SumTotalR.Value = lendprice;
				}
			}
		}
	
		internal
        void UserCodeNameEnterPress
        (
		    object @sender
		  , EnterPressEventArgs    e
		  )
        {
            // A Value that is not a HashObject but has text is parsed from that text.
            XWSelectorEdit tmpxw = sender as XWSelectorEdit;
            // The fallback empty HashObject keeps data non-null, and a null Value is treated as
            // empty text below.
            HashObject data = tmpxw.Value as HashObject ?? new HashObject();
            #region 录入会计科目处理
            if ((data == null || data.Count <= 0) && !string.IsNullOrEmpty(Convert.ToString(tmpxw.Value)))
            {
                // Splitting on single spaces keeps the empty pieces between repeated spaces. "1001
                // Cash", with three spaces as UserCodeNameSelectedData writes it, splits into
                // "1001", "", "" and "Cash". That gives usercode 1001 and fullname Cash.
                if (tmpxw.Value.ToString().Trim().Split(' ').Length >= 4)
                {
                    data["usercode"] = tmpxw.Value.ToString().Trim().Split(' ')[0];
                    data["fullname"] = tmpxw.Value.ToString().Trim().Split(' ')[3];
                }
                this.shuliang.Text = null;
            }
            #endregion
            // The data is applied only with more than two entries, so the two keys filled from
            // typed text are not enough on their own. When it is applied, the account label
            // replaces the editor.
            if (data.Count > 2)
            {
                this.UserCodeNameSelectedData(tmpxw, data);
                var target = ((tmpxw.Parent as HPanel).Items[1] as Label);
                target.Visibility = System.Windows.Visibility.Visible;
                tmpxw.Visibility = System.Windows.Visibility.Collapsed;
                this.shuliang.Text = null;
            }

        }

        internal
        void UserCodeNameSelectorSelected
        (
		    object                         @sender
		  , SelectorSelectedEventArgs      e
		  )
        {
            // The selector's ReturnValue is applied the same way as data confirmed by Enter.
            XWSelectorEdit tmpxw = sender as XWSelectorEdit;
            this.UserCodeNameSelectedData(
                tmpxw,
                ((e.Form.Action as AcAccountSelectorAction).ReturnValue));
        }

        internal void ShuLiang(object sender, EventArgs e)
        {
            IHashObject row = GridDataList[selectindex] as IHashObject;
            // Bank rows, rows the service's adjustaccounts check rejects, and a read-only grid
            // leave the dialog closed.
            if (row.GetValue<string>("isbank", "0") == "1" || !this.Service.adjustaccounts(row) || gridisreadonly)
                return;
            IHashObject list = new HashObject();
            AuxiliaryAccountAction assaction = ObjFty.NewT<AuxiliaryAccountAction>();
            int fadc = row.GetValue<int>("fadc", 1);
            // fadc 1 picks the debit cell bt1 and any other value picks bt2. An existing positive
            // loanprice overrides this to bt2; otherwise a positive lendprice overrides it to bt1.
            string ctrlname = fadc == 1 ? "bt1" : "bt2";
            decimal? loanprice = row.GetValue<decimal?>("loanprice", 0m);
            if (loanprice > 0)
            {
                ctrlname = "bt2";
            }
            else
            {
                decimal? lendprice = row.GetValue<decimal?>("lendprice", 0m);
                if (lendprice > 0)
                    ctrlname = "bt1";
            }
            BLTotalControl total = FindLendOrLoanContrl(ctrlname, -1);
            list["total"] = total.Value;
            list["qty"] = shuliang.Text;
            // The unit price is sent only for a nonzero quantity. Example: a total of 200 and a
            // quantity of 4 give pric 50.
            if (!string.IsNullOrEmpty(shuliang.Text))
            {
                if (Convert.ToDecimal(shuliang.Text) != 0)
                    list["pric"] = Convert.ToDecimal(total.Value) / Convert.ToDecimal(shuliang.Text);
            }
            list["isvisiable"] = true;
            assaction.PageParams = list;
            assaction.ExecuteModal();
            // The dialog's Ok passes the chosen cell name to ShuLiangOk, and closing the dialog
            // returns focus through AfterSelectFocused.
            assaction.Form.Ok += (okSender, okArgs) => ShuLiangOk(okSender, okArgs, row, list, assaction, ctrlname);
            assaction.Form.Closed += (csender, cle) =>
            {
                AfterSelectFocused();
            };
        }

        /// <summary>
        /// Replaces the selected row's data with the chosen account's data, keeping the old rowno,
        /// explain and amounts.
        /// </summary>
        private void UserCodeNameSelectedData(XWSelectorEdit tmpxw, IHashObject data)
        {
            int v = selectindex;
            IHashObject tmpdata = GridDataList[v] as IHashObject;
            // An islimit of 0 masks the account as "******". Otherwise the account shows as code,
            // three spaces and name, the form UserCodeNameEnterPress parses back.
            if (data.GetValue<int>("islimit", 1).Equals(0))
            {
                tmpxw.Value = "******";
                tmpxw.Text = "******";
            }
            else
            {
                tmpxw.Value = data.GetValue<string>("usercode") + "   " + data.GetValue<string>("fullname");
                tmpxw.Text = data.GetValue<string>("usercode") + "   " + data.GetValue<string>("fullname");
            }
            String explain = tmpdata.GetValue<string>("explain");
            // The old amounts are kept as strings so they can be written back after the decimal
            // copies below have served sumbalanceprice.
            object temploan = tmpdata.GetValue<string>("lendprice");
            object templend = tmpdata.GetValue<string>("loanprice");
            data["lendprice"]= tmpdata.GetValue<decimal?>("lendprice");
            data["loanprice"]= tmpdata.GetValue<decimal?>("loanprice");
            data["rowno"] = ((GridDataList[v] as HashObject ?? new HashObject()).GetValue<int>("rowno"));
            GridDataList[v] = data;
            // balanceprice comes from lendprice when it is set, otherwise from loanprice.
            sumbalanceprice(data, data["lendprice"] == null ? data["loanprice"] : data["lendprice"]);
            
            (GridDataList[v] as IHashObject)["explain"] = explain;
            (GridDataList[v] as IHashObject)["lendprice"] = temploan;
            (GridDataList[v] as IHashObject)["loanprice"] = templend;
            (GridDataList[v] as IHashObject)["fadc"] = data["fdc"];
            (GridDataList[v] as IHashObject)["adjustaccounts"]=data["adjustaccounts"];
            // Once the row is stored, the assist, balance and amount columns are refreshed from
            // it, then focus is restored and the quantity is cleared.
            this.AssistSelected();
            this.BalanceSelected();
            this.SetBlanceColumn();
            RefreshBLContrl();
            AfterSelectFocused();
            this.shuliang.Text = null;
        }

        private void VGId_Change(object @sender, EventArgs e)
        {
        	// The service gets the bill date, the new voucher group, the subsite and whether the
        	// group equals the original one. The callback ignores the result when showsourcebill
        	// is set or the result is -1; otherwise it sets FlowNo and updates the first/last
        	// voucher state.
        	this.Service.ChangeVgId(
                Convert.ToDateTime(BillDate.Value),
                Convert.ToInt32(VGId.Value)
                , Subsite.Value.ToString()
                , VGId.Value.Equals(OriginalVGId.Value)
                , delegate(int result){
                if (this.PageParams.GetValue<int>("showsourcebill", 0) == 0)
                {
                    if (result == -1)
                    {
                        return;
                    }
                    FlowNo.Value = result;
                    IsLastOrFirstVoucher(true);
                }
            });
        }
        /// <summary>
        /// Returns true when data is null or has no typeid key.
        /// </summary>
        private bool ContainsValue(IHashObject data)
        {
            return data == null || (!data.ContainsKey("typeid"));
        }
        /// <summary>
        /// Returns true when the key is absent or its value is null or empty text.
        /// </summary>
        private bool ContainsValue(IHashObject bill, string key)
        {
            if (!bill.ContainsKey(key))
                return true;
            if (string.IsNullOrEmpty((bill[key] ?? "").ToString()))
                return true;
            return false;
        }
        /// <summary>
        /// Returns true when the row has at least one entry.
        /// </summary>
        private bool RowCountIsOne(IHashObject row)
        {
            return (row.Count > 0);
        }

        /// <summary>
        /// An empty row returns true and a nonzero adjustaccounts returns false. Otherwise it
        /// returns false only when facnt is nonzero and asslist has items.
        /// </summary>
        private bool IsAssist(IHashObject row)
        {
            if (!RowCountIsOne(row))
                return true;
            if (row.GetValue<int>("adjustaccounts", 0) != 0)
                return false;
            bool isroot = ((row.GetValue<int>("facnt", 0) != 0)
                         ? (row.GetValue<System.Collections.IList>("asslist") ?? new ArrayList()).Count > 0
                         : false);
            if (!isroot)
                return true;
            return false;
        }

        /// <summary>
        /// Returns false only for a row whose isbank value is nonzero; an empty row, a missing key
        /// or 0 returns true.
        /// </summary>
        private bool IsBalanceType(IHashObject row)
        {
            if (!RowCountIsOne(row))
                return true;
            if (!row.ContainsKey("isbank"))
                return true;
            if ((row.GetValue<int?>("isbank", 0) ?? 0) == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Returns false only when balancetype is present and is not "0"; null counts as "0".
        /// </summary>
        private bool IsBalanceNum(IHashObject row)
        {
            if (!RowCountIsOne(row))
                return true;
            if (!row.ContainsKey("balancetype"))
                return true;
            if ((row.GetValue<string>("balancetype") ?? "0") == "0")
                return true;
            return false;
        }

        /// <summary>
        /// Returns true only for the balanceprice field on a row whose sysrow is 1, with a missing
        /// sysrow counted as 1.
        /// </summary>
        private bool BalancepriceIsEdit(String dataField, IHashObject data)
        {
            if (dataField != "balanceprice")
                return false;
            if (!(data.GetValue<int>("sysrow", 1) == 1))
                return false;
            return true;
        }

        internal void doNavigation(object sender, EventArgs e)
        {
            // Opens a voucher bill window that shares this form's data.
            VoucherBillAction action = ObjFty.NewT<VoucherBillAction>();
            action.Form.DataSource = this.FormData;
            action.ExecuteMDI();
        }

        /// <summary>
        /// enabled sets whether the bill can be edited, and isshow sets whether its toolbar buttons
        /// are shown.
        /// </summary>
        private void _refreshUI(bool enabled, bool isshow)
    	{
    		this.ModalessWindowOperator();
        	// 单据打印权限设置
            BillPrintLimitUtils.SetBillPrintLimit(new GoodsBillUI(this));
            IControl[] controls = new IControl[] {
				this.BillDate,
				this.VGId,
				this.FlowNo,
				this.Subsite,
				this.AttachfileCount,
				this.FComment,
				this.MakePriceLevel
			};
            // Under accountLimitFlag the header controls are disabled and the save buttons keep
            // their current state.
            if (this.accountLimitFlag)
			{
				BatchEnabled(controls, !this.accountLimitFlag);
			}
			else
			{
				BatchEnabled(controls, enabled);
				this.VaildataSave.IsEnabled = enabled;
				this.SaveToAdd.IsEnabled = enabled;
			}
			if (this.PageParams.ContainsKey("isshowsavetoadd"))
			{
				this.SaveToAdd.IsEnabled = this.PageParams.GetValue<bool>("isshowsavetoadd", true);
			}
            // The assist item limit is queried only when the bill has a number; otherwise the
            // previous flag value stays.
            if (this.BillNumberId.Value != null)
                this.assistitemLimitFlag = this.Service.CheckAssistItemLimit(this.BillNumberId.Value.ToString());
			// This must be set before showMenuItem and GridReadonlyOperator run, since both read
			// it.
			this.gridisreadonly = !enabled || this.assistitemLimitFlag;
        	this.RefrenceTemp.IsVisible=Limit.LIMIT_ACCOUNT_COMMONTEMPLATES_ELICIT;
        	this.InvokerTemp.IsVisible=Limit.LIMIT_ACCOUNT_COMMONTEMPLATES_CALL;
			if (this.gridisreadonly) {
				RefreshCommentAndUserCodeUI("", false);
			}
			this.FlowNo.IsReadOnly = CarpaClient.SysData.Acnomodno;
			GridReadonlyOperator();
			this.BillAdd.IsVisible = isshow;
			this.VaildataSave.IsVisible = isshow;
			this.SaveToAdd.IsVisible = isshow;
			this.Find.IsVisible = isshow;
			if (this.PageParams.ContainsKey("doredword")) this.Find.IsVisible=false;
			this.Modify.IsVisible = isshow;
			if (!isshow)
			{
				this.Title = "会计凭证";
                this.InvokerTemp.IsVisible = false;
                this.InvokerTemp.IsVisible = false;
			}
			if (!this.PageParams.ContainsKey("isquerymodify"))
			{
				this.Modify.IsVisible = false;
			}
			if (this.PageParams.ContainsKey("edit") || this.PageParams.ContainsKey("doredword") || !Limit.LIMIT_VOURCH_BILL)
			{
				this.Modify.IsEnabled = false;
				this.BillAdd.IsVisible = false;
				this.SaveToAdd.IsVisible=false;
			}
			if (this.PageParams.ContainsKey("doredword")) {
				this.Subsite.IsEnabled = false;
			}
			if (isCapitalVoucher) {
				this.Left.IsVisible = false;
				this.Right.IsVisible = false;
			}
			this.showMenuItem();
			this.BL.IsEnabled = enabled;

			if (this.BL.Visibility == System.Windows.Visibility.Visible)
			{
				refreshSelectGridControl(enabled);
			}
			// Cash and template buttons are hidden when CheckStypeIsStop returns false for the
			// subsite.
			if (!this.Service.CheckStypeIsStop(this.Subsite.Value.ToString())) 
			{
				this.CashMoney.IsVisible = false;
				this.InvokerTemp.IsVisible = false;
				this.RefrenceTemp.IsVisible = false;
			}
			ClearFooter();
    	}

		/// <summary>
		/// A read-only grid disables both amount controls on every row. An editable grid enables
		/// them only on rows whose account text is non-empty and leaves the other rows as they are.
		/// </summary>
		private void GridReadonlyOperator()
		{
			foreach (var row in GridControls)
			{

				BLTotalControl usercode_namebt1_tmp = (((row["bt1"] as Border).Child as HPanel).Items[0] as BLTotalControl);
				BLTotalView balance_bt1_tmp = (((row["bt1"] as Border).Child as HPanel).Items[1] as BLTotalView);
				BLTotalControl usercode_nametbt12_tmp = (((row["bt2"] as Border).Child as HPanel).Items[0] as BLTotalControl);
				BLTotalView balance_bt2_tmp = (((row["bt2"] as Border).Child as HPanel).Items[1] as BLTotalView);
				if (gridisreadonly)
				{
					IsEndabledBLContrl(usercode_namebt1_tmp, false);
					IsEndabledBLContrl(usercode_nametbt12_tmp, false);
				}
				else if (!string.IsNullOrEmpty(((((row["usercode_name"] as Border).Child as HPanel).Items[0] as XWSelectorEdit)).Text))
				{
					IsEndabledBLContrl(usercode_namebt1_tmp, true);
					IsEndabledBLContrl(usercode_nametbt12_tmp, true);
				}
			}

		}

		private void refreshSelectGridControl(bool enabled)
		{
			// Only an index above 0 refreshes the selected row; 0 and negative values are skipped.
			if (this.selectindex > 0)
			{
				IHashObject row = GridDataList[selectindex] as IHashObject;
				SelectedRowDataChanges(row);
			}
		}

		protected void BatchEnabled(IControl[] controls, bool enabled)
		{
			foreach (var item in controls)
			{
				// Text editors other than NumberEdit switch ReadOnly, so they stay enabled.
				// NumberEdit and non-text controls switch IsEnabled instead.
				if (item is ITextEditControl)
				{
					if (item is NumberEdit)
					{
						item.IsEnabled = enabled;
					}
					else
					{
						(item as ITextEditControl).IsReadOnly = !enabled;
					}
				}
				else
					item.IsEnabled = enabled;
			}
			// This runs after the loop, so without the bill date right the date stays read-only
			// even when enabled is true.
			if (!Limit.LIMIT_UPDATE_BILLDATE)
			{
				this.BillDate.IsReadOnly = true;
			}
		}

		public void DoDropDownMenuClick(object sender, EventArgs e)
		{
			showMenuItem();
		}
		
		private void showMenuItem()
		{
			// A bill number of "-1", or an editable grid, hides every status button and Source.
			if ((this.BillNumberId.Value != null && this.BillNumberId.Value.ToString() == "-1")
				|| gridisreadonly == false)
			{
				this.btnMarkError.IsVisible = false;
				this.btnDelete.IsVisible = false;
				this.btnAudited.IsVisible = false;
				this.btnReAduited.IsVisible = false;
				this.btnCheck.IsVisible = false;
				this.btnReCheck.IsVisible = false;
				this.btnPostAccount.IsVisible = false;
				this.btnRePostAccount.IsVisible = false;
				this.btnWriteOff.IsVisible = false;
				this.btnCanceled.IsVisible = false;
				this.btnReCanceled.IsVisible = false;
			    this.Source.IsVisible = false;
			}
			else
			{
				#region flage set
				bool flagIsChecked;		//已审核
				bool flagIsWriteOffed;	//已复核
				bool flagIsAccounted; //已记账
				bool flagIsCanceled;
				bool flagIsStop;
				// Checker, Review and Accounting hold text once each step has been done, and an
				// FChecked of "-1" marks a cancelled bill.
				flagIsChecked = !string.IsNullOrEmpty(this.Checker.Text);
				flagIsWriteOffed = !string.IsNullOrEmpty(this.Review.Text);
				flagIsAccounted = !string.IsNullOrEmpty(this.Accounting.Text);
				flagIsCanceled = (this.FChecked.Value != null && this.FChecked.Value.ToString() == "-1");
				flagIsStop = this.Service.CheckStypeIsStop(this.Subsite.Value.ToString());
				#endregion

				// Every status button shown here also needs flagIsStop to be true. Example: a
				// checked but unposted bill hides Audited and Delete, and shows ReAduited when
				// flagIsStop is true.
				this.btnMarkError.IsVisible = ((flagIsChecked || flagIsWriteOffed || flagIsAccounted || flagIsCanceled) ? false : flagIsStop);
				this.btnDelete.IsVisible = !flagIsChecked && !flagIsWriteOffed && !flagIsAccounted && !flagIsCanceled;
				this.btnAudited.IsVisible = ((flagIsChecked || flagIsAccounted || flagIsCanceled) ? false : flagIsStop);
				this.btnReAduited.IsVisible = !flagIsChecked ? false : flagIsStop;
				this.btnCheck.IsVisible = (flagIsWriteOffed || flagIsAccounted || flagIsCanceled) ? false : flagIsStop;
				this.btnReCheck.IsVisible = !flagIsWriteOffed ? false : flagIsStop;
				this.btnPostAccount.IsVisible = (flagIsAccounted || flagIsCanceled) ? false : flagIsStop;
				this.btnRePostAccount.IsVisible = !flagIsAccounted ? false : flagIsStop;
				this.btnWriteOff.IsVisible = !flagIsAccounted ? false : flagIsStop;
				this.btnCanceled.IsVisible = ((flagIsChecked || flagIsWriteOffed || flagIsAccounted || flagIsCanceled) ? false : flagIsStop);
                this.btnReCanceled.IsVisible = !flagIsCanceled ? false : flagIsStop;
			    this.Source.IsVisible = true;
			}
		}
	}
}
