/*
 * Dialog action for choosing a sale plan from a grid on a form loaded from its gaml file. DoOK
 * hands off to Form.DoOk only when a row is selected. DoCancel and DoALTC both just close the
 * form, and DoFormLoad does nothing.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Report.SalePeriod;
using CarpaServer.Common.Proxy;
using System;
using Galbenia.Windows.Common;
using CarpaClient;
using Carpa.Collections;
using CarpaServer.Report.SalePeriod.Proxy;

namespace CarpaClient.Report.SalePeriod
{
    public class SelectSalePlanAction : PageAction<SelectSalePlanForm, SelectSalePlanServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void DoFormLoad(object sender, EventArgs e)
        {
        }

        internal void DoOK(object sender, EventArgs e)
        {
            // Without a selected row, OK is ignored and the dialog stays open.
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
            {
                return;
            }
            // Confirming the choice is left to the form's own DoOk.
            Form.DoOk();
        }

        internal void DoCancel(object sender, EventArgs e)
        {
            Form.Close();
        }

        internal void DoALTC(object sender, EventArgs e)
        {
            Form.Close();
        }


        public SelectSalePlanAction(SelectSalePlanForm form)
            : base(form)
        {
        }

        public SelectSalePlanAction()
            : base()
        {
        }

        protected override SelectSalePlanForm CreateForm()
        {
            return GamlReader.LoadForm<SelectSalePlanForm>("Report/SalePeriod/SelectSalePlan.gaml");
        }


    }
}
