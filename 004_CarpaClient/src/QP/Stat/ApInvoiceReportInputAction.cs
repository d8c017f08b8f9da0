/*
 * Collects the input form's values and passes them, together with this form, to an
 * ApInvoiceReportAction through ActionFormEvent.doExecuteMdiClose.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Stat.Proxy;
using CarpaClient.Utils;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.DoubleCheck;

namespace CarpaClient.QP.Stat
{
    public class ApInvoiceReportInputAction : PageAction<ApInvoiceReportInputForm, ApInvoiceReportInputServiceProxy>
    {
        public ApInvoiceReportInputAction(ApInvoiceReportInputForm form) : base(form)
        {
        }

        public ApInvoiceReportInputAction()
        {
        }

        protected override ApInvoiceReportInputForm CreateForm()
        {
            return GamlReader.LoadForm<ApInvoiceReportInputForm>("QP/Stat/ApInvoiceReportInput.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, System.EventArgs e)
        {
            IHashObject param = Form.SaveData();

            // The chk checkbox value becomes the string "1" or "0"; a null entry converts to false
            // and so becomes "0".
            param["chk"] = Convert.ToBoolean(param["chk"]) ? "1" : "0";

            new ActionFormEvent().doExecuteMdiClose(
                       ObjectFactory.Create<PageAction>(typeof(ApInvoiceReportAction)),
                       param,
                       Form);
        }
    }
}
