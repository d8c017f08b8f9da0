/*
 * Shows one employee's receivable and payable amounts per unit as a flat list with no tree, for
 * the employee whose id comes in the "etypeid" page parameter. InitPage builds a label with that
 * employee's full name from the base-info cache and hides the tree. Distributing is enabled on the
 * grid once it has loaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;

using Galbenia.Windows.Controls;

using CarpaClient.Report;

using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaClient.Common;
using CarpaClient;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using CarpaServer.Proxy;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using Galbenia.Windows.Common;

namespace CarpaClient.Report {
	public class TListArApEtype : ReportPage<TListArApEtypeServiceProxy> {
		public override void Initialize() {
			base.Initialize();
			// Always list mode; the tree panel is also hidden in InitPage.
			base.MainAction.isTree = false;
			this.MainForm.Grid.ConfigID = 349;
		}

		public override string HelpFileName() { 
			return "职员应收应付";    
		}

		public override int Limit() {
			int result = 0;
			
			result = 270;

			return result;
		}

		protected override IList<Column> AppendGridColumns() {

			this.Initialize();
			
			IList<Column> columns = new List<Column>();
				
			columns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
			columns.Add(HHColumn.TotalColumn("金额", "total", true, true));
				
			return columns;
		}

		internal void DoLoaded(object sender, EventArgs e) {
			this.MainForm.Grid.AllowDistributing = true;
		}
		protected override void InitPage() {
			this.Form.Title = "职员应收应付详情";
			this.MainForm.PageTitle.Text = this.Form.Title;

			TextLabel theLable = new TextLabel();
			theLable.Name = "TheLable";
			theLable.Width = 150;
			this.MainForm.Controls.Add(theLable);
			this.MainForm.SecondLeft.Items.Add(theLable);

			theLable.Label = "内部职员:";
			// Needs "etypeid" in PageParams before InitPage runs, because its value is the cache
			// lookup key.
			theLable.Text = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", this.PageParams["etypeid"].ToString(), "efullname").ToString();

			this.MainForm.BaseInfoTreeView.IsVisible = false;
			this.MainForm.BaseInfoTreeSpacer.IsVisible = false;
			// AllowDistributing is set only after the grid raises Loaded, not during page setup.
			this.MainForm.Grid.Loaded += new System.Windows.RoutedEventHandler(DoLoaded);
		}

	}
}
