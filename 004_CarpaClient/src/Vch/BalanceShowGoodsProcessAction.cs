/*
 * Drives a balance goods-process page form. Initialize and doSetReplaceText both read the form's
 * NoCost flag; when it is false, grid grouping and collapsing are turned off and the cost fields
 * of balance rows are masked. OnCellRendering colours the quantity and amount cells of balance
 * input and output rows red. The form itself is loaded from a GAML definition in CreateForm.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Utils;
using Carpa.Collections;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Vch
{
    public class BalanceShowGoodsProcessAction : PageAction<BalanceShowGoodsProcessForm, BalanceShowGoodsProcessServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Unboxing assumes NoCost holds a bool; a null value would throw here.
            var noCost = (bool)Form.NoCost.Value;
            if (!noCost)
            {
                Form.grid.AllowCollapse = false;
                Form.grid.AllowGrouping = false;
            }
        }

        public void OnCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            var data = (IHashObject)e.RowData;
            var type = data.GetValue<BillType>("billtype");
            // Rows of any other bill type keep the grid's default text colour.
            if (!AppUtils.CheckExists(type, BillType.BalanceInput, BillType.BalanceOutput)) return;
            var field = e.Column.DataField;
            // Only fields named in this comma-separated list are coloured, so other columns of the
            // same row stay unchanged.
            if (!AppUtils.CheckExists(field, "qty,totalmoney,completeqty,completetotal")) return;
            e.TextColor = "red";
        }

        public BalanceShowGoodsProcessAction(BalanceShowGoodsProcessForm form)
            : base(form)
        {
        }
        public BalanceShowGoodsProcessAction()
            : base()
        {
        }

        protected override BalanceShowGoodsProcessForm CreateForm()
        {
            return GamlReader.LoadForm<BalanceShowGoodsProcessForm>("Vch/BalanceShowGoodsProcess.gaml");
        }

        public void doSetReplaceText(object sender, EventArgs e)
        {
            var noCost = (bool)Form.NoCost.Value;
            if (noCost) return;
            var bHasChange = false;
            var dataSource = Form.grid.DataSource;
            foreach (IHashObject row in dataSource)
            {
                // Null rows are skipped so that reading billtype cannot fail on them.
                if (row == null) continue;
                var type = (BillType)row["billtype"];
                if (!AppUtils.CheckExists(type,
                    BillType.BalanceCheck,
                    BillType.BalanceInput,
                    BillType.BalanceSplit,
                    BillType.BalanceProcess,
                    BillType.BalanceAssembly)) continue;
                // Masking overwrites the row values in the data source with strings.
                row["taxprice"] = "****";
                row["totalmoney"] = "****";
                row["completetotal"] = "****";
                bHasChange = true;
            }
            // Footers are masked only when at least one row was masked, so a grid without matching
            // balance rows keeps its totals visible.
            if (!bHasChange) return;
            Form.grid.Columns["completetotal"].FooterReplaceText = "****";
            Form.grid.Columns["totalmoney"].FooterReplaceText = "****";
        }
    }
}
