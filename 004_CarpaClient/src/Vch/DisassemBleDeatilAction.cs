/*
 * Shows a paged detail report for the product named in the page params. Initialize sets the grid's
 * captions, visibility and cost masking from "deatiltype", system data and permission flags, and
 * limit flags decide export and printing.
 */
namespace CarpaClient.Vch
{
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Vch.Proxy;
    using System;

    public class DisassemBleDeatilAction : ReportBasePager<DisassemBleDeatilForm, DisassemBleDeatilServiceProxy>
    {
        public DisassemBleDeatilAction()
        {
        }

        public DisassemBleDeatilAction(DisassemBleDeatilForm form) : base(form)
        {
        }

        protected override DisassemBleDeatilForm CreateForm()
        {
            return GamlReader.LoadForm<DisassemBleDeatilForm>("Vch/DisassemBleDeatil.gaml");
        }

        internal void doShowBill(object sender, EventArgs e)
        {
            // Opens the bill for the grid's row in audit-bill mode.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(base.Form.grid, 0);
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_PACKAGESTAT_DETAIL_EXPORT;
        }

        public override void Initialize()
        {
            base.CsShowIndex = true;
            base.Initialize();
            string deatiltype = base.PageParams.GetValue<string>("deatiltype");
            // The stypeid column is visible only when SysData.IfSType is true.
            base.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            base.Form.selectptype.Text = base.PageParams.GetValue<string>("fullname");
            base.Form.btnShowBill.IsVisible = Limit.LIMIT_LOAD_AUDITBILL_PRODUCE_VCHTYPE;
            // Only "0" uses the first pair of captions. Any other value, including a missing one,
            // uses the second.
            if (deatiltype == "0")
            {
                base.Form.grid.FindColumn("unitfullname").Caption = "出库单位";
                base.Form.grid.FindColumn("unitqty").Caption = "出库数量";
            }
            else
            {
                base.Form.grid.FindColumn("unitfullname").Caption = "入库单位";
                base.Form.grid.FindColumn("unitqty").Caption = "入库数量";
            }
            // The unit price, base price and cost total columns all share one replacement text.
            base.Form.grid.FindColumn("unitcostprice").ReplaceText = this.ShowCostPrice();
            base.Form.grid.FindColumn("basecostprice").ReplaceText = this.ShowCostPrice();
            base.Form.grid.FindColumn("costtotal").ReplaceText = this.ShowCostPrice();
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_PACKAGESTAT_DETAIL_PRINT;
        }

        /// <summary>
        /// Returns an empty string when the cost-price limit is granted, and a four-asterisk mask
        /// otherwise.
        /// </summary>
        private string ShowCostPrice()
        {
            return (Limit.LIMIT_CHECKCOSTPRICE ? "" : "****");
        }
    }
}
