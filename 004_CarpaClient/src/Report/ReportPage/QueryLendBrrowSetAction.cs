/*
 * Passes a one-based "findex" page parameter through a zero-based selector. Initialize shows the
 * incoming value, and DoOK writes the selection back.
 */
using System;

using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.Report.ReportPage
{
    public class QueryLendBrrowSetAction : PageAction<QueryLendBrrowSetForm, CarpaServer.Report.ReportPage.Proxy.QueryLendBrrowSetServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // Because findex is one-based, findex 1 selects index 0. DoOK adds the one back, so an
            // unchanged selection returns the same value.
            int selectedindex = PageParams.GetValue<int>("findex");

            Form.Choose.SelectedIndex = selectedindex - 1;
        }

        internal void DoOK(Object sender, EventArgs e)
        {
            PageParams["findex"] = Form.Choose.SelectedIndex + 1;
        }

        public QueryLendBrrowSetAction(QueryLendBrrowSetForm form)
            : base(form)
        {
        }

        public QueryLendBrrowSetAction()
        {
        }

        protected override QueryLendBrrowSetForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<QueryLendBrrowSetForm>("Report/ReportPage/QueryLendBrrowSet.gaml");
        }
    }
}
