/*
 * Page action behind the chart comparison dialog loaded from Report/ChartShow.gaml. Callers set
 * Title, LabTitle, the three visibility flags and ChartDataSource before Initialize. Initialize
 * copies them onto the form, wraps the list in a ChartShowDataSource, and builds the report name
 * from the form title, a fixed suffix and the chart mode text. The mode dropdown and 3D checkbox
 * handlers keep the chart and report name in step, and DoAltC closes the form.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Report.Proxy;
using CarpaClient.Report;

namespace CarpaClient.Report
{
    public class ChartShowAction : PageAction<ChartShowForm, ChartShowServiceProxy>
    {
        #region 标题属性
        private string title = "图形对比";

        private string labTitle = "";
        /// <summary>
        /// Setting Title also overwrites LabTitle, so set LabTitle after Title to give them
        /// different texts. The setter reads this.Form and rebuilds the report name from
        /// Form.Title, not from the new value; Initialize later copies Title into Form.Title and
        /// rebuilds the name again.
        /// </summary>
        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
                this.labTitle = value;
                this.Form.ReportAction.ReportName = this.Form.Title + "图形分析" + this.Form.ChartMode.Text;
            }
        }

        public string LabTitle
        {
            get
            {
                return this.labTitle;
            }
            set
            {
                this.labTitle = value;
            }
        }
        #endregion

        #region 设置各按钮是否显示
        /// <summary>
        /// These flags are copied to the buttons' IsVisible only in Initialize, so they must be set
        /// before it runs.
        /// </summary>
        private bool is3DShow = true;
        public bool Is3DShow
        {
            get
            {
                return this.is3DShow;
            }
            set
            {
                this.is3DShow = value;
            }
        }

        private bool isPrintShow = true;
        public bool IsPrintShow
        {
            get
            {
                return this.isPrintShow;
            }
            set
            {
                this.isPrintShow = value;
            }
        }

        private bool isCancleShow = true;
        public bool IsCancleShow
        {
            get
            {
                return this.isCancleShow;
            }
            set
            {
                this.isCancleShow = value;
            }
        }
        #endregion

        /// <summary>
        /// Each item must be an IHashObject with a title key. The list must be set before
        /// Initialize, which wraps it in ChartShowDataSource; null gives an empty chart.
        /// </summary>
        public System.Collections.IList ChartDataSource
        {
            get;
            set;
        }

        public override void Initialize()
        {
            // The right number and type are set before base.Initialize so they are in place when
            // it runs.
            this.Form.limit.Value = 316;
            this.Form.limittype.Value = CarpaServer.Common.Proxy.OperatorLimit.Modify;
            base.Initialize();
            this.Form.Title = Title;
            this.Form.LabTitle.Text = this.LabTitle;
            this.Form.Is3D.IsVisible = Is3DShow;
            this.Form.PrintChart.IsVisible = IsPrintShow;
            this.Form.CancelBut.IsVisible = IsCancleShow;
            this.Form.ReportAction.UseBelnoRel = true;
            this.Form.Chart.DataSource = new ChartShowDataSource(ChartDataSource);
            this.Form.ReportAction.ReportName = this.Form.Title + "图形分析" + this.Form.ChartMode.Text;
        }

        internal void DoModeChange(object sender, EventArgs e)
        {
            // SelectedIndex is cast straight to ChartMode, so the dropdown's item order must
            // follow the enum's values; index 0 maps to the member with value 0.
            ChartMode ds = (ChartMode)((sender as DropDownEdit).SelectedIndex);
            this.Form.Chart.Mode = ds;
            this.Form.ReportAction.ReportName = this.Form.Title + "图形分析" + this.Form.ChartMode.Text;
        }

        internal void Is3DChange(object sender, EventArgs e)
        {
            this.Form.Chart.View3D = this.Form.Is3D.IsChecked;
        }

        internal void DoAltC(object sender, EventArgs e)
        {
            this.Form.Close();
        }

        public ChartShowAction(ChartShowForm form)
            : base(form)
        {
        }

        public ChartShowAction()
        {
        }

        protected override ChartShowForm CreateForm()
        {
            return global::Galbenia.Windows.Gaml.GamlReader.LoadForm<ChartShowForm>("Report/ChartShow.gaml");
        }
    }
}
