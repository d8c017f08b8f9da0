/*
 * Binds a form made of header editors, an editable grid and an expandable panel, then routes their
 * edits to the action. A change to the header qty goes to doChangeQtyTotal, while the grid's two
 * number columns report per-row changes to doChangeQty and doChangeNQty. Deleting a row calls
 * doAfterRowDelete and moving the selection calls OnGridSelectionChanged. The selector column
 * supplies its display text through OnGetDisplayText and reacts to Enter through OnEnterPress.
 * btnSerial calls DoEditSerial and btnOk calls doSave.
 */
using SelneFen.Repair;
namespace CarpaClient.Repair
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	
	public class WxStockInitEditGridForm : global::Galbenia.Windows.Controls.Form
	{
		
		/// <summary>
		/// The hidden fields from PTypeId through rate have no visible editor and no handler
		/// attached in this form; they only hold values.
		/// </summary>
		internal global::Galbenia.Windows.Controls.HiddenField PTypeId;
		
		internal global::Galbenia.Windows.Controls.HiddenField KTypeId;
		
		internal global::Galbenia.Windows.Controls.HiddenField SerialBitLength;
		
		internal global::Galbenia.Windows.Controls.HiddenField IfSerial;
		
		internal global::Galbenia.Windows.Controls.HiddenField rate;
		
		internal global::Galbenia.Windows.Controls.TextEdit FullName;
		
		internal global::Galbenia.Windows.Controls.NumberEdit qty;
		
		internal global::Galbenia.Windows.Controls.HPanel nunitPanel;
		
		internal global::Galbenia.Windows.Controls.TextEdit nunit;
		
		internal global::Galbenia.Windows.Controls.NumberEdit nqty;
		
		internal global::Galbenia.Windows.Controls.XWGrid grid;
		
		internal global::Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
		
		internal global::Galbenia.Windows.Controls.Run SerialPanelRunner;
		
		internal global::Galbenia.Windows.Controls.Button btnSerial;
		
		internal global::Galbenia.Windows.Controls.Button btnOk;
		
		#region InitializeComponent
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() 
		{
			this.PTypeId = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("PTypeId");
			this.KTypeId = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("KTypeId");
			this.SerialBitLength = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("SerialBitLength");
			this.IfSerial = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("IfSerial");
			this.rate = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("rate");
			this.FullName = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("FullName");
			this.qty = this.GetControl<global::Galbenia.Windows.Controls.NumberEdit>("qty");
			this.nunitPanel = this.GetControl<global::Galbenia.Windows.Controls.HPanel>("nunitPanel");
			this.nunit = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("nunit");
			this.nqty = this.GetControl<global::Galbenia.Windows.Controls.NumberEdit>("nqty");
			this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			// Grid columns have no fields. They are looked up by composite names that embed the
			// owning grid's name, and they live only in locals used for the subscriptions below.
			// If a column's name changes in the layout, this lookup string must change with it.
			global::Galbenia.Windows.Controls.XWNumberColumn qty1 = this.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn1");
			global::Galbenia.Windows.Controls.XWNumberColumn nqty1 = this.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn2");
			global::Galbenia.Windows.Controls.SelectorColumn STypeFullname = this.GetControl<global::Galbenia.Windows.Controls.SelectorColumn>("__卍grid卍selectorColumn1");
			this.SerialPanel = this.GetControl<global::Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
			this.SerialPanelRunner = this.GetControl<global::Galbenia.Windows.Controls.Run>("SerialPanelRunner");
			this.btnSerial = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnSerial");
			this.btnOk = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnOk");
			// The action cast runs before any subscription, so a form paired with an action other
			// than WxStockInitEditGridAction throws here with no handlers attached.
			WxStockInitEditGridAction action = ((WxStockInitEditGridAction)(this.Action));
			((global::Galbenia.Windows.Controls.EditBase)(this.qty)).Change += new System.EventHandler(action.doChangeQtyTotal);
			((global::Galbenia.Windows.Controls.DataGrid)(this.grid)).RowDeleted += new System.EventHandler(action.doAfterRowDelete);
			((global::Galbenia.Windows.Controls.DataGrid)(this.grid)).SelectionChanged += new System.EventHandler(action.OnGridSelectionChanged);
			((global::Galbenia.Windows.Controls.Column)(qty1)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChangeQty);
			((global::Galbenia.Windows.Controls.Column)(nqty1)).Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChangeNQty);
			((global::Galbenia.Windows.Controls.TextColumnBase)(STypeFullname)).GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.OnGetDisplayText);
			// EnterPress is taken as declared on SelectorColumn itself, with
			// SelectorEnterPressEventArgs, unlike the neighbouring subscriptions, which cast to a
			// base type first.
			STypeFullname.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorEnterPressEventArgs>(action.OnEnterPress);
			((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnSerial)).Click += new System.EventHandler(action.DoEditSerial);
			((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnOk)).Click += new System.EventHandler(action.doSave);
		}

		#endregion
	}
}
