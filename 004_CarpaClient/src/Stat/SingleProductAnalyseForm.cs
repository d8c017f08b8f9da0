/*
 * Fetches a hidden field, two labels, a grid, a print button, a spacer and a button by name into
 * internal fields. It then hands the grid's BeforeDataBind event and btnPre's click to
 * SingleProductAnalyseAction.
 */
namespace CarpaClient.Stat
{
    using System;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    
    
    public class SingleProductAnalyseForm : Form
    {
        
        internal HiddenField ifcostlimit;
        
        internal TextLabel ptypefullname;
        
        internal XWGrid grid;
        
        internal Label billtypesname;
        
        internal XWPrintButton btnPrint;
        
        internal HSpacer printPannel;
        
        /// <summary>
        /// A plain Button, not one of the layer button types; its click runs doSelPType.
        /// </summary>
        internal Button btnPre;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.ifcostlimit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ifcostlimit");
            this.ptypefullname = base.GetControl<Galbenia.Windows.Controls.TextLabel>("ptypefullname");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.billtypesname = base.GetControl<Galbenia.Windows.Controls.Label>("billtypesname");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnPre = base.GetControl<Galbenia.Windows.Controls.Button>("btnPre");
            SingleProductAnalyseAction userAction = ((SingleProductAnalyseAction)(this.Action));
            // doBeforeDataBind is subscribed to the event the grid raises before binding its data,
            // so it runs ahead of each binding rather than now.
            this.grid.BeforeDataBind += new System.EventHandler(userAction.doBeforeDataBind);
            this.btnPre.Click += new System.EventHandler(userAction.doSelPType);
        }
    }
}
