/*
 * A query page for sale plan bills: the user filters by date range and other form fields, then
 * views, edits, deletes, audits, reverses the audit of, ends or resumes the bill in the selected
 * grid row. Each row action reads the grid's selected row and checks its billstateid locally, and
 * some actions also check its dates. It then asks the service proxy to act and reacts to the
 * boolean or integer result in a callback. Successful state changes reload the grid pager. Viewing
 * and editing open a SalePlanBillAction page with the row as its parameters.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using MessageBox = Galbenia.Windows.Common.MessageBox;

using CarpaServer.SalePlan.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Selector;



namespace CarpaClient.SalePlan
{
	public class SalePlanBillQueryAction : PageAction<SalePlanBillQueryForm,SalePlanBillQueryServiceProxy>
	{

		/// <summary>
		/// Sets the parent control id of the three operator selectors. When AppUtils.IsJmOperator
		/// is true it is the current branch id read from ServerContext; otherwise it is a fixed
		/// code, and the maker selector gets a different code from the other two.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			((SelectorEdit)this.Form.nAduitor).SelectorPageParams["parentcontrolid"] = AppUtils.IsJmOperator ? this.ServerContext["CurrBranchid"].ToString() : "00001";
			((SelectorEdit)this.Form.nMaker).SelectorPageParams["parentcontrolid"] = AppUtils.IsJmOperator ? this.ServerContext["CurrBranchid"].ToString() : "00000";
			((SelectorEdit)this.Form.nBillMaker).SelectorPageParams["parentcontrolid"] = AppUtils.IsJmOperator ? this.ServerContext["CurrBranchid"].ToString() : "00001";
		} // End Initialize

		internal void doSearch(object sender, EventArgs e)
		{
            // The pager gets a clone of the form data as its filter. The clone is taken before
            // validation but is used only once both dates pass.
            Carpa.Collections.IHashObject whereValue = this.Form.SaveData().Clone();

            // If either date text cannot be parsed, the user is told and the search does not run.
            DateTime? startValue = Galbenia.Common.DateUtils.StrToDate(this.Form.nBillStartDate.Text);
            DateTime? endValue = Galbenia.Common.DateUtils.StrToDate(this.Form.nBillEndDate.Text);
            if (!startValue.HasValue || !endValue.HasValue)
            {
                // Stored before the dialog so its callback focuses the field that failed. When
                // both dates are invalid, the start date gets focus.
                bool startMissing = !startValue.HasValue;
                MessageBox.Show("请输入有效的日期!", () =>
                {
                    if (startMissing)
                        this.Form.nBillStartDate.Focus();
                    else
                        this.Form.nBillEndDate.Focus();
                });
                return;
            }
            DateTime startDate = startValue.Value;
            DateTime endDate = endValue.Value;

            // Equal dates pass. Only a start later than the end is refused, for example a start on
            // the 5th with an end on the 3rd.
            if (startDate.CompareTo(endDate) > 0) // 开始时间大于结束时间
            {
                MessageBox.Show("开始日期必须早于截止日期!", () =>
                {
                    this.Form.nBillStartDate.Focus();
                });
                return;
            }
            // Reloads the grid with the filter captured at the start of the method.
            this.Form.Grid.Pager.Refresh(whereValue);
		} // End doSearch

		/// <summary>
		/// Does nothing without a selected row. A draft bill goes to doEdit when the ServerContext
		/// flag LSJHDCX_XG is true; a null or non-bool flag value makes the cast throw. Every other
		/// bill opens a SalePlanBillAction page with enable set to true.
		/// </summary>
		internal void doLook(object sender, EventArgs e)
		{
            Carpa.Collections.IHashObject rowData = this.Form.Grid.SelectedRowData;
            if (rowData == null) 
                return;
            // 如果单据是草稿状态且有修改权限,则调用修改窗体,否则调用浏览窗体
            if ((rowData.GetValue<int>("billstateid") == (int)BillState.Draft)
                && (bool)this.ServerContext["LSJHDCX_XG"]) // 考察是否有权限
            {
                // Returns here so the view page is not opened as well as the edit page.
                doEdit(sender, e);
                return;
            }
            PageAction page = new SalePlanBillAction();
            page.PageParams = rowData;
            // The enable key is removed before it is added, so the parameters end up with one
            // enable entry: true here and false in doEdit.
            page.PageParams.Remove("enable");
            page.PageParams.Add("enable", true);
            page.ExecuteMDI();
		} // End doLook

		/// <summary>
		/// The draft check runs locally first. CheckBillState then confirms with the server that
		/// the row still has the state the grid shows, because the grid data may be out of date.
		/// Only a true result opens SalePlanBillAction, with enable set to false.
		/// </summary>
		internal void doEdit(object sender, EventArgs e) /// 修改按钮处理过程
		{
            Carpa.Collections.IHashObject rowData = this.Form.Grid.SelectedRowData;
            if (rowData == null) return;
            string billNumber = rowData.GetValue<string>("billnumber");
            if (rowData.GetValue<int>("billstateid") != (int)BillState.Draft)
            {
                MessageBox.Show(string.Format("不允许修改{0}的单据！", rowData.GetValue<string>("billstate")));
                return;
            }
            //判断现在这张单据的状态是否已经被修改过,如果被修改，那么提示刷新后再操作
            this.Service.CheckBillState(rowData, result =>
            {
                if (result)
                {
                    PageAction page = new SalePlanBillAction();
                    page.PageParams = rowData;
                    page.PageParams.Remove("enable");
                    page.PageParams.Add("enable", false);
                    page.ExecuteMDI();
                    // When the edit page's form raises Ok, this grid reloads with its current
                    // filter so the edited bill appears with fresh data.
                    page.Form.Ok += (sender1, e1) =>
                    {
                        this.Form.Grid.Pager.Refresh();
                    };
                }
                else
                {
                    MessageBox.Show(string.Format("单据:{0} 的状态已经发化变化，请刷新表格数据后再进行操作！", billNumber));
                }
            });
		} // End doEdit

		/// <summary>
		/// Refuses a bill in Commit state unless its billstate text equals the completed label.
		/// Every other bill can be deleted after confirmation, and a completed bill gets a longer
		/// warning message.
		/// </summary>
		internal void doDele(object sender,EventArgs e) /// 删除按钮处理过程
		{
            Carpa.Collections.IHashObject rowdata = this.Form.Grid.SelectedRowData;
            if (rowdata == null) return;
            string billNumber = rowdata.GetValue<string>("billnumber");
            if (rowdata.GetValue<int>("billstateid") == (int)BillState.Commit
                && rowdata.GetValue<string>("billstate") != "已完成")
            {
                MessageBox.Show(string.Format("不允许删除{0}的单据！", rowdata.GetValue<string>("billstate")));
                return;
            }
            MessageBoxConfirm.ConfirmOk(rowdata.GetValue<string>("billstate") == "已完成" ? string.Format("删除已完成的零售计划单将影响零售计划完成统计数据，确定删除单据：{0} 吗？", billNumber) : string.Format("确定删除单据：{0} 吗？", billNumber), () =>
            {
                this.Service.DoDelete(rowdata, result =>
                {
                    // Result codes shared by all state-changing handlers: -1 means the bill's
                    // state changed on the server, 0 means the operation failed, and any other
                    // value means success. After success the grid refreshes once the message is
                    // dismissed.
                    switch (result)
                    {
                        case -1:
                            MessageBox.Show(string.Format("单据:{0} 的状态已经发化变化，请刷新表格数据后再进行操作！", billNumber));
                            break;
                        case 0:
                            MessageBox.Show(string.Format("删除单据：{0} 失败!", billNumber));
                            break;
                        default:
                            MessageBox.Show(string.Format("已成功删除单据：{0}", billNumber), () =>
                            {
                                this.Form.Grid.Pager.Refresh();
                            });
                            break;
                    }
                });
            });
		} // End doDele

		/// <summary>
		/// Only draft bills can be audited. SetAduitState is asked to move the bill to Commit
		/// without a confirmation step, and the result codes are handled as in doDele.
		/// </summary>
		internal void doAduit(object sender, EventArgs e) /// 审核按钮处理过程
		{
            // 判断是否被选定记录
            Carpa.Collections.IHashObject rowdata = this.Form.Grid.SelectedRowData;
            if (rowdata == null) return;
            string billNumber = rowdata.GetValue<string>("billnumber");
            if (rowdata.GetValue<int>("billstateid") != (int)BillState.Draft)
            {
                MessageBox.Show(string.Format("不允许对{0}的单据进行审核操作！", rowdata.GetValue<string>("billstate")));
                return;
            }
            this.Service.SetAduitState(rowdata, (int)BillState.Commit, (int result) =>
            {
                switch (result)
                {
                    case -1:
                        MessageBox.Show(string.Format("单据:{0} 的状态已经发化变化，请刷新表格数据后再进行操作！", billNumber));
                        break;
                    case 0:
                        MessageBox.Show(string.Format("审核单据：{0} 失败!", billNumber));
                        break;
                    default:
                        MessageBox.Show(string.Format("已成功审核单据：{0}", billNumber), () =>
                        {
                            this.Form.Grid.Pager.Refresh();
                        });
                        break;
                }
            });
		} // End doAduit

		/// <summary>
		/// Moves a committed bill back to Draft after confirmation, and only while its plan period
		/// has not started.
		/// </summary>
		internal void doChangeAduit(object sender,EventArgs e) /// 反审核按钮处理过程
		{
			Carpa.Collections.IHashObject rowdata = this.Form.Grid.SelectedRowData;
			if (rowdata == null) return;
            string billNumber = rowdata.GetValue<string>("billnumber");
            // Passes only for Commit bills whose start date is after today and whose end date is
            // today or later. For example, with today the 10th, a start on the 12th and an end on
            // the 20th passes, while a start on the 10th fails.
            if (!(rowdata.GetValue<int>("billstateid") == (int)BillState.Commit
                && 
                rowdata.GetValue<DateTime>("enddate") >= DateTime.Now.Date &&
                rowdata.GetValue<DateTime>("startdate") > DateTime.Now.Date))
            {
               
                MessageBox.Show(string.Format("不允许对{0}的单据进行反审核操作！", rowdata.GetValue<string>("billstate")));
                return;
            }
            MessageBoxConfirm.ConfirmOk(string.Format("确定对单据：{0} 进行反审核操作吗？", billNumber), () =>
            {
                this.Service.SetAduitState(rowdata, (int)BillState.Draft, (int result) =>
                {
                    switch (result)
                    {
                        case -1:
                            MessageBox.Show(string.Format("单据:{0} 的状态已经发化变化，请刷新表格数据后再进行操作！", billNumber));
                            break;
                        case 0:
                            MessageBox.Show(string.Format("反审核单据：{0} 失败!", billNumber));
                            break;
                        default:
                            MessageBox.Show(string.Format("已成功反审核单据：{0}", billNumber), () =>
                            {
                                this.Form.Grid.Pager.Refresh();
                            });
                            break;
                    }
                });
            });
            
		} // End doChangeAduit

		/// <summary>
		/// Moves a committed bill whose period includes today to the End state, after confirmation.
		/// </summary>
		internal void doEnd(object sender,EventArgs e) /// 终止按钮处理过程
		{
            Carpa.Collections.IHashObject rowdata = this.Form.Grid.SelectedRowData;
            if (rowdata == null) return;
            string billNumber = rowdata.GetValue<string>("billnumber");
            // Both dates count as inclusive. With today the 10th, a plan running from the 10th to
            // the 10th can be ended, but a plan starting on the 11th cannot; that case is handled
            // by doChangeAduit.
            if (!(rowdata.GetValue<int>("billstateid") == (int)BillState.Commit
                && rowdata.GetValue<DateTime>("startdate") <= DateTime.Now.Date
                && rowdata.GetValue<DateTime>("enddate") >= DateTime.Now.Date))
            {
                MessageBox.Show(string.Format("不允许对{0}的单据进行终止操作！", rowdata.GetValue<string>("billstate")));
                return;
            }
            MessageBoxConfirm.ConfirmOk(string.Format("确定终止单据：{0} 吗？", billNumber), () =>
            {
                this.Service.SetAduitState(rowdata, (int)BillState.End, (int result) =>
                {
                    switch (result)
                    {
                        case -1:
                            MessageBox.Show(string.Format("单据:{0} 的状态已经发化变化，请刷新表格数据后再进行操作！", billNumber));
                            break;
                        case 0:
                            MessageBox.Show(string.Format("终止单据：{0} 失败!", billNumber));
                            break;
                        default:
                            MessageBox.Show(string.Format("已成功终止单据：{0}", billNumber), () =>
                            {
                                this.Form.Grid.Pager.Refresh();
                            });
                            break;
                    }
                });
            });
		} // End doEnd

		/// <summary>
		/// Only bills in End state can be resumed. After confirmation they move to Draft, not back
		/// to Commit.
		/// </summary>
		internal void doResume(object sender,EventArgs e) /// 恢复按钮处理过程
		{
            Carpa.Collections.IHashObject rowdata = this.Form.Grid.SelectedRowData;
            if (rowdata == null) return;
            string billNumber = rowdata.GetValue<string>("billnumber");
            if (rowdata.GetValue<int>("billstateid") != (int)BillState.End)
            {
                MessageBox.Show(string.Format("不允许对{0}的单据进行恢复操作！", rowdata.GetValue<string>("billstate")));
                return;
            }
            MessageBoxConfirm.ConfirmOk(string.Format("确定恢复单据：{0} 吗？", billNumber), () =>
            {
                this.Service.SetAduitState(rowdata, (int)BillState.Draft, (int result) =>
                {
                    switch (result)
                    {
                        case -1:
                            MessageBox.Show(string.Format("单据:{0} 的状态已经发化变化，请刷新表格数据后再进行操作！", billNumber));
                            break;
                        case 0:
                            MessageBox.Show(string.Format("恢复单据：{0} 失败!", billNumber));
                            break;
                        default:
                            MessageBox.Show(string.Format("已成功恢复单据：{0}", billNumber), () =>
                            {
                                this.Form.Grid.Pager.Refresh();
                            });
                            break;
                    }
                });
            });
		} // End doResume
  #region StartClasses

	/// <summary>
	/// Both constructors pass straight to the PageAction base. CreateForm below loads the form
	/// layout from its gaml file.
	/// </summary>
	public SalePlanBillQueryAction(SalePlanBillQueryForm form)
        : base(form)
	{}

	public SalePlanBillQueryAction()
        : base()
	{}
	// 创建窗体
	protected override SalePlanBillQueryForm CreateForm()
	{
        return GamlReader.LoadForm<SalePlanBillQueryForm>("SalePlan/SalePlanBillQuery.gaml");
	}
  #endregion
	// End SalePlanBillQueryAction

	}
}
