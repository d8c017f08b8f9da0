/*
 * A tree report page whose grid has a product-type column that expands rows by pfullname, followed
 * by quantity and amount columns, with the pager set to show all rows.
 */
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Windows;
using System.Collections.Generic;
using CarpaServer.Report.Proxy;
using CarpaClientScheme.Report;

namespace CarpaClient.Report
{
	public class TreeTestReport:TreeReportPage<TreeTestReportServiceProxy>
	{
		
		public TreeTestReport():base(){}
		
		protected override IList<Column> AppendGridColumns()
		{
			// The cast goes through object so it compiles whatever PtypeColumn is declared to
			// return; it throws at runtime if the returned column is not an XWBaseInfoColumn.
			var ptypeColumn=(XWBaseInfoColumn)(object)CarpaClient.Common.HHColumn.PtypeColumn("pusercode,pfullname","","ptypeid",true,true,"*@#$%8",false);
			ptypeColumn.RowExpandField="pfullname";
			var cols=new List<Column>(){
				ptypeColumn
				,
				CarpaClient.Common.HHColumn.QtyColumn("数量","qty",true,true)
				,
				CarpaClient.Common.HHColumn.TotalColumn("金额","total",true,true)
				
			};
			return cols;
		}

        protected override void InitPage()
        {
            this.MainForm.Grid.PagerShowAll = true;
        }
	}
}
