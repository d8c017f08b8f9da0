using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Commission.Proxy;

namespace CarpaClient.Commission
{
    /// <summary>
    /// Conditions of the delegated-sale settlement details (Commission/DelegationSettlementMxInput.gaml),
    /// opened by its menu and, with notre set, by the details page to query again: with notre it
    /// closes with Ok for the caller to read, otherwise it opens the details page.
    /// </summary>
    public class DelegationSettlementMxInputAction : ReportBasePager<DelegationSettlementMxInputForm, DelegationSettlementMxInputServiceProxy>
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
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                IHashObject data = Form.SaveData();
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(DelegationSettlementMxAction)), data, Form);
            }
        }

        public DelegationSettlementMxInputAction(DelegationSettlementMxInputForm form) : base(form) { }

        public DelegationSettlementMxInputAction() { }

        protected override DelegationSettlementMxInputForm CreateForm()
        {
            return GamlReader.LoadForm<DelegationSettlementMxInputForm>("Commission/DelegationSettlementMxInput.gaml");
        }
    }
}
