/*
 * Connects a bar-code list form to BarCodeAction. InitializeAction fetches the grid, a spacer and
 * six buttons by name into internal fields, casts Action once, and then subscribes the grid's row
 * events and each button's Click to its own action method. No handler is shared between two
 * events.
 */
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Stock
{
	public class BarCodeForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWGrid Grid;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		internal Galbenia.Windows.Controls.Button btnAdd;
		internal Galbenia.Windows.Controls.Button btnModify;
		internal Galbenia.Windows.Controls.Button btnSetDefault;
		internal Galbenia.Windows.Controls.Button btnStart;
		internal Galbenia.Windows.Controls.Button btnStop;
		internal Galbenia.Windows.Controls.Button btnShowStop;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			Grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
			printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			btnAdd = base.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
			btnModify = base.GetControl<Galbenia.Windows.Controls.Button>("btnModify");
			btnSetDefault = base.GetControl<Galbenia.Windows.Controls.Button>("btnSetDefault");
			btnStart = base.GetControl<Galbenia.Windows.Controls.Button>("btnStart");
			btnStop = base.GetControl<Galbenia.Windows.Controls.Button>("btnStop");
			btnShowStop = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowStop");
			// Every field is assigned before this cast, so the fields are already set when any
			// handler attached below runs. If Action is another type, this line throws and no
			// handler is attached.
			BarCodeAction formAction = (BarCodeAction)Action;
			Grid.RowDoubleClick += formAction.rowDoubleClick;
			Grid.RowRendering += formAction.doRowRending;
			btnAdd.Click += formAction.doAdd;
			btnModify.Click += formAction.doMotify;
			btnSetDefault.Click += formAction.btnSetDefault;
			// The last three buttons subscribe action methods with the same names as their fields,
			// btnStart, btnStop and btnShowStop.
			btnStart.Click += formAction.btnStart;
			btnStop.Click += formAction.btnStop;
			btnShowStop.Click += formAction.btnShowStop;
		}
	}
}
