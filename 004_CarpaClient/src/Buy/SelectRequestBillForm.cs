/*
 * Binds this form's named controls to fields and routes their events to handlers on its
 * SelectRequestBillAction. InitializeAction first looks up each control by its name string with
 * GetControl, then casts this.Action and subscribes the handlers: form load, query click, grid1
 * after data bind, a change handler for each grid's multi-select column, and a confirm click on
 * the "__button1" button. The two multi-select columns and that button are held only in locals, so
 * after this method they are reached only through their attached handlers.
 */
using System; 
using System.Windows; 
using System.Windows.Controls; 
using System.Windows.Ink; 
using System.Windows.Media.Animation; 
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;



namespace CarpaClient.Buy
{
	public class SelectRequestBillForm : Form {	
	
	    internal HiddenField SelectedItems;
	    internal HiddenField BillType;
	    internal HiddenField gridtype;
	    internal HiddenField canedit;
	    internal HiddenField sfullname;
	    internal DateEdit startdate;
	    internal DateEdit enddate;
	    internal DateEdit RequestDate;
	    internal XWSelectorEdit stypeFullName;
	    internal TextEdit billcode;
	    internal XWSelectorEdit Btype;
	    internal Galbenia.Windows.Controls.Button btnQuery;
	    internal XWGrid grid1;
	    internal XWGrid grid2;
	
		protected override void InitializeAction() {
			this.SelectedItems = this.GetControl<HiddenField>(@"SelectedItems");
			this.BillType = this.GetControl<HiddenField>(@"BillType");
			this.gridtype = this.GetControl<HiddenField>(@"gridtype");
			this.canedit = this.GetControl<HiddenField>(@"canedit");
			this.sfullname = this.GetControl<HiddenField>(@"sfullname");
			this.startdate = this.GetControl<DateEdit>(@"startdate");
			this.enddate = this.GetControl<DateEdit>(@"enddate");
			this.RequestDate = this.GetControl<DateEdit>(@"RequestDate");
			this.stypeFullName = this.GetControl<XWSelectorEdit>(@"stypeFullName");
			this.billcode = this.GetControl<TextEdit>(@"billcode");
			this.Btype = this.GetControl<XWSelectorEdit>(@"Btype");
			this.btnQuery = this.GetControl<Galbenia.Windows.Controls.Button>(@"btnQuery");
			this.grid1 = this.GetControl<XWGrid>(@"grid1");
			// Each grid's multi-select column is fetched by its own name string and kept local
			// just long enough to attach its Change handler below.
			Galbenia.Windows.Controls.MultiSelectColumn grid1____卍grid1卍multiSelectColumn1____卍__ = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>(@"__卍grid1卍multiSelectColumn1");
			this.grid2 = this.GetControl<XWGrid>(@"grid2");
			Galbenia.Windows.Controls.MultiSelectColumn grid2____卍grid2卍multiSelectColumn1____卍__ = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>(@"__卍grid2卍multiSelectColumn1");
			Galbenia.Windows.Controls.Button __button1__ = this.GetControl<Galbenia.Windows.Controls.Button>(@"__button1");
			
            // The cast throws InvalidCastException if Action is any other type; it comes after the
            // lookups because every subscription below uses the fetched instances.
            var myAction = (SelectRequestBillAction)this.Action;
            this.Loaded += new System.EventHandler(myAction.doFormLoaded);
		    this.btnQuery.Click += new System.EventHandler(myAction.doQuery);
		    // Only grid1 gets an after-data-bind handler; grid2 has none.
		    this.grid1.AfterDataBind += new EventHandler(myAction.doGridAfterDataBind);
		    grid1____卍grid1卍multiSelectColumn1____卍__.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(myAction.doChkChecked);
		    // grid2's column change goes to doCheckBox, while grid1's goes to doChkChecked.
		    grid2____卍grid2卍multiSelectColumn1____卍__.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(myAction.doCheckBox);
		    __button1__.Click += new System.EventHandler(myAction.doConfirm);
		}
	
	
	}
}
