/*
 * Input page for the auditing bill query. Initialize sets a default date range and the stype
 * panel's visibility. doConfirm then passes the saved form values as parameters to a new
 * AuditingBillCxAction page through doExecuteMdiClose.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Plug;


namespace CarpaClient.Auditing
{
    public class AuditingBillInputAction : PageAction<AuditingBillInputForm, CarpaServer.Auditing.Proxy.AuditingBillInputServiceProxy>
    {
        public override void Initialize()
        {
            
            
            base.Initialize();
            // These date fields are set through Value, and the range runs from
            // SysData.MonthProcDate to SysData.CruDate.
            Form.startdate.Value = SysData.MonthProcDate;
            Form.enddate.Value = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
        }
        public void doConfirm(object sender, EventArgs e)
        {

            IHashObject PageParams = Form.SaveData();
            // The saved form values become the parameters of the newly created page.
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(AuditingBillCxAction)), PageParams, Form);
        }


        public AuditingBillInputAction(AuditingBillInputForm form) : base(form)
        {
        }

        public AuditingBillInputAction()
        {
        }

        protected override AuditingBillInputForm CreateForm()
        {
            return GamlReader.LoadForm<AuditingBillInputForm>("Auditing/AuditingBillInput.gaml");
        }
    }
}
