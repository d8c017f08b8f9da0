/*
 * Drives a top-N ranking chart. Initialize sizes the chart to the host window and shows the stype
 * picker only for one product name. Each of the four refresh handlers clones the page parameters
 * and writes tjtype, top, stypeid and a start/end date pair chosen by the Dropsjfw option. It then
 * applies the selected chart mode and calls Refresh. The handlers differ only in the order of
 * these writes and in doChangeTop also retitling the chart, while the radio-list handler switches
 * mode without sending new parameters.
 */
using CarpaClient;
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stat;
using CarpaServer.Stat.Proxy;
using CarpaClient.NavUrl;

namespace SelneFen.NavUrl
{
	public class A8NavTopChartBaseAction : PageAction<A8NavTopChartBaseForm, A8NavTopChartBaseServiceProxy>
	{

		public override void Initialize()
		{
			base.Initialize();
			this.Form.stypeFullName.IsVisible = AppUtilsClient.produceName == "A8";
			var windowsSize = Galbenia.Windows.Common.UIUtils.ApplicationHostSize;
			// Leaves margins for the surrounding layout: a 1000×800 host gives a chart 970 wide
			// and 620 high.
			this.Form.chart.Height = windowsSize.Height - 180;
			this.Form.chart.Width = windowsSize.Width - 30;
			// A single string holding five comma-separated colours.
			this.Form.chart.ColorSetType = "#F8B700,#5979fa,#2298f9,#3bc2ff,#4edfb1";
		}
		/// <summary>
		/// The other refresh handlers repeat these exact steps, so any change to the parameter keys
		/// or date rules must be made in all four.
		/// </summary>
		public void doChange(object sender, EventArgs e)
		{
			// Cloning keeps the form's own PageParams unchanged, so each refresh starts from the
			// original parameters instead of the previous query.
			var pageParams = this.Form.PageParams.Clone();
			string tjType = "0";
			if (this.Form.totalType.Value != null)
				tjType = this.Form.totalType.Value.ToString();
			// Only "0" and "1" are copied; any other value leaves whatever tjtype the cloned
			// parameters already held.
			if (tjType == "0")
				pageParams["tjtype"] = "0";
			else if (tjType == "1")
				pageParams["tjtype"] = "1";
			
				// Top defaults to 20 when unset; a value that is not an integer makes int.Parse
				// throw before the chart refreshes.
				int top = 20;
			if (this.Form.Top.Value != null)
				top = int.Parse(this.Form.Top.Value.ToString());
			pageParams["top"] = top;

            // Falls back to the user's StypeID when no stype is selected.
            string stypeid = UserInfo.StypeID;
            if (this.Form.stypeFullName.Value != null)
            {
                stypeid = this.Form.stypeFullName.Value.ToString();
            }
            pageParams["stypeid"] = stypeid;
            // Dropsjfw picks the date window, and its Value must be non-null because ToString is
            // called on it directly. Codes other than 0 to 5 keep the dates from the cloned
            // parameters.
            if (Form.Dropsjfw.Value.ToString() == "0")
			{
				pageParams["startDate"] = DateTime.Now.ToShortDateString();
				// Option 0 spans today to tomorrow, so day D gives start D and end D+1.
				pageParams["endDate"] = DateTime.Now.AddDays(+1).ToShortDateString();

			}
			else if (Form.Dropsjfw.Value.ToString() == "1")
			{
				// Option 1 uses yesterday as both start and end.
				pageParams["startDate"] = DateTime.Now.AddDays(-1).ToShortDateString();
				pageParams["endDate"] = DateTime.Now.AddDays(-1).ToShortDateString();

			}
			else if (Form.Dropsjfw.Value.ToString() == "2")
			{
				// The offset of -6 gives a seven-day window that includes today.
				pageParams["startDate"] = DateTime.Now.AddDays(-6).ToShortDateString();
				pageParams["endDate"] = DateTime.Now.ToShortDateString();

			}
			else if (Form.Dropsjfw.Value.ToString() == "3")
			{
				// The offset of -29 gives a thirty-day window that includes today.
				pageParams["startDate"] = DateTime.Now.AddDays(-29).ToShortDateString();
				pageParams["endDate"] = DateTime.Now.ToShortDateString();

			}

			else if (Form.Dropsjfw.Value.ToString() == "4")
			{
				// Option 4 takes its start from SysData.MothFirstDay as given and ends today.
				pageParams["startDate"] =SysData.MothFirstDay;
				pageParams["endDate"] = DateTime.Now.ToShortDateString();
			}
			else if (Form.Dropsjfw.Value.ToString() == "5")
			{
				// Formatting with the literal "-01-01" keeps only the current year, so parsing
				// yields January 1 of this year.
				pageParams["startDate"] = DateTime.Parse(DateTime.Now.ToString("yyyy-01-01")).ToShortDateString();
				pageParams["endDate"] = DateTime.Now.ToShortDateString();

			}

			// The mode is read from the mode control at refresh time, so a switch made earlier
			// through doRadioButtonListChange is applied again here.
			ChartMode mode = (ChartMode)this.Form.mode.Value;
			this.Form.chart.Mode = mode;
			// Dates travel as short-date strings in the current culture's format.
			this.Form.chart.Refresh(pageParams);
		}
		public void doRadioButtonListChange(object sender, EventArgs e)
		{
			// Only the display mode changes here; no parameters are rebuilt and Refresh is not
			// called.
			ChartMode mode = (ChartMode)(sender as RadioButtonList).Value;
			this.Form.chart.Mode = mode;
		}
		/// <summary>
		/// Builds the same parameter set as doChange, but also retitles the chart first.
		/// </summary>
		public void doChangeTop(object sender, EventArgs e)
		{
			var pageParams = this.Form.PageParams.Clone();
			int top = 20;
            if (Form.Top.Value != null)
                top = int.Parse(this.Form.Top.Value.ToString());
			pageParams["top"] = top;
			// The title follows the top count, so a Top value of 10 gives a title ending in TOP10.
			this.Form.chart.Title = "客户销售排行TOP" + pageParams["top"].ToString();
			string tjType = "0";
            if (Form.totalType.Value != null)
                tjType = this.Form.totalType.Value.ToString();
			if (tjType == "0")
				pageParams["tjtype"] = "0";
			else if (tjType == "1")
				pageParams["tjtype"] = "1";
            string stypeid = UserInfo.StypeID;
            if (this.Form.stypeFullName.Value != null)
            {
                stypeid = this.Form.stypeFullName.Value.ToString();
            }
            pageParams["stypeid"] = stypeid;
            if (Form.Dropsjfw.Value.ToString() == "0")
			{
				pageParams["startDate"] = DateTime.Now.ToShortDateString();
				pageParams["endDate"] = DateTime.Now.AddDays(+1).ToShortDateString();

			}
			else if (Form.Dropsjfw.Value.ToString() == "1")
			{
				pageParams["startDate"] = DateTime.Now.AddDays(-1).ToShortDateString();
				pageParams["endDate"] = DateTime.Now.AddDays(-1).ToShortDateString();

			}
			else if (Form.Dropsjfw.Value.ToString() == "2")
			{
				pageParams["startDate"] = DateTime.Now.AddDays(-6).ToShortDateString();
				pageParams["endDate"] = DateTime.Now.ToShortDateString();

			}
			else if (Form.Dropsjfw.Value.ToString() == "3")
			{
				pageParams["startDate"] = DateTime.Now.AddDays(-29).ToShortDateString();
				pageParams["endDate"] = DateTime.Now.ToShortDateString();

			}

			else if (Form.Dropsjfw.Value.ToString() == "4")
			{
				pageParams["startDate"] = SysData.MothFirstDay;
				pageParams["endDate"] = DateTime.Now.ToShortDateString();

			}
			else if (Form.Dropsjfw.Value.ToString() == "5")
			{
				pageParams["startDate"] = DateTime.Parse(DateTime.Now.ToString("yyyy-01-01")).ToShortDateString();
				pageParams["endDate"] = DateTime.Now.ToShortDateString();

			}

			ChartMode mode = (ChartMode)this.Form.mode.Value;
			this.Form.chart.Mode = mode;
			this.Form.chart.Refresh(pageParams);
		}

