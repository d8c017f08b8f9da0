/*
 * Input page for a query sent with bill type "170": Initialize sets both dates to the current date
 * and shows the stype panel only when SysData.IfSType is set, and doConfirm hands the entered
 * conditions to SxDzCxAction while closing this page.
 */
using CarpaClient;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Repair.Proxy;
using CarpaClient.Repair;

namespace SelneFen.Repair
{
    public class SxDzInputAction : ReportBasePager<SxDzInputForm,SxDzInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, System.EventArgs e)
        {
            // With UserConfig.saveinput on, the entered conditions are first registered as the
            // default scheme.
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            IHashObject queryParams = Form.SaveData();
            queryParams["billtype"] = "170";
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(SxDzCxAction)), queryParams, Form);

        }


        public SxDzInputAction(SxDzInputForm form)
            : base(form)
        {
        }

        public SxDzInputAction()
        {
        }

        protected override SxDzInputForm CreateForm()
        {
            return GamlReader.LoadForm<SxDzInputForm>("Repair/SxDzInput.gaml");
        }
    }
}
