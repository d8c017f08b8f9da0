using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Auditing.Proxy;

namespace CarpaClient.Auditing
{
    /// <summary>
    /// Conditions of the audited-bills list (Auditing/AuditingBillPlateAlreadyInput.gaml): the list
    /// opens it and, on Ok, reloads its grid with the form's data.
    /// </summary>
    public class AuditingBillPlateAlreadyInputAction : ReportBasePager<AuditingBillPlateAlreadyInputForm, AuditingBillPlateAlreadyInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            Form.DoOk();
        }

        public AuditingBillPlateAlreadyInputAction(AuditingBillPlateAlreadyInputForm form) : base(form) { }

        public AuditingBillPlateAlreadyInputAction() { }

        protected override AuditingBillPlateAlreadyInputForm CreateForm()
        {
            return GamlReader.LoadForm<AuditingBillPlateAlreadyInputForm>("Auditing/AuditingBillPlateAlreadyInput.gaml");
        }
    }
}
