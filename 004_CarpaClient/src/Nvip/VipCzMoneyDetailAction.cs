/*
 * Drives the member top-up amount detail report. It inherits paging from the report base, and
 * export and print are gated by the member top-up query rights. It shows line tips when the mouse
 * enters a row and opens the selected row's bill in audit mode. When no form is passed in, it
 * loads its layout from Nvip/VipCzMoneyDetail.gaml.
 */
using System;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Nvip.Proxy;

namespace CarpaClient.Nvip
{
    /// <summary>
    /// 会员充值金额统计详细 V 2.10.6.4
    /// </summary>
    public class VipCzMoneyDetailAction : ReportBasePager<VipCzMoneyDetailForm,VipCzMoneyDetailServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}
        #region 重写导出打印中权限的控制
        public override bool ExportLimit()
        {
            return Limit.LIMIT_NVIP_HYCZJE_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_NVIP_HYCZJE_QUERY_PRINT;
        }
        #endregion
        #region 备注
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Uses the line tip helper, which gets the sender and row event unchanged.
            new SetTipLineTraveler().Set(sender, e);
        }
        #endregion
        #region 显示单据详细
        internal void doShowDetail(object sender, EventArgs e)
        {
            // The bill opened is the one behind the currently selected grid row.
            new ShowBillTraveler( EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }
        #endregion

        public VipCzMoneyDetailAction(VipCzMoneyDetailForm form)
            : base(form)
        {
        }

        public VipCzMoneyDetailAction()
        {
        }

        protected override VipCzMoneyDetailForm CreateForm()
        {
            return GamlReader.LoadForm<VipCzMoneyDetailForm>("Nvip/VipCzMoneyDetail.gaml");
        }
    }
}
