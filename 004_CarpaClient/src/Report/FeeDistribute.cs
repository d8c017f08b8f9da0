/*
 * Builds a tree report of fee totals grouped one of four ways, chosen by the "mode" page parameter
 * (d, a, b or e). That mode decides the help name, the limit value, the page titles, and the table
 * and field names used for chart labels, so each switch on it must list the same four codes.
 * InitPage adds a date-range label, a chart button and a query button. The query button reopens
 * the condition dialog and, on OK, copies its parameters back and reloads the grid. The chart
 * button turns the selected row's per-item totals into one chart series.
 */
using CarpaClient.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.Collections.Generic;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient;
using System.Windows.Markup;
using CarpaClientScheme;
using System.Windows.Threading;
using ArrayList = System.Collections.ArrayList;

namespace CarpaClient.Report
{
	public class FeeDistribute : TreeReportPage<FeeDistributeServiceProxy>
	{
		/// <summary>
		/// Any mode outside the four codes, including a missing one, falls back to the main form's
		/// title.
		/// </summary>
		public override string HelpFileName()
		{
			string result = "";
			switch (PageParams.GetValue<string>("mode"))
			{
				case "d":
					result = "部门费用分布";
					break;
				case "a":
					result = "地区费用分布";
					break;
				case "b":
					result = "单位费用分布";
					break;
				case "e":
					result = "职员费用分布";
					break;
				default:
					result = MainForm.Title;
					break;
			}
			
			return result;
		}
		
		/// <summary>
		/// Gives a fixed number for each mode and 0 for any other mode. DoQueryType writes this
		/// value into MainForm.limit after the mode may have changed.
		/// </summary>
		public override int Limit()
		{
			switch (PageParams.GetValue<string>("mode"))
			{
				case "d":
					return 288;
				case "a":
					return 289;
				case "b":
					return 290;
				case "e":
					return 291;
			}
			return 0;
		}
		
        protected override IList<Column> AppendGridColumns()
		{
			MainForm.Grid.AllowSort = false;
			IList<Column> columns = new List<Column>();

			// This first column shows code and full name keyed by atypeid, and expands tree rows
			// on afullname. DoLoaded later looks up a column named atypeid_afullname to keep it
			// from being hidden.
			XWBaseInfoColumn xwb = (XWBaseInfoColumn)HHColumn.AtypeColumn("ausercode,afullname", "", "atypeid", true, true );
			xwb.RowExpandField = "afullname";
			columns.Add(xwb);

			// The amount column sits under a parent header so the grid shows a grouped caption
			// above it.
			Column column = new Column() { Caption = "合计",ColumnName="Customer"};
			Column totalColumn = HHColumn.TotalColumn("金额", "total", true, true);
			column.Children.Add(totalColumn);
			columns.Add(column);

			return columns;

		}
		
		protected override void InitPage()
		{

			// Stays empty for an unknown mode, so the form title and page title are then blank.
			string message = string.Empty;

            //左1
            HSpacer hspacer = new HSpacer();
            hspacer.Width = 10;
            MainForm.FirstLeft.Items.Insert(0, hspacer);

			switch (PageParams.GetValue<string>("mode"))
			{
				case "d":
					message = "部门费用分布表";
					break;
				case "a":
					message = "地区费用分布表";
					break;
				case "b":
					message = "单位费用分布表";
					break;
				case "e":
					message = "职员费用分布表";
					break;
				default:
					break;
			}
			this.Form.Title = message;

			MainForm.PageTitle.Text = message;
			MainForm.Grid.ShowFooter = false;
			MainForm.Grid.AllowExpression = false;

            //增加带条件
            HSpacer hspacer2 = new HSpacer();
            hspacer2.Width = 10;
            MainForm.SecondLeft.Items.Add(hspacer2);
            Galbenia.Windows.Controls.Label label = new Galbenia.Windows.Controls.Label() { Name = "QueryTime", Text="查询时间：" };
            label.Text+= PageParams.GetValue<string>("begindate");
            label.Text += " 至 ";
            label.Text += PageParams.GetValue<string>("enddate");
            MainForm.Controls.Add(label);
            MainForm.SecondLeft.Items.Add(label);

			//图形对比
			Galbenia.Windows.Controls.Button graphCompareButton = new Galbenia.Windows.Controls.Button();
			graphCompareButton.Text = "图形对比";
            graphCompareButton.Name = "ConditionQuery";
			graphCompareButton.Click += new EventHandler(DoGraphCompare);
			MainForm.Controls.Add(graphCompareButton);
            MainForm.BottomFirst.Items.Add(graphCompareButton);
            
            // The bottom bar is sized from the host width minus a 30-unit margin, so it tracks the
            // application window size at the time the page starts.
            MainForm.BottomFirst.Width = UIUtils.ApplicationHostSize.Width - 30;
            MainForm.BottomFirst.ShowBorder = true;
            MainForm.SecondGridSpace.IsVisible = false;
            MainForm.FeeVs.IsVisible = false;

            //增加间距
            VSpacer vs = new VSpacer();
            vs.Height = 25;
            MainForm.BottomFirst.Items.Add(vs);

            //查询条件
            Galbenia.Windows.Controls.Button queryType = new Galbenia.Windows.Controls.Button();
            queryType.Text = "查询条件";
            queryType.Name = "QueryType";
            queryType.Click += new EventHandler(DoQueryType);
            MainForm.Controls.Add(queryType);
            MainForm.BottomLeft.Items.Add(queryType);

			// The hide lock is set in the grid's Loaded handler, not here.
			MainForm.Grid.Loaded += new RoutedEventHandler(DoLoaded);
            //service不能应用分组功能
            MainForm.Grid.AllowBaseInfoFilter = false;
		}
		
