/*
 * Sets up a stock view with a layered grid, print objects and a row of command buttons, routing
 * them to PhysicalStockAction. InitializeAction fetches every control by name, including one
 * unnamed button held as a local, then attaches handlers. doEditStart is reachable from a grid
 * double-click or BtnEdit. The grid also reports mouse-enter and selection changes. Separate
 * buttons call doEditSerial, ShowStockDis, doShowLine, doQueryCond, doImport and doImportMoney.
 */
using CarpaClient.Service;
using System;    
using System.Windows;    
using System.Windows.Controls;  
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;       
using Button = Galbenia.Windows.Controls.Button;
using Label = Galbenia.Windows.Controls.Label;

namespace CarpaClient.Service
{
    public class PhysicalStockForm :Form
    {        
        internal  HiddenField ktypeid;
        internal  HiddenField inicanmodify;
        internal  Label Phstock;
        internal  TextLabel typePath;
        internal  XWGrid grid;
        internal  ReportAction PrintObject;
        internal  HSpacer printPannel;
        internal  XWPrevLayerButton btnPre;
        internal  XWNextLayerButton btnNext;
        internal  Button BtnEdit;
        internal  Button btnSerial;
        internal  Button showLine;
        internal  Button queryCond;
        internal  Button btnImport;
        internal  Button btnImportMoney;
  
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected override void InitializeAction()
        {
            // ktypeid and inicanmodify are HiddenFields that are only stored here; this class
            // reads neither.
            this.ktypeid = base.GetControl<HiddenField>("ktypeid");
            this.inicanmodify = base.GetControl<HiddenField>("inicanmodify");
            this.Phstock = base.GetControl<Label>("Phstock");
            this.typePath = base.GetControl<TextLabel>("typePath");
            this.grid = base.GetControl<XWGrid>("grid");
            this.PrintObject = base.GetControl<ReportAction>("PrintObject");
            this.printPannel = base.GetControl<HSpacer>("printPannel");
            this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");
            this.BtnEdit = base.GetControl<Button>("BtnEdit");
            this.btnSerial = base.GetControl<Button>("btnSerial");
            Button stockDisButton = base.GetControl<Button>("__button1");
            this.showLine = base.GetControl<Button>("showLine");
            this.queryCond = base.GetControl<Button>("queryCond");
            this.btnImport = base.GetControl<Button>("btnImport");
            this.btnImportMoney = base.GetControl<Button>("btnImportMoney");
            PhysicalStockAction action=(PhysicalStockAction)this.Action;
            // NonNextLayerDoubleClick and BtnEdit.Click share doEditStart, so a change to that
            // handler affects both entry points.
            this.grid.NonNextLayerDoubleClick += new EventHandler(action.doEditStart);
            // The grid raises three events to the action: non-next-layer double-click, row
            // mouse-enter with DataGridRowMouseEnterEventArgs, and selection change.
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.SelectionChanged += new EventHandler(action.OnSelectionChanged);
            this.BtnEdit.Click += new EventHandler(action.doEditStart);
            this.btnSerial.Click += new EventHandler(action.doEditSerial);
            // The unnamed button exists only as this local, so its ShowStockDis subscription is
            // its sole link to the action.
            stockDisButton.Click += new EventHandler(action.ShowStockDis);
            this.showLine.Click += new EventHandler(action.doShowLine);
            this.queryCond.Click += new EventHandler(action.doQueryCond);
            this.btnImport.Click += new EventHandler(action.doImport);
            this.btnImportMoney.Click += new EventHandler(action.doImportMoney);
        }
    }
}
