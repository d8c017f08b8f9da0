/*
 * Shows a chart-type picker loaded from a GAML layout and preselects its first option. On confirm
 * it stores the chosen value as an integer in WaveType and closes with OK, while DoAltC closes
 * without touching WaveType.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaServer.Report.Proxy;
using Carpa.Collections;
using CarpaClientScheme.Report;

namespace CarpaClient.Report
{
    public class ChooseChartAction : PageAction<ChooseChartForm, ChooseChartServiceProxy>
    {
        public int WaveType;

        #region 初始界面

        public override void Initialize()
        {
            base.Initialize();
            Form.WaveType.SelectedIndex = 0;
        }

        #endregion

        #region 事件

        internal void DoConfirm(object sender, EventArgs e)
        {
            // WaveType is assigned before DoOk, so it holds the choice by the time the form
            // reports OK.
            WaveType = Convert.ToInt32(Form.WaveType.Value);
            Form.DoOk();
        }

        internal void DoAltC(object sender, EventArgs e)
        {
            Form.Close();
        }

        #endregion

        public ChooseChartAction(ChooseChartForm form) : base(form) { }

        public ChooseChartAction() { }

        protected override ChooseChartForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ChooseChartForm>("Report/ChooseChart.gaml");
        }
    }
}
