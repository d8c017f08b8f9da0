/*
 * Fetches six hidden fields, a label, a panel, a text label, a grid, print controls and several
 * buttons by name into internal fields. It then routes the form's Loading event, grid hover, grid
 * double-click and five button clicks to ArApStartBaseAction. Control flows from these UI events
 * into the action, which reaches the controls through the internal fields. The layer buttons,
 * printGrid and printPannel get no handler here.
 */
namespace CarpaClient.Service
{
    using System;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    
    
    public class ArApStartBaseForm : Form
    {
        
        internal HiddenField parid;
        
        internal HiddenField userCode;
        
        internal HiddenField fullName;
        
        internal HiddenField bTypeLx;
        
        internal HiddenField stypeid;
        
        internal HiddenField isLine;
        
        internal Label repName;
        
        internal HPanel stypePanel;
        
        internal TextLabel stypename;
        
        internal XWGrid grid;
        
        internal ReportAction printGrid;
        
        internal HSpacer printPannel;
        
        internal Button serachbtn;
        
        internal XWPrevLayerButton btnPre;
        
        internal XWNextLayerButton btnNext;
        
        internal Button btnModify;
        
        internal Button showLine;
        
        internal Button billtoini;
        
        internal Button acreonliciation;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.parid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
            this.userCode = base.GetControl<Galbenia.Windows.Controls.HiddenField>("userCode");
            this.fullName = base.GetControl<Galbenia.Windows.Controls.HiddenField>("fullName");
            this.bTypeLx = base.GetControl<Galbenia.Windows.Controls.HiddenField>("bTypeLx");
            this.stypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("stypeid");
            this.isLine = base.GetControl<Galbenia.Windows.Controls.HiddenField>("isLine");
            this.repName = base.GetControl<Galbenia.Windows.Controls.Label>("repName");
            this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypename = base.GetControl<Galbenia.Windows.Controls.TextLabel>("stypename");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.printGrid = base.GetControl<Galbenia.Windows.Controls.ReportAction>("printGrid");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.serachbtn = base.GetControl<Galbenia.Windows.Controls.Button>("serachbtn");
            this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            this.btnModify = base.GetControl<Galbenia.Windows.Controls.Button>("btnModify");
            this.showLine = base.GetControl<Galbenia.Windows.Controls.Button>("showLine");
            this.billtoini = base.GetControl<Galbenia.Windows.Controls.Button>("billtoini");
            this.acreonliciation = base.GetControl<Galbenia.Windows.Controls.Button>("acreonliciation");
            // This button is kept only in a local variable, so after this method it is reachable
            // only through its click subscription to showdetail.
            Galbenia.Windows.Controls.Button __BUTTON1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            ArApStartBaseAction userAction = ((ArApStartBaseAction)(this.Action));
            // DoFormLoading is only subscribed here and runs when the form raises Loading. This
            // subscription needs the cast action above.
            base.Loading += new System.EventHandler(userAction.DoFormLoading);
            // The handler lines below dereference grid and the button fields, so they must stay
            // after the lookups. doRowMouseEnter must accept DataGridRowMouseEnterEventArgs.
            this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(userAction.doRowMouseEnter);
            // doEditStart is attached twice: to a double-click on a grid row that has no next
            // layer, and to btnModify below. Both routes therefore run the same edit logic, and
            // changing its signature affects both.
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(userAction.doEditStart);
            this.serachbtn.Click += new System.EventHandler(userAction.doStypeSelect);
            this.btnModify.Click += new System.EventHandler(userAction.doEditStart);
            this.showLine.Click += new System.EventHandler(userAction.doShowLine);
            this.billtoini.Click += new System.EventHandler(userAction.dobilltoini);
            // The field acreonliciation is wired to a method named reonliciate. The two names
            // differ, so renaming either one means updating this line too.
            this.acreonliciation.Click += new System.EventHandler(userAction.reonliciate);
            __BUTTON1.Click += new System.EventHandler(userAction.showdetail);
        }
    }
}
