/*
 * Builds the form for CombinationProductSetBillAction. It fetches six hidden fields, a panel, a
 * menu button with a popup menu and a print-record item, and the header editors. It also fetches
 * an FXGrid with five typed detail columns, plus print, save, audit and close buttons. The header
 * product selector, Enter in the summary, grid cell editing, the detail columns and the save and
 * audit buttons are wired to the action. Two selector columns share OnDetailPtypeChanged and three
 * number columns share OnDetailNumberChanged, so each handler sees changes from several columns
 * through one entry point.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient;
using Galbenia.Windows.Controls;
using Carpa;
using CommonAttribute;
using CarpaClient.Controls;

namespace CarpaClient.Sale
{
	public class CombinationProductSetBillForm : Form 	{
		/// <summary>
		/// The hidden fields, otherpanel, price, barcode and combinationproductunitname are only
		/// looked up and stored, with no handler in this class.
		/// </summary>
		internal HiddenField IsStop;
		internal HiddenField IsCheck;
		internal HiddenField combinationproductunit;
		internal HiddenField combinationproductid;
		internal HiddenField BillType; 
		internal HiddenField BillNumberId; 
		internal HPanel otherpanel;
		internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
		internal PopupMenu pmDropDown;
		internal MenuItem btnPrintRecord;
		internal XWSelectorEdit combinationptypeid;
		internal XWSelectorEdit Employee;
		internal XWSelectorEdit Department;
		internal TextEdit barcode;
		internal XWSelectorEdit Summary;
		internal NumberEdit price;
		internal TextEdit combinationproductunitname;
		internal FXGrid Grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Button BtnSave;
		internal Button BtnAudit;
		internal CloseButton btnClose;
		protected override void InitializeAction()
		{
			this.IsStop = base.GetControl<HiddenField>("IsStop");
			this.IsCheck = base.GetControl<HiddenField>("IsCheck");
			this.combinationproductunit = base.GetControl<HiddenField>("combinationproductunit");
			this.combinationproductid = base.GetControl<HiddenField>("combinationproductid");
			this.BillType = base.GetControl<HiddenField>("BillType");
			this.BillNumberId = base.GetControl<HiddenField>("BillNumberId");
			this.otherpanel = base.GetControl<HPanel>("otherpanel");
			this.BillAssistant = base.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
			this.pmDropDown = base.GetControl<PopupMenu>("pmDropDown");
			this.btnPrintRecord = base.GetControl<MenuItem>("btnPrintRecord");
			this.combinationptypeid = base.GetControl<XWSelectorEdit>("combinationptypeid");
			this.Employee = base.GetControl<XWSelectorEdit>("Employee");
			this.Department = base.GetControl<XWSelectorEdit>("Department");
			this.barcode = base.GetControl<TextEdit>("barcode");
			this.Summary = base.GetControl<XWSelectorEdit>("Summary");
			this.price = base.GetControl<NumberEdit>("price");
			this.combinationproductunitname = base.GetControl<TextEdit>("combinationproductunitname");
			this.Grid = base.GetControl<FXGrid>("Grid");
			// Detail columns are fetched by key and kept as locals. Only their Change events are
			// used.
			XWSelectorColumn selectorColumn1 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
			XWSelectorColumn selectorColumn2 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
			XWNumberColumn numberColumn1 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
			XWNumberColumn numberColumn2 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
			XWNumberColumn numberColumn3 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
			// btnPrint and btnClose are stored but get no handler in this class.
			this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.BtnSave = base.GetControl<Button>("BtnSave");
			this.BtnAudit = base.GetControl<Button>("BtnAudit");
			this.btnClose = base.GetControl<CloseButton>("btnClose");
			var ac = (CombinationProductSetBillAction)this.Action;
			// The click on btnPrintRecord runs dobtnPrintRecord. BillAssistant and pmDropDown
			// themselves get no handler here.
			this.btnPrintRecord.Click += new EventHandler(ac.dobtnPrintRecord);
			this.combinationptypeid.Change += new EventHandler(ac.OnCombinationProductChanged);
			this.Summary.EnterPress += new EventHandler<EnterPressEventArgs>(ac.OnSummaryEnterPress);
			// OnCellBeginEdit receives a DataGridCellBeginEditEventArgs for each cell in Grid that
			// begins editing.
			this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(ac.OnCellBeginEdit);
			// Both selector columns share OnDetailPtypeChanged, so the handler has to use the
			// sender or the ColumnChangeEventArgs if it needs to know which column changed.
			selectorColumn1.Change += new EventHandler<ColumnChangeEventArgs>(ac.OnDetailPtypeChanged);
			selectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(ac.OnDetailPtypeChanged);
			// The three number columns share OnDetailNumberChanged, so an edit in any of them goes
			// through the same handler. Any step specific to one column must branch inside it.
			numberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(ac.OnDetailNumberChanged);
			numberColumn2.Change += new EventHandler<ColumnChangeEventArgs>(ac.OnDetailNumberChanged);
			numberColumn3.Change += new EventHandler<ColumnChangeEventArgs>(ac.OnDetailNumberChanged);
			// Saving and auditing use separate handlers: BtnSave runs Save and BtnAudit runs
			// AuditSave.
			this.BtnSave.Click += new EventHandler(ac.Save);
			this.BtnAudit.Click += new EventHandler(ac.AuditSave);
		}
	}
}
