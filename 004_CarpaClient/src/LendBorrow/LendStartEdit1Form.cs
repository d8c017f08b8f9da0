/*
 * Binds a form that has two grids, grid with BorrowSerialPanel and LendGrid with LendSerialPanel,
 * to a LendStartEdit1Action. Each grid gets the same hooks. A selection change calls DoLoadSerial,
 * a change in either of its two number columns calls CalcNqty, and its selector column passes
 * Enter presses to OnEnterPress and display-text requests to OnGetDisplayText. Because both grids
 * share these handler methods, a single change to one of them affects both grids. The grids,
 * panels, runners and OK button are internal fields, while the columns are only held as locals for
 * wiring.
 */
namespace CarpaClient.LendBorrow
{
	using System.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	using Carpa;
	using CarpaClient.Utils;
	
	public class LendStartEdit1Form : Form
	{
        internal XWGrid grid;
        internal ExpandablePageControl BorrowSerialPanel;
        internal Run BorrowSerialPanelRunner;
        internal XWGrid LendGrid;
        internal ExpandablePageControl LendSerialPanel;
        internal Run LendSerialPanelRunner;
        internal Button btnOk;
        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            // Each column name embeds its grid's name, so the columns of grid and LendGrid, which
            // share the same suffixes, are looked up as distinct controls.
            XWNumberColumn xWNumberColumn1 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn1");
            XWNumberColumn xWNumberColumn2 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn2");
            SelectorColumn selectorColumn1 = GetControl<SelectorColumn>("__卍grid卍selectorColumn1");
            BorrowSerialPanel = GetControl<ExpandablePageControl>("BorrowSerialPanel");
            BorrowSerialPanelRunner = GetControl<Run>("BorrowSerialPanelRunner");
            LendGrid = GetControl<XWGrid>("LendGrid");
            XWNumberColumn xWNumberColumn3 = GetControl<XWNumberColumn>("__卍LendGrid卍xWNumberColumn1");
            XWNumberColumn xWNumberColumn4 = GetControl<XWNumberColumn>("__卍LendGrid卍xWNumberColumn2");
            SelectorColumn selectorColumn2 = GetControl<SelectorColumn>("__卍LendGrid卍selectorColumn1");
            LendSerialPanel = GetControl<ExpandablePageControl>("LendSerialPanel");
            LendSerialPanelRunner = GetControl<Run>("LendSerialPanelRunner");
            btnOk = GetControl<Button>("btnOk");
            LendStartEdit1Action actionInstance = (LendStartEdit1Action)Action;
            grid.SelectionChanged += actionInstance.DoLoadSerial;
            // A change in either number column triggers CalcNqty.
            xWNumberColumn1.Change += actionInstance.CalcNqty;
            xWNumberColumn2.Change += actionInstance.CalcNqty;
            selectorColumn1.EnterPress += actionInstance.OnEnterPress;
            selectorColumn1.GetDisplayText += actionInstance.OnGetDisplayText;
            // LendGrid is wired exactly like grid, using the same handler methods.
            LendGrid.SelectionChanged += actionInstance.DoLoadSerial;
            xWNumberColumn3.Change += actionInstance.CalcNqty;
            xWNumberColumn4.Change += actionInstance.CalcNqty;
            selectorColumn2.EnterPress += actionInstance.OnEnterPress;
            selectorColumn2.GetDisplayText += actionInstance.OnGetDisplayText;
            btnOk.Click += actionInstance.btnOkClick;
			
        }
	}
}