		internal void DoGraphCompare(object sender, EventArgs e)
		{
			// A SelectedRowIndex of -1 means no row is selected, and rowData below is read only
			// after this check.
			UIUtils.CheckError(MainForm.Grid.SelectedRowIndex == -1, "没有记录，不能显示图形对比。");

			IHashObject rowData = MainForm.Grid.SelectedRowData;

			//判断是否有权限
			if (!LimitUtils.Limit(316, OperatorLimit.Query, 1))
			{
				return;
			}

            ChartShowAction chartAction = new ChartShowAction();
            chartAction.Title = "图形对比";
            chartAction.Form.LabTitle.IsVisible = false;
            
			// The chart receives a list holding one hash. Its "title" key is the series label, and
			// each other key is a category label mapped to that row's amount.
			System.Collections.IList data = new ArrayList();
			IHashObject hash = new HashObject();
			hash["title"] = "金额";
            foreach (string key in rowData.Keys)
            {                
                // Only keys containing "Total", without the total caption, and longer than five
                // characters are used. The length test keeps Substring(6) in range. For example,
                // "Total_42" passes and yields "42", while a key exactly six long yields an empty
                // id.
                if (key.Contains("Total") && !key.Contains("合计") &&key.Length > 5)
                {
                    // The id after the sixth character is resolved to a display name through the
                    // base-info cache. GetKeyValue picks the table (TN) and name field (FN) from
                    // the current mode.
                    string title = (AppUtilsClient.GetBaseInfoCacheKeyValue(GetKeyValue("TN"), key.Substring(6, key.Length - 6), GetKeyValue("FN"))).ToString();
                    hash[title] = rowData.GetValue<decimal>(key);
                }
            }
			data.Add(hash);
			
            chartAction.ChartDataSource = data;
			chartAction.ExecuteModal();
		}
		
		internal void DoQueryType(object sender, EventArgs e)
		{
            FeeDistributeQueryAction action = new FeeDistributeQueryAction();
            action.PageParams["mode"] = PageParams.GetValue<string>("mode");
            action.Form.Ok+=new EventHandler<System.ComponentModel.CancelEventArgs>((sender1,e1)=>
                {
                    // Parameters are copied first, so the title switch and Limit() below see the
                    // mode chosen in the dialog. An unknown mode leaves the previous title in
                    // place.
                    action.PageParams.CopyTo(this.PageParams);
                    switch (PageParams.GetValue<string>("mode"))
                    {
                        case "d":
                            this.Form.Title = "部门费用分布表";
                            break;
                        case "a":
                            this.Form.Title = "地区费用分布表";
                            break;
                        case "b":
                            this.Form.Title = "单位费用分布表";
                            break;
                        case "e":
                            this.Form.Title = "职员费用分布表";
                            break;
                        default:
                            break;
                    }
                    MainForm.limit.Value = Limit();
                    MainForm.PageTitle.Text = Form.Title;
                    MainForm.PrintReport.ReportName = Form.Title;
                    // Expanded-row state is cleared before the pager reloads with the new
                    // parameters, so expansions from the old query don't carry over to the new
                    // rows.
                    MainForm.Grid.ClearRowsExpandInfo();
                    MainForm.Grid.Pager.Refresh(this.PageParams);
                });
            action.ExecuteModal();
		}

		internal void DoLoaded(object sender, EventArgs e)
		{
            MainForm.Grid.FindColumn("atypeid_afullname").AllowHide = false;
		}

		internal string GetKeyValue(string typename)
		{
            string result = string.Empty;

            // Returns an empty string when typename is neither "TN" nor "FN", or when the mode is
            // not one of the four codes.
            if (typename == "TN")
            {
                switch (PageParams.GetValue<string>("mode"))
                {
                    case "d":
                        result = "dtype"; break;
                    case "a":
                        result = "rtype"; break;
                    case "b":
                        result = "btype"; break;
                    case "e":
                        result = "etype"; break;
                    
                }
            }

            if (typename == "FN")
            {
                switch (PageParams.GetValue<string>("mode"))
                {
                    case "d":
                        result = "dfullname"; break;
                    case "a":
                        result = "rfullname"; break;
                    case "b":
                        result = "bfullname"; break;
                    case "e":
                        result = "efullname"; break;

                }
            }

            return result;
		}
	}
}
