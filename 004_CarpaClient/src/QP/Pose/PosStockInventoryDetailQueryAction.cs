/*
 * Query dialog for the POS stock inventory detail report. It defaults the dates to
 * SysData.MonthProcDate and SysData.CruDate and selects the first bill type. On confirm it adds
 * the chosen bill type and checkcode = 0 to the form data. It then either closes as a re-query
 * (notre = 1) or opens PosStockInventoryDetailAction with that data.
 */
#region

using System;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Pose.Proxy;

#endregion

namespace CarpaClient.QP.Pose
{
    public class PosStockInventoryDetailQueryAction : PageAction<PosStockInventoryDetailQueryForm, PosStockInventoryDetailQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = SysData.MonthProcDate;
            this.Form.enddate.Text = SysData.CruDate;
            this.Form.DrpBillType.SelectedIndex = 0;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject hoData = Form.SaveData();
            // The dropdown value is stored under posbilltype, and checkcode is always 0.
            hoData["posbilltype"] = this.Form.DrpBillType.Value;
            hoData["checkcode"] = 0;
            if (PageParams.GetValue<int>("notre") == 1)
            {
                // When opened for a re-query, the dialog just closes with Ok, and hoData is not
                // passed on from here.
                Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(PosStockInventoryDetailAction)), hoData, Form);
            }
        }

        public PosStockInventoryDetailQueryAction(PosStockInventoryDetailQueryForm form)
            : base(form)
        {
        }

        public PosStockInventoryDetailQueryAction() { }

        #region Base Members

        protected override PosStockInventoryDetailQueryForm CreateForm()
        {
            return GamlReader.LoadForm<PosStockInventoryDetailQueryForm>("QP/Pose/PosStockInventoryDetailQuery.gaml");
        }

        #endregion
    }
}
