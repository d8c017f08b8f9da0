/*
 * Runs a paged report grid of bills. At start it sets the stypeid column's visibility and the
 * print button's visibility. Export and print are gated on two fixed limit flags. Sorting, opening
 * a bill, row tooltips and row styling are each handed to a new traveler helper object that works
 * on the grid or on the event arguments.
 */
#pragma warning disable 1591
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;

using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaClient.SelectScheme;

namespace CarpaClient.Account
{
    public class CheckeSkDetailAction : ReportBasePager<CheckeSkDetailForm, CarpaServer.Account.Proxy.CheckeSkDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Column visibility follows the system-wide SysData.IfSType flag. It is read once,
            // after the base setup has built the form.
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;

            AppUtils.PrintButtonVisible(Form.btnPrint);
        }
        
        public void doSort(object sender, EventArgs e)
        {
            // Offers one sort option keyed on the b.posttime field. The codes and label text are
            // passed to the traveler as they stand.
            new SortNormalTraveler("按单据真实过账顺序排序", "b.posttime", "0", "选中即按升序排列（缺省）", "1").Sort(Form.grid);
        }
        

       public override bool ExportLimit()
        {
            // The report base asks these overrides whether export and print are allowed. Both
            // return fixed limit flags that do not depend on the selected rows.
            return CarpaClient.Limit.LIMIT_BILLCHECKE_ARAP_EXPORT;
        }
        public override bool PrintLimit()
        {
            return CarpaClient.Limit.LIMIT_BILLCHECKE_ARAP_PRINT;
        }

        public void doShowBill(object sender, EventArgs e)
        {
            // Opens the bill of the current grid row in audit mode. The 0 argument is passed to
            // the traveler unchanged. A new traveler is created for each event, so no state
            // carries between calls.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        public CheckeSkDetailAction(CheckeSkDetailForm form)
            : base(form)
        {
        }

        public CheckeSkDetailAction()
        {
        }

        protected override CheckeSkDetailForm CreateForm()
        {
            return GamlReader.LoadForm<CheckeSkDetailForm>("Account/CheckeSkDetail.gaml");
        }
        
    }
}
