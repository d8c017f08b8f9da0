/*
 * Runs a money-collection bill form with a grid of account rows. At startup it wires selector
 * enter-press handlers and grid row deletion, then repeatedly recomputes which controls are
 * editable from a hidden read-only flag and the "isallchange" page parameter. Most selector,
 * currency and rate changes end in doGetBtypeArApTotal, which writes the receivable and payable
 * balances returned by the service into two text controls. A FromOrderBill flag, raised when any
 * row carries a real relevancebillid, limits grid editing and hides manual entry controls. The
 * "ifMult" page parameter is set to "1" by multi-select entry, read by the card dialog's Ok and
 * Closing handlers, and reset to "0" there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Threading;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.QP.Vch;
using CarpaClient.Utils;
using CarpaClient.Vch;
using CarpaClient.Vch.Extensions;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common.Proxy;
using Math = System.Math;

namespace CarpaClient.Vch
{
	/// <summary>
	/// 收款单业务处理程序。
	/// </summary>
	public class GatherBillAction : MoneyBillAction<GatherBillForm, GatherBillServiceProxy>
	{
		public GatherBillAction(GatherBillForm form) : base(form) { }

		public GatherBillAction() { }

		protected override GatherBillForm CreateForm()
		{
			// The form is built from the GAML markup at this resource path rather than constructed
			// in code.
			return GamlReader.LoadForm<GatherBillForm>("Vch/GatherBill.gaml");
		}

		public override void Initialize()
		{
			// Base initialization runs before the selectors are touched. Btype and Denominated
			// share one enter-press handler, which tells them apart by the sender's name.
			base.Initialize();

			((BaseTypeSelector)Form.Btype.Selector).AfterEnterPress = doBtypeSelectorEnterPress;
			((BaseTypeSelector)Form.Denominated.Selector).AfterEnterPress = doBtypeSelectorEnterPress;
			((BaseTypeSelector)Form.Subsite.Selector).AfterEnterPress = doStypeSelectorEnterPress;
			((BaseTypeSelector)Form.Employee.Selector).AfterEnterPress = doEmployeeSelectorEnterPress;
			// Runs the foreign-currency recalculation once at startup with a null event. It
			// returns at once when the grid is marked read-only ("1") or the server context has
			// foreign currency off.
			this.doGridDataChange(this.Form.Grid, null);

			Form.Grid.RowDeleting += this.Grid_RowDeleting;

		}

		/// <summary>
		/// 刷新UI，未保存、待重算、已重算：控件可用，按钮【新增。保存，载入，调入订单】可用；    已结算、已过账：控件只读，按钮【新增，保存，载入，调入订单】不可用，'审核单据可用'
		/// </summary>
		public override void _refreshUI()
		{
			 // A hdnGridReadOnly value of "1" means the bill is settled or posted. Any other
			 // value, including an empty one, means editable.
			 GatherBillForm form = this.Form;
           string Readonly = form.hdnGridReadOnly.Value.ToString();
           bool edit = (Readonly != "1");
            // "isallchange" equal to 1 reopens a settled bill for editing and overrides the
            // read-only flag; DoChangeLanvatoCol applies the same rule and both must stay in step.
            if (this.PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                edit = true;
            }
            IControl[] controls = { 
                form.BillDate, form.BillCode, form.Employee, form.Subsite, form.Department, form.Btype, form.Explain, form.Comment,
                form.ShowHeadDetail,
                form.Preference, form.btnBalance, form.UserCodeOrFullName, form.QueryFilter, form.QueryPtype,
                form.btnSendMessage, form.LoadAuditBill, form.LoadDraft, form.VaildataDraft, form.VaildataSave,
                form.araptotal, form.ysyftotal,form.Denominated,form.Currency,form.Atypeid1CanSelect,form.IsByLanvatoType,
            };

            // All listed controls are switched together, so adding a header control here ties it
            // to the same editable state.
            this.BatchEnabled(controls, edit);

            // Grid editability is the inverse of edit. The close button and the audit button are
            // offered only when the bill is not editable.
            form.Grid.IsReadOnly = !edit;
            form.btnClose.IsEnabled = !edit;
			form.auditBill.IsVisible = !edit;

            // Currency can only be kept enabled or turned off here, never turned on, because it
            // keeps its own earlier state as well.
            form.Currency.IsEnabled = edit && form.Currency.IsEnabled;
            form.ExchangeRate.IsEnabled = edit;

            // In edit mode the exchange rate's enabled state is narrowed further by the selected
            // currency.
            if(edit)RateVisible();

            // Visibility and FromOrderBill are reset before the rows are scanned, so a bill with
            // no order rows left gets its manual entry controls back.
            this.Form.UserCodeOrFullName.IsVisible = true;
            this.Form.QueryFilter.IsVisible = true;
            this.Form.QueryPtype.IsVisible = true;
            this.FromOrderBill = false;
            IList li = this.Form.Grid.SaveData();
            if (li != null)
            {
                if (li.Count == 0)
                {
                    this.FromOrderBill = false;
                    this.Form.UserCodeOrFullName.IsVisible = true;
                    this.Form.QueryFilter.IsVisible = true;
                    this.Form.QueryPtype.IsVisible = true;
                }
                foreach (HashObject po in li)
                {
                    // Both tests must pass: a missing key yields 0 and fails the first test, and
                    // an explicit -1 fails the second. For example, relevancebillid 57 marks the
                    // bill as order-loaded, while 0, -1 or an absent key do not.
                    if ((po.GetValue<int>("relevancebillid", 0) != 0) && (po.GetValue<int>("relevancebillid", -1) != -1))
                    {
                        FromOrderBill = true;
                        this.Form.UserCodeOrFullName.IsVisible = false;
                        this.Form.QueryFilter.IsVisible = false;
                        this.Form.QueryPtype.IsVisible = false;
						// Btype and Subsite are locked as well. This method never makes them
						// editable again when no order rows remain.
						this.Form.Btype.IsReadOnly = true;
						this.Form.Subsite.IsReadOnly = true;
                        break;
                    }
                }
            }

            if (this.PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                // Called after the general pass so that its control settings for reopened bills
                // take effect last.
                ControlUIWhenModifyPostedBill();
            }

          	// A new bill is one whose BillNumberId is -1. For a new bill, when the
          	// BillEditEmployee setting is on, the employee defaults to the current user unless the
          	// user ID is "00001".
          	if (UserConfig.BillEditEmployee && UserInfo.UserID != "00001" && (int)form.BillNumberId.Value == -1)
				{
					// The value, the visible text and the data controller's display field are all
					// set, so the selector and the bound data show the same name.
					form.Employee.Value = UserInfo.UserID;
					this.Pack.Employee.Text = UserInfo.UserName;
					this.Pack.Form.DataController.SetValue(this.Pack.Employee.DisplayField, UserInfo.UserName);
				}

            if (SysData.useLanvatoType)
            {
                // With noFreshValue true, only the enabled state of the brand columns and the
                // header preference changes. Row values and the header preference amount are left
                // as they are.
                this.DoChangeLanvatoCol(form.IsByLanvatoType.IsChecked, true);
            }
		}

		protected override void InitlizeIniBill()
		{
			base.InitlizeIniBill();
			// Opening-balance bills cannot load orders and do not show the cost check. The title
			// is set on both the window and the packaged label.
			this.Pack.LoadOrder.IsVisible = false;
			this.Pack.costSaleCheck.IsVisible = false;
			this.Form.Title = "期初收款单";
			this.Pack.lblTitle.Text = "期初收款单";
		}

		/// <summary>
		/// 载入单据草稿后的状况。
		/// </summary>
		/// <param name="billInfo"></param>
		protected override void BindDraftBillComplete(IHashObject billInfo)
		{
			base.BindDraftBillComplete(billInfo);
			// The header preference box is shown again after a draft loads.
			Form.Preference.IsVisible = true;
			//调入单据时判断订单列
			if (billInfo != null && billInfo.Count > 0)
			{
				if (billInfo.ContainsKey("details"))
				{
					// If "details" is not an IList, the cast yields null, and that null is what is
					// passed on.
					this.SetControlAvailabilityWhenLoadedOrderBill(billInfo["details"] as System.Collections.IList);
				}
			}

            if (SysData.useLanvatoType)
            {
                // Uses the same column-only refresh as _refreshUI, so the amounts in the loaded
                // draft survive.
                this.DoChangeLanvatoCol(this.Form.IsByLanvatoType.IsChecked, true);
            }
		}

		/// <summary>
		/// 必要的表格行数据验证。
		/// </summary>
		/// <param name="e"></param>
		public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
		{
			IHashObject rowdata = e.RowData as IHashObject;
			// On order-loaded bills only the ntotal and lanvatotypeid columns can be edited, and
			// empty rows cannot be edited at all.
			if (FromOrderBill)
			{
				if (rowdata == null || rowdata.Count == 0 || (e.Column.DataField != "ntotal" && e.Column.DataField != "lanvatotypeid"))
				{
					e.Cancel = true;
				}
			}

            // This check applies to every bill: the brand column stays locked until the row has an
            // account usercode.
            if (e.Column.DataField == "lanvatotypeid" && (rowdata == null || rowdata.Count == 0 || string.IsNullOrEmpty(rowdata.GetValue<string>("usercode", string.Empty))))
            {
                e.Cancel = true;
            }
		}

		/// <summary>
		/// 是否显示汇率。
		/// </summary>
		private void RateVisible()
		{
			// With no currency selected, the exchange rate controls keep their current state.
			IHashObject dr = (IHashObject)this.Form.Currency.SelectedItem;
			if(dr != null)
			{
				// Worked cases. Foreign currency on with cid "2" gives enabled and not read-only.
				// Foreign currency on with cid "1" gives disabled and not read-only. Foreign
				// currency off with cid "2" gives disabled and read-only.
				this.Form.ExchangeRate.IsEnabled = SysData.IsForeignCurrency && dr["cid"].ToString().Trim() != "1";
                this.Form.ExchangeRate.IsReadOnly = !SysData.IsForeignCurrency && dr["cid"].ToString().Trim() != "1";
			}
		}

		/// <summary>
		/// 刷新单据数据时更新汇率的可用状态。
		/// </summary>
		public override void _doRefresh()
		{
			// Called on refresh so the exchange rate state follows the currency currently
			// selected.
			RateVisible();
		}
		/// <summary>
		/// 保存数据之前验证。
		/// </summary>
		/// <param name="data"></param>
		/// <returns>true：正常验证，则继续执行保存操作；false验证不通过，不执行保存操作，并显示提示信息。</returns>
		protected override bool doSaveCheck(Bill data)
		{
			// The && chain stops at the first failing check, so the base rules run first and at
			// most one of these alerts appears per save.
			return base.doSaveCheck(data) && CheckHeadData(data) && CheckDetailsData(data);
		}

		/// <summary>
		/// 表头数据验证。
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		bool CheckHeadData(Bill data)
		{
			// CheckAlert is used as returning true when its condition holds. When ifbalance is set
			// but no settlement details exist, flag 1 gets the post message and flag 0 gets the
			// save message. Any other flag passes.
			if (UIUtils.CheckAlert(data.flag == 1 && data.ifbalance && this.Form.BaLanceDetails.Value == null, "请先点击按单结算按钮，并确认后才能审核过账！")) return false;
			if (UIUtils.CheckAlert(data.flag == 0 && data.ifbalance && this.Form.BaLanceDetails.Value == null, "请先点击按单结算按钮，并确认后才能保存！")) return false;
			return true;
		}

		/// <summary>
		/// 表体数据验证。
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		bool CheckDetailsData(Bill data)
		{
			// Detail-row rules depend on the bill type, which is why the pack's BillType is passed
			// along with the grid.
			return CursorControl.CheckMoneyDetailsData(data, this.Form.Grid, this.Pack.BillType);
		}

		public void doLoading(object sender, EventArgs e)
		{

		}

        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            // Guards against an empty bill date before the row is filled, because the card dialog
            // below needs the date.
            UIUtils.CheckError(this.Form.BillDate.Text.ToString() == "", "请选择单据日期!");
            base._doPtypeSelectorFillData(rowData, selectedData);

            // Only rows filled with usercode 2181 go on to the card dialog. All other accounts end
            // after the base fill.
            if (selectedData["usercode"].ToString() != "2181") return;
            //记住行数
            int rowcount = this.Form.Grid.SelectedRowIndex;
            SelneFen.Vch.VipCardInputAction action = ObjectFactory.Create<SelneFen.Vch.VipCardInputAction>(typeof(SelneFen.Vch.VipCardInputAction));
            action.PageParams["billdate"] = this.Form.BillDate.Value;
            // The Ok and Closing handlers are attached after ExecuteModal is called. They run
            // whenever the dialog later raises those events.
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {

                IHashObject vipcardinfo = action.Form.Action.PageParams["vipcardinfo"] as IHashObject;
                //强制为只读，储值卡下录入本币金额
                bool tempBooleanCheckRate = this.Form.Currency.IsEnabled;         //2013-10-22
                this.Form.Currency.IsEnabled = false;
                // A single page parameter means the dialog returned only card info, so only the
                // low-balance warning is run.
                if (action.Form.Action.PageParams.Count == 1)
                {
                    CheckVipMoney(vipcardinfo);
                    //强制为只读，储值卡下录入本币金额
                    this.Form.Currency.IsEnabled = tempBooleanCheckRate;          //2013-10-22
                }
                else
                {
                    action.Form.VipObject.Value = null;
                    // Only cards whose iscz is "1" are accepted. Any other card cancels the dialog
                    // and puts focus back on the usercode cell.
                    if (((IHashObject)action.Form.Action.PageParams["vipcardinfo"])["iscz"].ToString() != "1")
                    {
                        Galbenia.Windows.Common.MessageBox.Show(string.Format("该会员卡非会员储值卡！"));
                        action.Form.DoCancel();
                        // On an empty grid, row 0 is selected first so that FocusSelectedRowColumn
                        // has a row to work on.
                        if (this.Form.Grid.SaveData().Count == 0) this.Form.Grid.SelectedRowIndex = 0;
                        this.Form.Grid.FocusSelectedRowColumn("usercode");

                        //强制为只读，储值卡下录入本币金额
                        this.Form.Currency.IsEnabled = tempBooleanCheckRate;          //2013-10-22
                        return;
                    }
                    IList li = this.Form.Grid.SaveData();

                    // A card code already present on any row is rejected, so one card cannot
                    // appear twice on a bill.
                    foreach (IHashObject ho in li)
                    {
                        UIUtils.CheckError(ho.GetValue<string>("vipcardcode", "") == ((IHashObject)action.Form.Action.PageParams["vipcardinfo"])["vipcardcode"].ToString(),
                            "该会员卡已经录入，请重新录入一个！");
                    }


                    // The card's id and code are written into the row being filled before the grid
                    // is read back below.
                    rowData["vipcardid"] = ((IHashObject)action.Form.Action.PageParams["vipcardinfo"])["vipcardid"].ToString();
                    rowData["vipcardcode"] = ((IHashObject)action.Form.Action.PageParams["vipcardinfo"])["vipcardcode"].ToString();
                    var table = this.Form.Grid.SaveData();
                    // With no saved rows there is nothing to send to the service, so only the
                    // balance warning runs.
                    if (table.Count <= 0)
                    {
                        CheckVipMoney(vipcardinfo);
                        //强制为只读，储值卡下录入本币金额
                        this.Form.Currency.IsEnabled = tempBooleanCheckRate;          //2013-10-22
                        return;
                    }
                    CheckVipMoney(vipcardinfo);
                    //表里加了一个字段basistype,0代表基准币种，1代表换算币种
                    this.Service.GetczyeMoney(table, decimal.Parse(this.Form.ExchangeRate.Value.ToString()), (int)((IHashObject)this.Pack.Form.FindControl<DropDownEdit>("Currency").SelectedItem)["basistype"], returnDetails =>
                     {

                         this.Form.Grid.DataSource = returnDetails;
                         if (returnDetails.Count > 1)
                         {
                             // The loop does not break, so the last row with usercode 2181 and no
                             // vipcardid becomes the focus row. For rows [A, 2181 with card, 2181
                             // without card], rowcount becomes 2.
                             for (int i = 0; i < returnDetails.Count; i++)
                             {
                                 if (((IHashObject)returnDetails[i])["usercode"].ToString() == "2181" && ((IHashObject)returnDetails[i]).GetValue<string>("vipcardid", "") == "")
                                     rowcount = i;
                             }
                         }

                         doGridDataChange(this.Form.Grid, null);
                         // In multi-select mode focus moves to the last row's usercode for the
                         // next entry. Otherwise it moves to the total of the tracked row. Both
                         // branches reset ifMult to "0".
                         if (base.PageParams.GetValue<string>("ifMult", "") == "1")
                         {
                             this.Form.Grid.SelectedRowIndex = returnDetails.Count - 1;
                             this.Form.Grid.FocusSelectedRowColumn("usercode");
                             PageParams["ifMult"] = "0";
                         }
                         else
                         {
                             this.Form.Grid.SelectedRowIndex = rowcount;
                             this.Form.Grid.FocusSelectedRowColumn("total");

                             PageParams["ifMult"] = "0";
                         }
                     });

                }
            };
            action.Form.Closing += (sender1, e1) =>
            {
                // Closing also fires after Ok, so the data-change pass and the cleanup below run
                // on every close.
                doGridDataChange(this.Form.Grid, null);
                if (base.PageParams.GetValue<string>("ifMult", "") == "1")
                {
                    IList li = this.Form.Grid.SaveData();
                    int k = 0;
                    //是否存在会员编号为NULL的额行
                    foreach (IHashObject ho in li)
                    {
                        // Here a missing card is detected by a null vipcardid, not an empty
                        // string. Only the first such row is deleted before the handler returns.
                        if (ho["usercode"].ToString() == "2181" && ho.GetValue<string>("vipcardid") == null)
                        {
                            this.Form.Grid.DeleteRow(k, () => { });
                            PageParams["ifMult"] = "0";
                            // After one deletion the last row has index Count-2 of the old list.
                            // With 5 rows, row 3 is selected.
                            this.Form.Grid.SelectedRowIndex = li.Count - 2;
                            this.Form.Grid.FocusSelectedRowColumn("usercode");
                            return;
                        }
                        k++;
                    }
                    PageParams["ifMult"] = "0";
                    // When no cardless row is found, the list is rebound as-is and ifMult is
                    // cleared.
                    this.Form.Grid.DataSource = li;
                    this.Form.Grid.FocusSelectedRowColumn("usercode");
                }
                else
                {
                    // Outside multi-select mode the currently selected row is removed when the
                    // dialog closes.
                    this.Form.Grid.DeleteSelectedRow();
                    this.Form.Grid.FocusSelectedRowColumn("usercode");
                }
            };
        }

		private void CheckVipMoney(IHashObject vipcardinfo)
		{
			// The warning applies only to these four bill types, and only to stored-value cards
			// (iscz "1").
			if (this.Pack.BillType != BillType.VipCharge &&
				this.Pack.BillType != BillType.Gather &&
				this.Pack.BillType != BillType.Cash &&
				this.Pack.BillType != BillType.SalePay) return;
			if (vipcardinfo["iscz"].ToString() != "1") return;
			int isNeedWarning = vipcardinfo.GetValue<int>("vipoverage");
			decimal vipLowerNumber = vipcardinfo.GetValue<decimal>("viplowernumber");
			decimal czyemoney = vipcardinfo.GetValue<decimal>("czyemoney");
			string message = string.Format("会员卡({0})储值余额{1}元低于{2}(设定值)元，请及时充值！",
				vipcardinfo["vipcardcode"],
				czyemoney.ToTotalDisplay(),
				vipLowerNumber.ToTotalDisplay());
			// The alert shows only when vipoverage is 1 and the balance is below the set limit.
			// For example, a balance of 30 with a limit of 50 warns, and 50 with 50 does not.
			UIUtils.CheckAlert(isNeedWarning == 1 && czyemoney < vipLowerNumber, message);
		}

        /// <summary>
        /// 多选按钮（商品和科目不区分，待拆分）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		public void doMultQueryPtype(object sender, EventArgs e)
		{
			UIUtils.CheckError(this.Form.BillDate.Text.ToString() == "", "请选择单据日期!");
			// Setting ifMult to "1" tells the card dialog handlers that rows are being added in
			// multi-select mode.
			PageParams["ifMult"] = "1";
			if (BillTypeExt.IfBtypeBill(Pack.BillType))
			{
				// Bill types that IfBtypeBill accepts pick units; all others pick accounts. Both
				// runners map each picked row through ToRowData.
				MultBtypeRunner.Run(Pack,sender, e, (rowdata) => ToRowData(rowdata));
			}
			else
			{
				MultAtypeRunner.Run(Pack,sender, e, (rowdata) => ToRowData(rowdata));
			}
		}
		/// <summary>
		/// 职员选择器的回车后事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <param name="results"></param>
		public void doEmployeeSelectorEnterPress(object sender, EnterPressEventArgs e, IHashObject results)
		{
			if (results == null) return;
			// An empty stypeid on the employee record, or no Denominated unit, skips the balance
			// lookup.
			if (string.IsNullOrEmpty(results["stypeid"].ToString()) || this.Form.Denominated.Value == null) return;
			// The form's Subsite, when set, takes priority over the employee's own stypeid.
			string stypeid = (this.Form.Subsite.Value ?? results["stypeid"]).ToString();
			IHashObject iho = this.Service.GetBtypeArApTotalByCID(this.Form.Denominated.Value.ToString(), stypeid, ((object)this.Form.Currency.Value).ToString());
			doGetBtypeArApTotal(iho);

		}
		/// <summary>
		/// 职员选择器的选择后事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doEmployeeSelectorSelected(object sender, SelectorSelectedEventArgs e)
		{
			// Both the Denominated unit and the Subsite must be chosen before balances are
			// fetched.
			if (this.Form.Denominated.Value == null || this.Form.Subsite.Value == null) return;
			IHashObject iho = this.Service.GetBtypeArApTotalByCID(this.Form.Denominated.Value.ToString(),
				this.Form.Subsite.Value.ToString(), ((object)this.Form.Currency.Value).ToString());
			doGetBtypeArApTotal(iho);
		}
		/// <summary>
		/// 分店选择器的回车事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <param name="results"></param>
		public void doStypeSelectorEnterPress(object sender, EnterPressEventArgs e, IHashObject results)
		{
			// A null result means nothing was picked, so the balances are left unchanged.
			if (results == null) return;
			if (this.Form.Denominated.Value == null || this.Form.Subsite.Value == null) return;
			IHashObject iho = this.Service.GetBtypeArApTotalByCID(this.Form.Denominated.Value.ToString(),
				this.Form.Subsite.Value.ToString(), ((object)this.Form.Currency.Value).ToString());
			doGetBtypeArApTotal(iho);
		}

		/// <summary>
		/// 分店选择器的掉出后事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doStypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
		{
			// Sender and e are not used, which is why RateChange and CurrencyChangeCustom can call
			// this with nulls to refresh the balances.
			if (this.Form.Denominated.Value == null || this.Form.Subsite.Value == null) return;
			IHashObject iho = this.Service.GetBtypeArApTotalByCID(this.Form.Denominated.Value.ToString(),
				this.Form.Subsite.Value.ToString(), ((object)this.Form.Currency.Value).ToString());
			doGetBtypeArApTotal(iho);
		}

		/// <summary>
		/// 客户(往来单位)选择器的回车事件。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <param name="result"></param>
		public void doBtypeSelectorEnterPress(object sender, EnterPressEventArgs e, IHashObject result)
		{
			if (result == null) return;
			// The stypeid key is added if missing, and its value is then overwritten with the
			// form's Subsite below.
			if (!result.ContainsKey("stypeid")) { result["stypeid"] = ""; }
			// For any selector other than Denominated (compared case-insensitively), typeid is
			// replaced by the result's denominatedid, so balances are looked up for the
			// denominated unit.
			if (((sender as XWSelectorEdit).Name.ToLower() != "denominated")) { result["typeid"] = result["denominatedid"]; }
            result["dealbtypeid"] = this.Form.Btype.Value;//记录对方单位内码
			result["stypeid"] = this.Form.Subsite.Value;
			// If the selection has no cid, the form's currency is used.
			result["cid"] = string.IsNullOrEmpty(result.GetValue<string>("cid")) ? this.Form.Currency.Value : result["cid"];
            // The selector's result object itself is changed and sent to the service.
            IHashObject iho = Service.GetArApFromBType(result);
			doGetBtypeArApTotal(iho);
		}

		/// <summary>
		/// 客户(往来单位)选择器的掉出后事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doBtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
		{
			// The selected data is read from the selector rather than from the event args, and
			// that object is changed in place.
			BTypeSelector sltor = (BTypeSelector)(sender as XWSelectorEdit).Selector;
			IHashObject iho = (IHashObject)sltor.SelectedData;
			if (!iho.ContainsKey("stypeid")) { iho["stypeid"] = ""; }
			if (((FrameworkElement)e.Edit).Name.ToLower() != "denominated") { iho["typeid"] = iho["denominatedid"]; }
			iho["stypeid"] = this.Form.Subsite.Value;
			iho["cid"] = string.IsNullOrEmpty(iho.GetValue<string>("cid")) ? this.Form.Currency.Value : iho["cid"];
            iho["dealbtypeid"] = this.Form.Btype.Value;
            IHashObject result = Service.GetArApFromBType(iho);
            doGetBtypeArApTotal(result);
        }
        /// <summary>
        /// 应付，应收余额显示
        /// </summary>
        /// <param name="result"></param>
        public void doGetBtypeArApTotal(IHashObject result)
        {
            // Null totals are shown as "0". Both values are formatted to 2 decimals, with artotal
            // feeding araptotal and ystotal feeding ysyftotal.
            this.Form.araptotal.Text = AppUtils.FormatNumberZero(result["artotal"] ?? "0", 2);
            this.Form.ysyftotal.Text = AppUtils.FormatNumberZero(result["ystotal"] ?? "0", 2);

        }

		/// <summary>
		/// 多选营销活动前检查
		/// </summary>
		public void dogetifMults(object sender, SelectorButtonClickEventArgs e)
		{
			// Only checks the bill date. Opening the selector continues only if this check passes.
			UIUtils.CheckError(this.Form.BillDate.Text.ToString() == "", "请选择单据日期!");
		}

		/// <summary>
		/// 表头明细按钮可见且可用时显示表头明细
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doXxxx(object sender, EventArgs e)
		{
			// These wrappers run a command only while its button is visible and enabled, so
			// another entry point cannot fire a hidden or disabled command.
			if (Form.ShowHeadDetail.IsVisible && Form.ShowHeadDetail.IsEnabled)
			{
				doShowHeadDetail(sender, e);
			}
		}

		public void doModiBill1(object sender, EventArgs e)
		{
			if (Form.modifyBill.IsVisible && Form.modifyBill.IsEnabled) doModiBill(sender, e);
		}

		public void doRedWord1(object sender, EventArgs e)
		{
			if (Form.RedWord.IsVisible && Form.RedWord.IsEnabled) doRedWord(sender, e);
		}

		public void dobtnPrintRecord1(object sender, EventArgs e)
		{
			if (Form.btnPrintRecord.IsVisible && Form.btnPrintRecord.IsEnabled) dobtnPrintRecord(sender, e);
		}
		/// <summary>
		/// 选择往来单位后，获取金额合计与应付账款总额
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doGetBtypeArAp(object sender, EventArgs e)
		{
			// Nothing happens on read-only bills, or during auditing unless AuditValue is 2.
			if (this.Form.Grid.IsReadOnly) return;
			if (this.Pack._auditFlag && this.Pack.AuditValue != 2) return;
			string btypeid = Convert.ToString(this.Form.Denominated.Value);
			string stypeid = Convert.ToString(this.Form.Subsite.Value);
			// Both the Denominated unit and the Subsite are needed. Convert.ToString turns a null
			// into an empty string, which stops the method here.
			if (string.IsNullOrEmpty(btypeid) || string.IsNullOrEmpty(stypeid)) return;
			HashObject hoRes = new HashObject();
			hoRes["btypeid"] = btypeid;
			hoRes["stypeid"] = stypeid;
			hoRes["flag"] = "ar";
			hoRes["cid"] = ((object)this.Form.Currency.Value).ToString();
			decimal total = this.Service.GetBtypeArApByCID(hoRes);
			// The balance after this bill is the balance before minus (the grid total summary plus
			// the preference amount). For example, 1000 - (300 + 20) = 680. Convert.ToDecimal
			// turns a null preference into 0.
			decimal sumTotal = Convert.ToDecimal(Form.FindControl<Galbenia.Windows.Controls.DataGrid>("Grid").FindColumn("total").SummaryValue ?? 0);
			sumTotal = sumTotal + Convert.ToDecimal(Form.Preference.Value);
			this.Form.BtypeArAp.IsVisible = true;
			this.Form.BtypeArAp.Text = "此前应收余额 ：" +
				Math.roundTo(total, 2).toString() + "， 此后应收余额 ：" +
				Math.roundTo(total - sumTotal, 2).toString();
			// Each call starts its own timer, which hides the label 3 seconds later and then stops
			// itself.
			DispatcherTimer timer = new DispatcherTimer();  //计时器(定时器)        
			timer.Interval = TimeSpan.FromSeconds(3);   //设置间隔时间               
			timer.Tick += (s1, e1) => { SetBtypeArApLabelNoVisible(s1, e1); };   //定支到时后执行的动作 
			timer.Start();   //开始计时                 
		}
		/// <summary>
		/// 使下方“客户此前应收余额，客户此后应赊欠余额”隐藏。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void SetBtypeArApLabelNoVisible(object sender, EventArgs e)
		{
			// The sender must be the DispatcherTimer that raised Tick, because it is cast to stop
			// it.
			this.Form.BtypeArAp.IsVisible = false;
			this.Form.BtypeArAp.Text = "";
			((DispatcherTimer)sender).Stop();
		}

		/// <summary>
		/// 导入附件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void DoUpFile(object sender, EventArgs e)
		{
			// Uploads are allowed only while the attach button is visible and enabled.
			if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled) return;
			IHashObject hoParams = new HashObject();
            hoParams["readonly"] = this.Form.hdnGridReadOnly.Value.ToString();
			hoParams["billtype"] = Form.BillType.Value;
			hoParams["billindextype"] = 0;
			hoParams["billnumberid"] = Form.BillNumberId.Value;
			hoParams["guid"] = Pack.BillGuid;
			//开启弹窗
			var upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
			// The parameters are copied into the dialog's PageParams before it opens, so it starts
			// with the bill's identity and read-only state.
			hoParams.CopyTo(upAction.PageParams);
			upAction.ExecuteModal();
			upAction.Form.Ok += (s1, e1) =>
			{
				// The existing attachment popup is cleared on every Ok. It is rebuilt, and the
				// form marked changed, only when at least one file was reported.
				FloatingControlImplement.ClearInCludeFilePopup(this.Form);
				IHashObject Up_Files = upAction.GetUpData;
				if (Up_Files.GetValue<int>("count", 0) > 0)
				{
                    doFormChange(this.Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, (BillState)(int)QPBillState.附件单据);

				}
			};
		}

		public void RateChange(object sender, EventArgs e)
		{
			// An empty rate is stored as 0 so the recalculation below always has a number.
			if (string.IsNullOrWhiteSpace(this.Form.ExchangeRate.Text)) this.Form.ExchangeRate.Value = 0;

			IList grid = this.Form.Grid.SaveData();
			for (int i = 0; i < grid.Count; i++)
			{
				HashObject rowdata = (HashObject)grid[i];
				if (rowdata == null) continue;

				// Only rows that have a total are recalculated and written back. Blank rows are
				// skipped.
				if (!string.IsNullOrEmpty(rowdata.GetValue<string>("total")))
				{
					this.GridCalcRunner.CalcNTotalSPChange(rowdata);

					this.Form.Grid.ModifyRowData(i, rowdata, true);
				}
			}
			// Balances are refreshed at the end because the rate affects the amounts shown.
			this.doStypeSelectorSelected(null, null);
		}

		protected override void CurrencyChangeCustom(object sender, EventArgs e)
		{
			this.doStypeSelectorSelected(null, null);
		}

		#region Grid事件
		public void RowDeleted(object sender, EventArgs e)
		{
			bool hasvip = false;
			// Any row whose nid is "34" keeps currency disabled. Otherwise currency follows the
			// server's isuseforeigncurrency setting.
			foreach (IHashObject iho in this.Form.Grid.SaveData())
			{
				if (iho["nid"].ToString() == "34")
				{
					hasvip = true;
					break;
				}
			}
			if (!hasvip) this.Form.Currency.IsEnabled = (bool)this.ServerContext["isuseforeigncurrency"];
			else this.Form.Currency.IsEnabled = false;
			// When no rows remain, order-loaded mode ends and manual entry controls come back.
			if (this.Form.Grid.SaveData(true).Count == 0)
			{
				this.FromOrderBill = false;
				this.Form.UserCodeOrFullName.IsVisible = true;
				this.Form.QueryFilter.IsVisible = true;
				this.Form.QueryPtype.IsVisible = true;

                // In brand-type mode the header preference stays disabled, because preferences are
                // entered per row.
                if (SysData.useLanvatoType && this.Form.IsByLanvatoType.IsChecked)
                {
                    this.Form.Preference.IsEnabled = false;
                }
			}
		}
		#endregion
		/// <summary>
		/// 表格数据变更：单据可编辑且启用外币时执行数据变更计算。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doGridDataChange(object sender, EventArgs e)
		{
 
			string Readonly = this.Form.hdnGridReadOnly.Value.ToString();
			// The calculation is skipped for read-only bills ("1") and when foreign currency is
			// off in the server context.
			if (Readonly=="1" || !Convert.ToBoolean(this.ServerContext["isuseforeigncurrency"])) return;

			doDataChange(sender, e);
		}

		public void doFormLoaded(object sender, EventArgs e)
		{

            this.Service.getLoadedData(() =>
            {
            });
		}


		/// <summary>
		/// 由点击确定转移到此方法。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void doVaildata(object sender, EventArgs e)
		{
			// The displayed receivable balance is copied into smsaraptotal before the base
			// validation runs.
			this.Form.smsaraptotal.Value = this.Form.araptotal.Text;
			base.doVaildata(sender, e);
		}

		/// <summary>
		/// 调入订单时的操作。
		/// </summary>
		internal void LoadOrder(object sender, EventArgs e)
		{
			decimal yhje;
			if (this.Form.Preference.Value != null)
			{
				// A nonzero preference amount blocks loading orders. A null or zero preference is
				// allowed.
				yhje = decimal.Parse(this.Form.Preference.Value.ToString());
                UIUtils.CheckError(yhje != 0,"本单录入了优惠金额，不能调入订单！" );
			}

			var li = this.Form.Grid.SaveData();
			for (int i = 0; i < li.Count; i++)
			{
				IHashObject po1 = li[i] as IHashObject;
				// Rows with an account usercode but no valid relevancebillid (0, -1 or missing)
				// block the load. Blank rows are ignored.
				if (!string.IsNullOrWhiteSpace(po1.GetValue<string>("usercode", string.Empty)) &&
                    (po1.GetValue<int>("relevancebillid", 0) == 0 || po1.GetValue<int>("relevancebillid", -1) == -1 ))
				{
                    UIUtils.CheckError(true, "表体不能存在手工选择账户记录，请删除后重试！");
				}
			}

			this.LoadOrderBill<GatherBillForm, GatherBillServiceProxy>(Service);
		}
        /// <summary>
        /// 勾选按品牌分类后变更多品牌列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLanvatoColChange(object sender, EventArgs e)
        {
            // The sender must be the Galbenia CheckBox bound to this handler.
            Galbenia.Windows.Controls.CheckBox cb = (Galbenia.Windows.Controls.CheckBox)sender;

            DoChangeLanvatoCol(cb.IsChecked);
        }

        /// <summary>
        /// 变更多品牌列
        /// </summary>
        public void DoChangeLanvatoCol(bool isByLanvatoType, bool noFreshValue = false)
        {
            string Readonly = this.Form.hdnGridReadOnly.Value.ToString();
            bool edit = (Readonly != "1");
            if (this.PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                edit = true;
            }
            // Uses the same edit rule as _refreshUI, so settled bills keep their brand columns and
            // preference as they are.
            if (!edit) //已结算不进行操作
            {
                return;
            }

            // Brand columns and the header preference are mutually exclusive: brand mode enables
            // the per-row preference and disables the header one.
            this.Form.Grid.FindColumn("lanvatotypeid").IsEnabled = isByLanvatoType;
            this.Form.Grid.FindColumn("npreferencemoney").IsEnabled = isByLanvatoType;

            this.Form.Preference.IsEnabled = !isByLanvatoType;

            // With noFreshValue, only enabled states change and no data is cleared.
            if (noFreshValue)
            {
                return;
            }

            // Leaving brand mode clears the brand and the per-row preference on every row, writing
            // each back at its __rowIndex position.
            if (!isByLanvatoType)
            {
                IList recordList = this.Form.Grid.SaveData();

                foreach (IHashObject ho in recordList)
                {
                    ho["lanvatotypeid"] = "";
                    ho["lanvatofullname"] = "";
                    ho["npreferencemoney"] = null;

                    this.Form.Grid.ModifyRowData(ho.GetValue<int>("__rowIndex", 0), ho, true);
                }
            }

            // In both modes the header preference is cleared, because its meaning changes with the
            // mode.
            this.Form.Preference.Text = null;
            this.Form.Preference.Value = null;
        }

        /// <summary>
        /// 汇总表体优惠金额到表头优惠金额
        /// </summary>
        public void PreferenceMoneyChange(object sender, ColumnChangeEventArgs e)
        {
            IList all = this.Form.Grid.SaveData();

            // An empty or null grid clears the header preference.
            if (all==null || all.Count < 1)
            {
                this.Form.Preference.Value = null;
                this.Form.Preference.Text = "";
                return;
            }

            // A missing npreferencemoney counts as 0. For example, rows 5, missing and 2.5 sum to
            // 7.5.
            decimal sum = all.Cast<IHashObject>().Sum(item => item.GetValue<decimal>("npreferencemoney", 0));

            this.Form.Preference.Value = sum;
            this.Form.Preference.Text = sum.ToTotalDisplay();
        }
    }
}
