/*
 * Backs the line-level page of the up-shelves KPI report. It shows the date range passed in by the
 * caller and gates export and printing behind the storage KPI permission flags. It shows tips when
 * the mouse is over a row, and for the chosen row it opens UpShelvesKPI_BillAction as a detail
 * page keyed by etypeid.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Logistics
{
    using CarpaClient.Logistics;
    using CarpaServer.Logistics.Proxy;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using System;
    using CarpaClient.Plug;

    public class UpShelvesKPI_LineAction : ReportBasePager<UpShelvesKPI_LineForm, UpShelvesKPI_LineServiceProxy>
    {
        
        public UpShelvesKPI_LineAction(UpShelvesKPI_LineForm form)
            : base(form)
        {
        
        
        
        
        
        }
        
        public UpShelvesKPI_LineAction()
            : base()
        {
        
        
        
        
        
        }
        
        public override void Initialize()
        {
            base.Initialize();
            // PageParams must carry startdate and enddate; a null value here would throw on
            // ToString.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
        }
        
        public override bool ExportLimit()
        {
            return Limit.LIMIT_STORAGE_KPIUPSHELVES_EXPORT;
        }
        
        public override bool PrintLimit()
        {
            return Limit.LIMIT_STORAGE_KPIUPSHELVES_PRINT;
        }
        
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }
        
        internal void doShowDetail(object sender, System.EventArgs e)
        {
            // The grid row's etypeid is passed as the etypeid of the bill-level page.
            new DetailTwoTraveler("etypeid", "etypeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(UpShelvesKPI_BillAction)), Form.Action);
        }
        
        protected override UpShelvesKPI_LineForm CreateForm()
        {
            return GamlReader.LoadForm<UpShelvesKPI_LineForm>("Logistics/UpShelvesKPI_Line.gaml");
        }
    }
}
