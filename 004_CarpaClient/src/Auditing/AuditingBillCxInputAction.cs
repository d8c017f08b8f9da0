/*
 * Shows the input form for the audit query, with the stype panel visible only when SysData.IfSType
 * is set. The layout is loaded from AuditingBillCxInput.gaml.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Auditing.Proxy;
using CarpaClient.Plug;
using Carpa.Collections;

namespace CarpaClient.Auditing
{
    public class AuditingBillCxInputAction : PageAction<AuditingBillCxInputForm, AuditingBillCxInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public AuditingBillCxInputAction(AuditingBillCxInputForm form) : base(form) { }

        public AuditingBillCxInputAction() : base() { }

        protected override AuditingBillCxInputForm CreateForm()
        {
            return GamlReader.LoadForm<AuditingBillCxInputForm>(@"Auditing/AuditingBillCxInput.gaml");
        }

    }
}
