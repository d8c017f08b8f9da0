/*
 * Sets up a paged commodity input report. On initialization the start date defaults to
 * SysData.MonthProcDate and the end date to SysData.CruDate. The stype panel is shown only when
 * SysData.IfSType is on. The form itself is loaded from its GAML layout in CreateForm.
 */
using System;
using System.Windows;

using Carpa.Collections;
using Galbenia.Windows.Controls;

using CarpaClient.Plug;
using CarpaClient.Report;

using CarpaClient.Base;
using CarpaClient.Utils;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
namespace CarpaClient.Lanvato
{
    public class LanvatoCommodityInputAction : ReportBasePager<LanvatoCommodityInputForm, CarpaServer.Lanvato.Proxy.LanvatoCommodityInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
        }
        internal void doConfirm(object sender, EventArgs e)
        {
        }

        #region Constengries, 构造函数
        public LanvatoCommodityInputAction(LanvatoCommodityInputForm form)
            : base(form)
        {

        }

        public LanvatoCommodityInputAction()
        {

        }

        protected override LanvatoCommodityInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<LanvatoCommodityInputForm>("Lanvato/LanvatoCommodityInput.gaml");
        }
        #endregion
    }
}
