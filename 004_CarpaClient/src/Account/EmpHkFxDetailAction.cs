/*
 * Detail report of employee collections. The date range comes from page parameters, and the
 * sub-unit column shows only when sub-units are enabled. The user can open the underlying bill or
 * hover a row for a tooltip. Export and print use the bank-money limits.
 */
using System;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Account;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;


namespace CarpaClient.Account
{
    /// <summary>
    /// 「EmpHkFxDetail页面Action类」
    /// </summary>
    public class EmpHkFxDetailAction : ReportBasePager<EmpHkFxDetailForm, EmpHkFxDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // The opener must pass both "startdate" and "enddate", since ToString is called on
            // them without a null check.
            this.Form.startdate.Text = this.PageParams["startdate"].ToString();
            this.Form.enddate.Text = this.PageParams["enddate"].ToString();
            base.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_BANKMONEY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_BANKMONEY_PRINT;
        }
        #region method
        public void doShowBill(object sender, EventArgs e)
        {           
            // The bill for the grid's selected row opens in audit-bill mode.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(base.Form.grid);
        }
        /// <summary>
        /// The tooltip is built by the detail tip traveler from the hovered row's event data.
        /// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
        #endregion
        #region 方法
        public EmpHkFxDetailAction(EmpHkFxDetailForm form)
            : base(form)
        {
        }
        public EmpHkFxDetailAction()
        { }
        protected override EmpHkFxDetailForm CreateForm()
        {
            return GamlReader.LoadForm<EmpHkFxDetailForm>("Account/EmpHkFxDetail.gaml");
        }
        #endregion
    }
}
