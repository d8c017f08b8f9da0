/*
 * Drives a paged report of loading KPI per employee, taking its date range from the page
 * parameters that open it. Export and print are each gated by their own permission flag, hovering
 * a row sets its tooltip, and the detail command opens the bill-level report for the current row.
 */
using CarpaClient;
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using SelneFen;
using SelneFen.Utils;

using CarpaServer.Logistics;
using CarpaServer.Logistics.Proxy;

using Visifire.Charts;
using CarpaClient.Logistics;

namespace SelneFen.Logistics
{
    using CarpaClient.Plug;

	public class loadedGoodsKPI_LineAction : ReportBasePager<loadedGoodsKPI_LineForm,loadedGoodsKPI_LineServiceProxy>
    {
        public loadedGoodsKPI_LineAction(loadedGoodsKPI_LineForm form):base(form){
        }

        public loadedGoodsKPI_LineAction()
        {
        }
        
        protected override loadedGoodsKPI_LineForm CreateForm()
        {
            return GamlReader.LoadForm<loadedGoodsKPI_LineForm>("Logistics/loadedGoodsKPI_Line.gaml") ;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Both keys must be present in PageParams; the values are only shown as text on the
            // form.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
        }

        public override bool ExportLimit()
        {
            return CarpaClient.Limit.LIMIT_STOCK_EMPLOYEE_ZC_KPI_EXPORT;
        }

        public override bool PrintLimit()
        {
            return CarpaClient.Limit.LIMIT_STOCK_EMPLOYEE_ZC_KPI_PRINT;
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // A new SetTipLineTraveler is created for each mouse-enter event.
            new SetTipLineTraveler().Set(sender, e);
        }
        internal void doShowDetail(object sender, EventArgs e)
        {
            // The "etypeid" key is passed for both the source and target field, so the detail page
            // is keyed by the same employee id as the grid row.
            var traveler = new DetailTwoTraveler("etypeid", "etypeid");

            var detailaction = ObjectFactory.Create<PageAction>(typeof(loadedGoodsKPI_BillAction));

            // The traveler receives the grid, the new bill-detail page and the current form's
            // action.
            traveler.ShowDetail(Form.grid, detailaction, Form.Action);
        }
    }
}
