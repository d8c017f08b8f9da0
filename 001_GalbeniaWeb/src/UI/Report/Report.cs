/*
 * Sets the page title from the ReportName query value, defaulting to a fixed caption, and
 * publishes the report parameters filled by the configured initializer, or null when none is set.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace Galbenia.Web.UI.Report
{
    public class Report : Page
    {
		public override void Initialize()
		{
			base.Initialize();
			var title = Request.QueryString["ReportName"];
			Context["Title"] = String.IsNullOrEmpty(title) ? "报表" : title;
			ReportParams reportParams = null;
			IReportInit init = Settings.ReportInit;
			if (init != null)
			{
				reportParams = new ReportParams();
				init.SetReportParams(reportParams);
			}
			Context["Params"] = reportParams;
		}
    }
}
