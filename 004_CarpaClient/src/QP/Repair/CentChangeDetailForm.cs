/*
 * Binds the grid, hint label and print spacer of a points exchange detail form to fields and
 * routes grid events to CentChangeDetailAction.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Carpa.Silverlight;

namespace CarpaClient.QP.Repair
{
	///<remarks>
	///窗体：积分换存明细查询
	///</remarks>
	public class CentChangeDetailForm : Form
	{
		internal TextLabel hint;
		internal XWGrid grid;
		internal HSpacer printPannel;

		protected override void InitializeAction()
		{ 
			hint = GetControl<TextLabel>( "hint" );
			grid = GetControl<XWGrid>( "grid" );
			printPannel = GetControl<HSpacer>( "printPannel" );
			Button __clickShowBill = GetControl<Button>( "__button1" );
			CentChangeDetailAction action = (CentChangeDetailAction)Action;
			grid.RowMouseEnter+=new EventHandler<DataGridRowMouseEnterEventArgs>( action.doRowMouseEnter );
			// Double-clicking a row and clicking the generated button both call doShowBill, so the
			// two ways of opening a bill share one path.
			grid.RowDoubleClick+=new EventHandler( action.doShowBill );
			__clickShowBill.Click+=new EventHandler( action.doShowBill );
		}
	}
}
