/*
 * Collects a positive production quantity from a dialog loaded from "Base/ProduceQty.gaml".
 * Initialize sizes the Qty field to the configured quantity decimals. DoQtyChanged puts "0" back
 * whenever the field is blanked. DoOk rejects a value of zero or below, and only then stores the
 * parsed value in the public qty field for the caller to read.
 */
using System;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using CarpaClient;

namespace CarpaClient.Base
{
    public class ProduceQtyAction:PageAction<ProduceQtyForm,ProduceQtyServiceProxy> 
    {
        public decimal qty;

        public override void Initialize()
        {
            base.Initialize();
            CarpaClient.Common.ReportCommons.SetReportField(Form);
            // Precision is 10 more than the scale: with DitQty = 4 the field gets precision 14 and
            // scale 4, leaving 10 digits before the decimal point.
            Form.Qty.DecimalPrecision = 10 + DitDefInfo.DitQty;
            Form.Qty.DecimalScale = DitDefInfo.DitQty;
        }

        internal void DoOk(System.Object sender, EventArgs e)
        {

            // The text is parsed once for the check and again for the assignment, so qty is
            // assigned only after this check on the same text.
            UIUtils.CheckError(FormatData.StringToQty(Form.Qty.Text, 0) <= 0, "生产数量错误！");
            qty = FormatData.StringToQty(Form.Qty.Text, 0);
        }

        /// <summary>
        /// 数量逻辑控件检查
        /// </summary>
        internal void DoQtyChanged(System.Object sender, EventArgs e)
        {
            // Whitespace-only text counts as empty, so the field never stays blank.
            if(Form.Qty.Text.Trim()==string.Empty)   Form.Qty.Text = "0";
        }

        public ProduceQtyAction(ProduceQtyForm form) : base(form)
        {
        }

        public ProduceQtyAction()
        {
            
        }

        protected override ProduceQtyForm CreateForm()
        {
            return GamlReader.LoadForm<ProduceQtyForm>("Base/ProduceQty.gaml");
        }
    }
}
