/*
 * Backs a page that shows two stock grids, an outgoing grid (gridout) and an incoming grid
 * (gridin), and wires the form's grid events to this action. Initialize reads the page parameters
 * once and can lock the outgoing bqty column. The summary handlers add up bqty over each grid's
 * saved rows and put the total into that column's footer. Editing is blocked for rows that carry
 * no typeid, and a few quantity columns are drawn in blue.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Visifire.Charts;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Silverlight;
using CarpaClient.Plug;
using Proxy = CarpaServer.Common.Proxy;
using CarpaClient.Attendance;

namespace CarpaClient.Common
{
    public partial class ShowDoubleGridStockInTimeAction : Galbenia.Windows.Controls.PageAction<CarpaClient.Common.ShowDoubleGridStockInTimeForm, Proxy.ShowDoubleGridStockInTimeServiceProxy>
    {
		public override void Initialize()
		{
			base.Initialize();
			// The string must equal "true" exactly. Any other value, or a missing one, leaves bqty
			// editable in the outgoing grid. The incoming grid is never locked here.
			if(this.PageParams.GetValue<string>("isomerism") == "true")
			{
				this.Form.gridout.FindColumn("bqty").IsReadOnly = true;
			}
		}


		public void doCellRendering(object sender,DataGridCellRenderingEventArgs e)
		{
			IHashObject data = (IHashObject)e.RowData;
			
			
			// Only these four quantity fields get blue text. Other cells keep the default color,
			// and the row data read above is not used for this choice.
			if(e.Column.DataField == "qty" || e.Column.DataField == "factqty" ||e.Column.DataField == "kfhqty" ||e.Column.DataField == "salecanqty" )
			{
				e.TextColor = "blue";
			}
		}	
		    	
	
		public void DoOk(object sender, EventArgs e)
		{
			
			this.Form.DoOk();
		
		}
		
		public void doGridCellBeginEdit(object sender,DataGridCellBeginEditEventArgs e)
		{
		   IHashObject data = (HashObject)e.RowData;
		   // A null row, or a row without a typeid key, cancels the edit before it starts, so
		   // placeholder or empty rows cannot be typed into.
		   if(data==null||!data.ContainsKey("typeid"))
		   {
		   
		   
		   	 e.Cancel = true;
		   }
		}
		public void doQtyChange(object sender, ColumnChangeEventArgs e)
		{
			// The row is taken from the grid's current selection, not from the event args. The
			// row's own data is then written straight back through ModifyRowData, which re-applies
			// that row to the grid after a column change.
			Galbenia.Windows.Controls.DataGrid ownergrid = ((Column)sender).OwningGrid;
			
			int currRow = ownergrid.SelectedRowIndex;//获得当前行
			IHashObject dwdata = ownergrid.GetRowData(currRow);
				
				ownergrid.ModifyRowData(currRow, (object)dwdata,true);
			
		
		}

		internal void doGridOutSummaryLoaded(object sender, EventArgs e)
		{
			// The total starts at 0, so an empty grid shows 0 in the footer. With rows whose bqty
			// are 2, 3.5 and 4, the footer shows 9.5.
			decimal? bqty = 0m;
			foreach(IHashObject o in this.Form.gridout.SaveData())
			{
				bqty = bqty + o.GetValue<decimal>("bqty");
			}
			this.Form.gridout.FindColumn("bqty").SummaryValue = bqty;
		}

		internal void doGridInSummaryLoaded(object sender, EventArgs e)
		{
			// Same summation as the outgoing grid, applied to gridin's saved rows.
			decimal? bqty = 0m;
			foreach(IHashObject o in this.Form.gridin.SaveData())
			{
				bqty = bqty + o.GetValue<decimal>("bqty");
			}
			this.Form.gridin.FindColumn("bqty").SummaryValue = bqty;
		}
	   
		
        public ShowDoubleGridStockInTimeAction(CarpaClient.Common.ShowDoubleGridStockInTimeForm form) : base(form) { }

        public ShowDoubleGridStockInTimeAction() { }

        protected override CarpaClient.Common.ShowDoubleGridStockInTimeForm CreateForm()
        {
            // The form layout comes from this gaml path, and the Form's controls such as gridout
            // and gridin are defined there.
            return GamlReader.LoadForm<CarpaClient.Common.ShowDoubleGridStockInTimeForm>("Common/ShowDoubleGridStockInTime.gaml");
        }
    }
}
