/*
 * Drives a goods-bill form loaded from a GAML layout. On initialization it fills in and shows the
 * subsite control when SysData.IfSType is set. Column display-text, row-serial and report
 * detail-list events are passed to new SerialRunner or PrintRunner instances built on Pack. UI
 * refresh and detail-data initialization are deliberately left empty.
 */
using System;
using System.Windows;

using CarpaClient.Utils;

using CarpaServer.Vch.Proxy;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Vch
{
    public class RepairShowOutPtypeDetailAction : GoodsBillAction<RepairShowOutPtypeDetailForm, RepairShowOutPtypeDetailServiceProxy>
    {
        public override void Initialize()
        {
            StypeIsVisible();
        }

        private void StypeIsVisible()
        {
            // When the flag is off, the subsite control keeps whatever text and visibility the
            // layout gave it.
            if (!SysData.IfSType)
                return;

            Form.Subsite.Text = PageParams.GetValue<String>("sfullname");
            Form.Subsite.IsVisible = true;
        }

        public override void _refreshUI()
        {
        }

        protected override void _initDetailData(IHashObject rowData)
        {
        }

        public void DoDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // A new runner is created for each event, so no runner state carries over between
            // calls.
            new SerialRunner(Pack).doGetSNDisplayText(sender, e);
        }

        public void DoRowSerial(object sender, EventArgs e)
        {
            new SerialRunner(Pack).doDisplayRowSerial(sender, e);
        }

        public void doInitReportDetailPrint(Object sender, ReportInitDetailListEventArgs e)
        {
            new PrintRunner(Pack).doInitReportDetailList(sender, e);
        }

        #region 构造函数

        public RepairShowOutPtypeDetailAction(RepairShowOutPtypeDetailForm form)
            : base(form)
        {

        }

        public RepairShowOutPtypeDetailAction()
        {

        }

        protected override RepairShowOutPtypeDetailForm CreateForm()
        {
            return GamlReader.LoadForm<RepairShowOutPtypeDetailForm>("Vch/RepairShowOutPtypeDetail.gaml");
        }
        #endregion
    }
}