		/// <summary>
		/// Writes top after stypeid, unlike doChange, but the resulting parameter set is the same.
		/// </summary>
		public void dochangetime(object sender, EventArgs e)
		{
			var pageParams = this.Form.PageParams.Clone();
			string tjType = "0";
			if (this.Form.totalType.Value != null)
				tjType = this.Form.totalType.Value.ToString();
			if (tjType == "0")
				pageParams["tjtype"] = "0";
			else if (tjType == "1")
				pageParams["tjtype"] = "1";
			int top = 20;
			if (this.Form.Top.Value != null)
				top = int.Parse(this.Form.Top.Value.ToString());
            string stypeid = UserInfo.StypeID;
            if (this.Form.stypeFullName.Value != null)
            {
                stypeid = this.Form.stypeFullName.Value.ToString();
            }
            pageParams["stypeid"] = stypeid;
            pageParams["top"] = top;
			if (Form.Dropsjfw.Value.ToString() == "0")
			{
				pageParams["startDate"] = DateTime.Now.ToShortDateString();
				pageParams["endDate"] = DateTime.Now.AddDays(+1).ToShortDateString();

			}
			else if (Form.Dropsjfw.Value.ToString() == "1")
			{
				pageParams["startDate"] = DateTime.Now.AddDays(-1).ToShortDateString();
				pageParams["endDate"] = DateTime.Now.AddDays(-1).ToShortDateString();

			}
			else if (Form.Dropsjfw.Value.ToString() == "2")
			{
				pageParams["startDate"] = DateTime.Now.AddDays(-6).ToShortDateString();
				pageParams["endDate"] = DateTime.Now.ToShortDateString();

			}
			else if (Form.Dropsjfw.Value.ToString() == "3")
			{
				pageParams["startDate"] = DateTime.Now.AddDays(-29).ToShortDateString();
				pageParams["endDate"] = DateTime.Now.ToShortDateString();

			}

			else if (Form.Dropsjfw.Value.ToString() == "4")
			{
				pageParams["startDate"] = SysData.MothFirstDay;
				pageParams["endDate"] = DateTime.Now.ToShortDateString();
			}
			else if (Form.Dropsjfw.Value.ToString() == "5")
			{
				pageParams["startDate"] = DateTime.Parse(DateTime.Now.ToString("yyyy-01-01")).ToShortDateString();
				pageParams["endDate"] = DateTime.Now.ToShortDateString();

			}

			ChartMode mode = (ChartMode)this.Form.mode.Value;
			this.Form.chart.Mode = mode;
			this.Form.chart.Refresh(pageParams);
		}

