/*
 * A paged report page for picking KPI lines. It shows the date range it was opened with, gates
 * export and print on storage KPI picking permissions, and shows a hover tip for each row. On
 * double-click it opens the matching bill-level KPI page, keyed by etypeid, from the selected grid
 * row.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Logistics.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Logistics
{
    public class PickingGoodsKPI_lineAction : ReportBasePager<PickingGoodsKPI_lineForm, PickingGoodsKPI_lineServiceProxy>
    {
        public PickingGoodsKPI_lineAction(PickingGoodsKPI_lineForm form)
            : base(form)
        {
        }

        public PickingGoodsKPI_lineAction()
        {
        }

        protected override PickingGoodsKPI_lineForm CreateForm()
        {
            return GamlReader.LoadForm<PickingGoodsKPI_lineForm>("Logistics/PickingGoodsKPI_line.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // PageParams must contain non-null startdate and enddate values, because ToString is
            // called on both without a check.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
        }

        public override bool ExportLimit()

        {
            // Export is allowed only when the storage KPI picking export limit flag is set.
            return Limit.LIMIT_STORAGE_KPIPICKING_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_STORAGE_KPIPICKING_PRINT;
        }
        //[鼠标进入的时候，设置Tip的内容和位置]
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);

        }
        //分录字段双击时弹出明细账页面
        internal void doShowDetail(object sender, EventArgs e)
        {
            DetailTwoTraveler detail = new DetailTwoTraveler("etypeid", "etypeid");
            // Opens the detail page as a new PickingGoodsKPI_BillAction built by ObjectFactory,
            // with etypeid given as both of the traveler's field names and this page's action
            // passed in as the caller.
            detail.ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(PickingGoodsKPI_BillAction)), Form.Action);
            
        } 
    }
}
