/*
 * Binds two grids and two buttons, and routes three column edits and the OK click to a
 * StockFingerStarBaseNAction.
 */
namespace CarpaClient.Service
{
	using System;
	using Carpa;
	using Carpa.Collections;
	using Galbenia.Windows.Controls;
	
	public partial class StockFingerStarBaseNForm : Form
	{
		internal XWGrid grid1;
		internal XWGrid grid2;
		internal Button btnOk;
		internal CloseButton btnc;
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.grid1 = this.GetControl<XWGrid>("grid1");
			// The column objects stay in locals, and each name includes its owning grid, grid1 or
			// grid2.
			XWNumberColumn __卍grid1卍xWNumberColumn1 = this.GetControl<XWNumberColumn>("__卍grid1卍xWNumberColumn1");
			XWNumberColumn __卍grid1卍xWNumberColumn2 = this.GetControl<XWNumberColumn>("__卍grid1卍xWNumberColumn2");
			this.grid2 = this.GetControl<XWGrid>("grid2");
			XWNumberColumn __卍grid2卍xWNumberColumn1 = this.GetControl<XWNumberColumn>("__卍grid2卍xWNumberColumn1");
			this.btnOk = this.GetControl<Button>("btnOk");
			this.btnc = this.GetControl<CloseButton>("btnc");
			StockFingerStarBaseNAction action = ((StockFingerStarBaseNAction)(this.Action));
			// Both grid1 number columns share CalcTotal, while grid2's column uses CalcNqty; btnc
			// gets no handler here.
			__卍grid1卍xWNumberColumn1.Change += action.CalcTotal;
			__卍grid1卍xWNumberColumn2.Change += action.CalcTotal;
			__卍grid2卍xWNumberColumn1.Change += action.CalcNqty;
			btnOk.Click += action.btnOkClick;
		}
	}
}
