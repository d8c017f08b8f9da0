/*
 * Collects report parameters from this form, calls DoOk on it, and then opens a
 * SalePlanFinishReportResultAction page with those parameters in the MDI area.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.SalePlan.Proxy;
using CarpaClient.Selector;



namespace CarpaClient.SalePlan
{
	public class SalePlanFinishReportAction : PageAction<SalePlanFinishReportForm,SalePlanFinishReportServiceProxy>
	{

        public override void Initialize()
        {
            base.Initialize();

        } // End Initialize
		internal void doReport(object sender, EventArgs args)
		{

			Carpa.Collections.IHashObject params1 = this.Form.SaveData();
			PageAction p = new SalePlanFinishReportResultAction();
            p.PageParams = params1;
            // The parameters were read before DoOk runs on this form. The result page is started
            // only after that call.
            this.Form.DoOk();
            p.ExecuteMDI();
		
		} // End doReport
  #region StartClasses

	public SalePlanFinishReportAction(SalePlanFinishReportForm form)
        : base(form)
		{}

	public SalePlanFinishReportAction()
        : base()
		{}
	// 创建窗体
	protected override SalePlanFinishReportForm CreateForm()
	{
        return GamlReader.LoadForm<SalePlanFinishReportForm>("SalePlan/SalePlanFinishReport.gaml");
	}
  #endregion
	// End SalePlanFinishReportAction

	}
}
