/*
 * Drives a paged report form: Initialize shows or hides the stype filter and the stypeid column by
 * one system flag, and export and print rights come from permission flags. Event handlers re-sort
 * the pager, show row tips and open the selected row's bill.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.PriceProtect.Proxy;
using SelneFen.PriceProtect;

namespace CarpaClient.PriceProtect
{
    public class PriceProtectCxMxAction : ReportBasePager<PriceProtectCxMxForm, PriceProtectCxMxServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            // The same flag drives both the filter control and the grid column, so they always
            // appear or hide together.
            Form.stype.IsVisible = SysData.IfSType;
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_PRICEPROTECT_SEARCH_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_PRICEPROTECT_SEARCH_PRINT;
        }

        public void doChangeSort(object sender, EventArgs e)
        {
            // A fresh hash holding only the sort key taken from dw is sent, so RefreshPage gets no
            // other parameters from this handler.
            IHashObject data = new HashObject();
            data["sort"] = Form.dw.Value.ToString();
            Form.grid.Pager.RefreshPage(data);
        }

        public void doMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public PriceProtectCxMxAction(PriceProtectCxMxForm form)
            : base(form)
        {
        }

        public PriceProtectCxMxAction()
        {
        }

        protected override PriceProtectCxMxForm CreateForm()
        {
            return GamlReader.LoadForm<PriceProtectCxMxForm>("PriceProtect/PriceProtectCxMx.gaml");
        }

    }


}
