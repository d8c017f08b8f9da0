/*
 * Connects a grid-based list form to VipSpXxSetListAction. InitializeAction looks up the grid,
 * print and layer buttons and four action buttons by name. It then attaches hover, double click
 * and selection events on the grid, and Click on the action buttons, to the action. The print and
 * layer buttons are stored but get no handler here.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Sale;
using Galbenia.Windows.Controls;
namespace CarpaClient.Nvip
{
	public class VipSpXxSetListForm : Galbenia.Windows.Controls.Form
	{
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        internal Galbenia.Windows.Controls.Button showmod;
        internal Galbenia.Windows.Controls.Button BatchModify;

        [System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            printPannel = GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            btnPre = GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            btnNext = GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            // The buttons named __button1 and __button2 live only in locals, so afterwards they
            // are reachable only through the Click handlers wired below.
            Galbenia.Windows.Controls.Button inputButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            showmod = GetControl<Galbenia.Windows.Controls.Button>("showmod");
            BatchModify = GetControl<Galbenia.Windows.Controls.Button>("BatchModify");
            Galbenia.Windows.Controls.Button showLineButton = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            VipSpXxSetListAction action = (VipSpXxSetListAction)Action;
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);

            // Double clicking a row and pressing showmod both call doModify, so both gestures
            // share one method.
            this.grid.RowDoubleClick += new EventHandler(action.doModify);

            // DoSelectionChanged runs on every grid selection change and is separate from the
            // hover handler doRowMouseEnter.
            this.grid.SelectionChanged += new EventHandler(action.DoSelectionChanged);
            inputButton.Click += new EventHandler(action.doInput);
            this.showmod.Click += new EventHandler(action.doModify);
            this.BatchModify.Click += new EventHandler(action.doBatchModify);
            showLineButton.Click += new EventHandler(action.doShowLine);
		}
	}
}
