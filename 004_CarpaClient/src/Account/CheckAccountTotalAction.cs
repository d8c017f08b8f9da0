/*
 * Handles the account-reconciliation summary page, which checks a date range, queries the grid and
 * shows the previous-period balance. From the summary it can open a voucher or the detailed
 * reconciliation page. ShowData validates the start and end dates, refreshes the grid pager with
 * the form data plus include flags, and then asks the service for the previous-period balance.
 * ShowBill, InvManage and doRowRendering work on whatever the grid currently holds, so they depend
 * on a prior ShowData query.
 */
using System;

using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;

namespace CarpaClient.Account
{
	/// <summary>
	/// 往来对账汇总事件处理
	/// </summary>
	public class CheckAccountTotalAction : PageAction<CheckAccountTotalForm,CarpaServer.Account.Proxy.CheckAccountTotalServiceProxy>
	{
		#region Constructors
        public CheckAccountTotalAction(CheckAccountTotalForm form)
            : base(form)
		{
		}

        public CheckAccountTotalAction()
        {
        }
		#endregion

        #region Public Methods
        /// <summary>
        /// 初始化类实例。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

		#region Protected Methods
		/// <summary>
		/// 创建窗体
		/// </summary>
		/// <returns></returns>
		protected override CheckAccountTotalForm CreateForm()
		{
			// Builds the page's form from its GAML layout. The form's controls, such as grid,
			// startdate, enddate and PreTotal, are used by the handlers below.
			return GamlReader.LoadForm<CheckAccountTotalForm>("Account/CheckAccountTotal.gaml");
		}
		#endregion

		#region Internal Methods

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="sender">组件</param>
        /// <param name="e">事件参数</param>
		internal void ShowData(object sender, EventArgs e)
		{
            // Both dates must be set. The method stops at the first empty one, so the user sees
            // only one message per click.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }

            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }

            // Equal dates pass. Only a start date later than the end date is rejected, for example
            // 2 March to 1 March.
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            // The include flags are added to the clone rather than to the object SaveData
            // returned, and that clone is what the pager is refreshed with.
            IHashObject data = Form.SaveData().Clone();
            data["includeYS"] = this.PageParams.GetValue<int>("includeYS");
            data["includeYF"] = this.PageParams.GetValue<int>("includeYS");
			// The balance request below reads ctypeid, btypeid and StartDate from the pager's
			// QueryParams, so it is issued after this refresh.
			Form.GetControl<DataGrid>("grid").Pager.Refresh(data);

            //上期结存值
            this.Service.GetBalanceValue(Form.grid.Pager.QueryParams["ctypeid"].ToString(),
                Form.grid.Pager.QueryParams["btypeid"].ToString(),
                0,
                Form.grid.Pager.QueryParams["StartDate"].ToString(), this.PageParams.GetValue<int>("includeYS"), this.PageParams.GetValue<int>("includeYS"),
                delegate (decimal Value)
                {
                    // The balance's sign depends on the btypeid prefix. If btypeid starts with
                    // "00001", a returned 120 is shown as -120. Any other prefix shows 120 as is.
                    if (Form.grid.Pager.QueryParams["btypeid"].ToString().Substring(0, 5) == "00001")
                        Form.PreTotal.Text = ( - Value).ToString();
                    else
                        Form.PreTotal.Text = ( Value).ToString();
                }
            );
		}

        internal void ShowBill(object sender, EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null) return;

            string vchtype = rowData["vchtype"].ToString();
            // The direct cast unboxes, so vchcode must be stored in the row as a boxed int. Other
            // numeric types are not converted.
            int vchcode = (int)rowData["vchcode"];

            //根据type和code 打开单据对象
            vch.VchUtils_OperateBill.ShowBill(vchtype, vchcode);
        }

        internal void doGridClick(object sender, EventArgs e)
        {
            // A grid click opens the selected row's voucher exactly as ShowBill does.
            ShowBill(sender, e);
        }

        /// <summary>
        /// 进入明细界面
        /// </summary>
        internal void InvManage(object sender, EventArgs e)
        {
            // Nothing opens when the grid has no rows.
            if (Form.grid.RecordCount == 0)
                return;

            // The dates, red-word flag and include flags come from the pager's last query
            // parameters, not from a selected row. The unit ids and names come from this page's
            // own PageParams.
            IHashObject rowData = Form.grid.Pager.QueryParams;
            
            PageAction page = new CheckAccountAction();
            page.PageParams.Add("StartDate", rowData["StartDate"].ToString());
            page.PageParams.Add("Enddate", rowData["Enddate"].ToString());
            page.PageParams.Add("ShowRedWord", rowData["ShowRedWord"]);
            page.PageParams.Add("ctypeid", this.PageParams["ctypeid"].ToString());
            page.PageParams.Add("cfullname", this.PageParams["cfullname"].ToString());
            page.PageParams.Add("btypeid", this.PageParams["btypeid"].ToString());
            page.PageParams.Add("bfullname", this.PageParams["bfullname"].ToString());
            page.PageParams.Add("includeYS", rowData["includeYS"]);
            page.PageParams.Add("includeYF", rowData["includeYF"]);
            // The detail page opens as an MDI child with the parameters gathered above.
            page.ExecuteMDI();
        }
        
        /// <summary>
        /// (DataGrid)行更新时发生。(备注blue/red字色)
        /// </summary>
        /// <param name="sender">事件源。</param>
        /// <param name="e">事件数据。</param>
        internal void doRowRendering(Object sender, DataGridRowRenderingEventArgs e)
        {
            // Each row-rendering event gets a new ShowRowRenderingTraveler, which decides the
            // row's display.
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }
		#endregion
		
	}
}
