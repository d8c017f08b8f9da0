/*
 * Shows the batch tracking report opened from the validity-period query, masking cost price and
 * cost total for users without the cost-price permission. When SysData.Costing is 0, it turns on
 * sums for ncosttotal and qty and sets a summary label.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
    public class PTypeBzqCxPcGzAction : ReportBasePager<PTypeBzqCxPcGzForm, PTypeBzqCxPcGzServiceProxy>
    {
        #region Load事件

        public override void Initialize()
        {
            base.Initialize();
            base.Form.grid.FindColumn("ncostprice").ReplaceText = CarpaClient.Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            base.Form.grid.FindColumn("ncosttotal").ReplaceText = CarpaClient.Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";

            int costing = CarpaClient.SysData.Costing;

            if (costing == 0)
            {
                // Summing applies only when Costing is 0; otherwise these columns keep whatever
                // summary settings the form definition gives them.
                base.Form.grid.FindColumn("ncosttotal").SummaryKind = ColumnSummaryKind.Sum;
                base.Form.grid.FindColumn("qty").SummaryKind = ColumnSummaryKind.Sum;
                base.Form.grid.SummaryText = "合计";
            }

        }
        #endregion

        #region 自定义事件
        public override bool ExportLimit()
        {
            return CarpaClient.Limit.LIMIT_GOODSNUMBER_TRACK_EXPORT;
        }
        public override bool PrintLimit()
        {
            return CarpaClient.Limit.LIMIT_GOODSNUMBER_TRACK_PRINT;
        }
        internal void doSummaryLoaded(object sender, EventArgs e)
        {

        }
        #endregion

        public PTypeBzqCxPcGzAction(PTypeBzqCxPcGzForm form) : base(form)
        {}
        public PTypeBzqCxPcGzAction()
        {}

        protected override PTypeBzqCxPcGzForm CreateForm()
        {
            return GamlReader.LoadForm<PTypeBzqCxPcGzForm>("Stock/PTypeBzqCxPcGz.gaml");
        }
    }
}