		/// <summary>
		/// Builds the same parameter set as doChange.
		/// </summary>
		public void doChangestype(object sender, EventArgs e)
		{
			var pageParams = this.Form.PageParams.Clone();
			string tjType = "0";
			if (this.Form.totalType.Value != null)
				tjType = this.Form.totalType.Value.ToString();
			if (tjType == "0")
				pageParams["tjtype"] = "0";
			else if (tjType == "1")
				pageParams["tjtype"] = "1";

			int top = 20;
			if (this.Form.Top.Value != null)
				top = int.Parse(this.Form.Top.Value.ToString());
			pageParams["top"] = top;
            string stypeid = UserInfo.StypeID;
            if (this.Form.stypeFullName.Value != null)
            {
                stypeid = this.Form.stypeFullName.Value.ToString();
            }

            pageParams["stypeid"] = stypeid;
            if (Form.Dropsjfw.Value.ToString() == "0")
			{
				pageParams["startDate"] = DateTime.Now.ToShortDateString();
				pageParams["endDate"] = DateTime.Now.AddDays(+1).ToShortDateString();

			}
			else if (Form.Dropsjfw.Value.ToString() == "1")
			{
				pageParams["startDate"] = DateTime.Now.AddDays(-1).ToShortDateString();
				pageParams["endDate"] = DateTime.Now.AddDays(-1).ToShortDateString();

			}
			else if (Form.Dropsjfw.Value.ToString() == "2")
			{
				pageParams["startDate"] = DateTime.Now.AddDays(-6).ToShortDateString();
				pageParams["endDate"] = DateTime.Now.ToShortDateString();

			}
			else if (Form.Dropsjfw.Value.ToString() == "3")
			{
				pageParams["startDate"] = DateTime.Now.AddDays(-29).ToShortDateString();
				pageParams["endDate"] = DateTime.Now.ToShortDateString();

			}

			else if (Form.Dropsjfw.Value.ToString() == "4")
			{
				pageParams["startDate"] = SysData.MothFirstDay;
				pageParams["endDate"] = DateTime.Now.ToShortDateString();

			}
			else if (Form.Dropsjfw.Value.ToString() == "5")
			{
				pageParams["startDate"] = DateTime.Parse(DateTime.Now.ToString("yyyy-01-01")).ToShortDateString();
				pageParams["endDate"] = DateTime.Now.ToShortDateString();

			}

			ChartMode mode = (ChartMode)this.Form.mode.Value;
			this.Form.chart.Mode = mode;
			this.Form.chart.Refresh(pageParams);
		}
		public A8NavTopChartBaseAction(A8NavTopChartBaseForm form)
			: base(form)
		{
		}
		public A8NavTopChartBaseAction()
		{
		}

		/// <summary>
		/// Builds the form from its gaml layout file.
		/// </summary>
		protected override A8NavTopChartBaseForm CreateForm()
		{
			return GamlReader.LoadForm<A8NavTopChartBaseForm>(@"NavUrl/A8NavTopChartBase.gaml");
		}


	}
}
