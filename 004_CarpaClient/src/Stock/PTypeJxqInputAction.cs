/*
 * Collects input for a query: on confirm it may first save the entries as the default scheme. It
 * then gathers the form data and passes it, with a newly created PTypeJxqCxAction and this form,
 * to doExecuteMdiClose.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using Carpa.Collections;
using CarpaClient.Plug;


namespace CarpaClient.Stock
{
    public class PTypeJxqInputAction : ReportBasePager<PTypeJxqInputForm, PTypeJxqInputServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // Scheme registration runs before SaveData, and only when the saveinput user setting
            // is on.
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);

            IHashObject data = Form.SaveData();
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(PTypeJxqCxAction)),data,Form);
        }

        public PTypeJxqInputAction(PTypeJxqInputForm form)
            : base(form)
        {
        }

        public PTypeJxqInputAction()
        {
        }

        protected override PTypeJxqInputForm CreateForm()
        {
            return GamlReader.LoadForm<PTypeJxqInputForm>("Stock/PTypeJxqInput.gaml");
        }

    }


}
