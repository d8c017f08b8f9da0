/*
 * Sets up the bill-audit condition page, with both dates defaulting to the current system date and
 * the account panel shown only when separate account types are in use. On confirm, the current
 * conditions are saved as the default scheme only when the user's "save input" setting is on.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Auditing.Proxy;

namespace CarpaClient.Auditing
{
    public class BillAuditingInputAction : ReportBasePager<BillAuditingInputForm, BillAuditingInputServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
			Form.startdate.Text = SysData.CruDate;
			Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;


        }


        internal void doConfirm(object sender, System.EventArgs e)
        {
            // 保存条件
            if (UserConfig.saveinput)
            {
                this.schemeEvent.DefaultSchemeRegClick(true);
            }
        }

        public BillAuditingInputAction(BillAuditingInputForm form)
            : base(form)
        {
        }

        public BillAuditingInputAction()
        {
        }

        protected override BillAuditingInputForm CreateForm()
        {
            return GamlReader.LoadForm<BillAuditingInputForm>("Auditing/BillAuditingInput.gaml");
        }

    }
}
