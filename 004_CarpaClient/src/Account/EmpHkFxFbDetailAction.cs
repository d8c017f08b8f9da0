/*
 * Shows a paged EmpHkFxFb detail report. The date labels are filled from the page's startdate and
 * enddate, and the stypeid column is shown only when SysData.IfSType is set. doShowBill opens the
 * selected row's bill in audit-bill mode, doRowMouseEnter sets the row tooltip, and export and
 * print rights reuse the bank-money Limit flags.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using CarpaClient.Base;
using CarpaClient.Utils;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Account
{
    public class EmpHkFxFbDetailAction : ReportBasePager<EmpHkFxFbDetailForm, EmpHkFxFbDetailServiceProxy>
    {
        public EmpHkFxFbDetailAction(EmpHkFxFbDetailForm form) : base(form)
        {
        }

        public EmpHkFxFbDetailAction()
        {
        }

        protected override EmpHkFxFbDetailForm CreateForm()
        {
            return GamlReader.LoadForm<EmpHkFxFbDetailForm>("Account/EmpHkFxFbDetail.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // startdate and enddate must be present in PageParams; their ToString() text is shown
            // as it is.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_BANKMONEY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_BANKMONEY_PRINT;
        }

        /// <summary>
        /// 显示单据
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

    }
}
