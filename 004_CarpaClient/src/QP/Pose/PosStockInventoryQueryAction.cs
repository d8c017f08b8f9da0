/*
 * Query dialog for POS stock inventory. It opens with a default date range and the first bill type
 * selected. On confirm it either closes with OK for the page that opened it, or hands the
 * collected query data to a new PosStockInventoryMainAction.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.QP.Pose.Proxy;
namespace CarpaClient.QP.Pose
{
    public class PosStockInventoryQueryAction : PageAction<PosStockInventoryQueryForm,PosStockInventoryQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The range defaults to run from SysData.MonthProcDate to SysData.CruDate, and both
            // stay editable.
            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;
            base.Form.DrpBillType.SelectedIndex = 0;
            
        }
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject qdata = Form.SaveData();
            // The bill type is added to the saved form data under its own key, so every consumer
            // of qdata finds it as "posbilltype".
            qdata["posbilltype"] = base.Form.DrpBillType.Value;
            // A notre page parameter of 1 means the opener reads the result itself, so the dialog
            // only closes with OK. Any other value launches the main inventory page with qdata and
            // this form.
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                base.Form.DoOk();
            }
            else
            {
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(PosStockInventoryMainAction)),
                 qdata, base.Form);
            }
        }
        public PosStockInventoryQueryAction(PosStockInventoryQueryForm form) : base(form) { }
        public PosStockInventoryQueryAction() { }
        protected override PosStockInventoryQueryForm CreateForm()
        {
            return GamlReader.LoadForm<PosStockInventoryQueryForm>("QP/Pose/PosStockInventoryQuery.gaml");
        }
    }
}
