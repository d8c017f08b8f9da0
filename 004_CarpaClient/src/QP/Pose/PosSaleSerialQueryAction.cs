/*
 * Collects the conditions for the POS sale serial query: a date range plus bill type and sale type
 * dropdowns that start on their first entry. On confirm, the dropdown values are added to the
 * saved form data. That data goes either back to a modal caller or to a new
 * PosSaleSerialMainAction.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Common;

namespace CarpaClient.QP.Pose
{
    public class PosSaleSerialQueryAction : PageAction<PosSaleSerialQueryForm, CarpaServer.QP.Pose.Proxy.PosSaleSerialQueryServiceProxy>
    {
        public PosSaleSerialQueryAction(PosSaleSerialQueryForm form)
            : base(form)
        {
        }

        public PosSaleSerialQueryAction()
        {
        }

        protected override PosSaleSerialQueryForm CreateForm()
        {
            return GamlReader.LoadForm<PosSaleSerialQueryForm>("QP/Pose/PosSaleSerialQuery.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;
            Form.DrpBillType.SelectedIndex=0;
            Form.DrpSaleType.SelectedIndex=0;
        }
        //确定
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject value = Form.SaveData();
            // An unset dropdown is stored as an empty string rather than null, so both keys are
            // always present in the data passed on.
            value["posbilltype"] = Form.DrpBillType.Value == null ? "" : Form.DrpBillType.Value.ToString();
            value["possaletype"] = Form.DrpSaleType.Value == null ? "" : Form.DrpSaleType.Value.ToString();  
            // With notre = 1, the form simply completes with DoOk for the caller that opened it.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(PosSaleSerialMainAction)), value, Form);
            }
        }

    }
}
