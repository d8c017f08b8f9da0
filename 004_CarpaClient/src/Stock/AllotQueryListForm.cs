using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.Stock
{
    public class AllotQueryListForm : Form
    {
        internal HiddenField hETypeId;
        internal HiddenField hKTypeId;
        internal HiddenField hKTypeId1;
        internal TextLabel startTime;
        internal TextLabel endTime;
        internal DropDownEdit unit;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        protected override void InitializeAction()
        {
            hETypeId = GetControl<HiddenField>("hETypeId");
            hKTypeId = GetControl<HiddenField>("hKTypeId");
            hKTypeId1 = GetControl<HiddenField>("hKTypeId1");
            startTime = GetControl<TextLabel>("startTime");
            endTime = GetControl<TextLabel>("endTime");
            unit = GetControl<DropDownEdit>("unit");
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printPannel = GetControl<HSpacer>("printPannel");
            Button _Button1;
            _Button1 = GetControl<Button>("__button1");
            btnPre = GetControl<XWPrevLayerButton>("btnPre");
            btnNext = GetControl<XWNextLayerButton>("btnNext");
            Button _Button2;
            _Button2 = GetControl<Button>("__button2");
            Button _Button3;
            _Button3 = GetControl<Button>("__button3");
            AllotQueryListAction _AllotQueryListAction = (AllotQueryListAction)this.Action;
            this.unit.Change += new EventHandler(_AllotQueryListAction.doonchange);
            // doShowDetail has two entry points, a NonNextLayerDoubleClick on the grid and a click
            // on __button2, so both gestures run the same handler; the sender argument tells the
            // grid from the button.
            this.grid.NonNextLayerDoubleClick += new EventHandler(_AllotQueryListAction.doShowDetail);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(_AllotQueryListAction.doRowMouseEnter);
            // __button1 maps to doInput and __button3 to doShowLine, fixed only by the names
            // passed to GetControl.
            _Button1.Click += new EventHandler(_AllotQueryListAction.doInput);
            _Button2.Click += new EventHandler(_AllotQueryListAction.doShowDetail);
            _Button3.Click += new EventHandler(_AllotQueryListAction.doShowLine);
        }
    }
}
