/*
 * A dialog for picking an SMS template from a grid. doConfirm does nothing when no row is
 * selected. Otherwise it puts the selected row into the form's returnData control and closes with
 * OK, so the caller reads the choice from returnData.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.TorlenorSms.Proxy;

namespace CarpaClient.TorlenorSms
{
    public class SmsVipBatchSendSelectTemplateAction : PageAction<SmsVipBatchSendSelectTemplateForm, SmsVipBatchSendSelectTemplateServiceProxy>
    {
        public SmsVipBatchSendSelectTemplateAction(SmsVipBatchSendSelectTemplateForm form) : base(form)
        {
        }

        public SmsVipBatchSendSelectTemplateAction()
            : base()
        {
        }

        protected override SmsVipBatchSendSelectTemplateForm CreateForm()
        {
            return GamlReader.LoadForm<SmsVipBatchSendSelectTemplateForm>("TorlenorSms/SmsVipBatchSendSelectTemplate.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            var selectRow = Form.grid.SelectedRowData;
            if (selectRow == null) return;
            Form.returnData.Value = selectRow;
            Form.DoOk();
        }
    }
}
