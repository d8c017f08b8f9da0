/*
 * Wires the BrandBTypeCredit grid screen. InitializeAction pulls each named control out of the
 * layout into fields and casts the form's Action to BrandBTypeCreditAction. It then routes button
 * clicks, the grid's summary and edit events, the pager and one number column's change event to
 * that action's methods. This class only holds references and subscriptions, while the handling
 * lives in the action. Controls are fetched before any handler is attached, because each
 * subscription dereferences the field it uses.
 */
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
namespace CarpaClient.Base
{ 
    public class BrandBTypeCreditForm : Galbenia.Windows.Controls.Form
    {   
        internal Galbenia.Windows.Controls.XWSelectorEdit Stype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Lanvato;
        internal Galbenia.Windows.Controls.Button btnRefresh;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.DataPager pgCustomer;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.XWPrintButton printAll;
        internal Galbenia.Windows.Controls.Button btnModify;
        internal Galbenia.Windows.Controls.Button btnCopy;
        internal Galbenia.Windows.Controls.Button btnImport;
        protected override void InitializeAction()
        {
            this.Stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stype");
            this.Btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
            this.Lanvato  =base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Lanvato");
            this.btnRefresh = base.GetControl<Galbenia.Windows.Controls.Button>("btnRefresh");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // This number column is kept only as a local, so the Change subscription below is the
            // only place it is used. The name string must match the column's name in the layout
            // exactly, because this lookup is the only way the class reaches it.
            Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn1");
            this.pgCustomer = base.GetControl<Galbenia.Windows.Controls.DataPager>("pgCustomer");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.printAll = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("printAll");
            this.btnModify = base.GetControl<Galbenia.Windows.Controls.Button>("btnModify");
            this.btnCopy = base.GetControl<Galbenia.Windows.Controls.Button>("btnCopy");
            this.btnImport = base.GetControl<Galbenia.Windows.Controls.Button>("btnImport");
        
            // The cast throws InvalidCastException when the form is paired with a different action
            // type.
            BrandBTypeCreditAction action = (BrandBTypeCreditAction)this.Action;
        
            this.btnRefresh.Click += new EventHandler(action.doRefre);
            // Grid-level events go to their own handlers, separate from the column's Change. An
            // edit therefore reaches the action through doCellBeginEdit on the grid as well as
            // through doCellChange on the column.
            this.grid.SummaryLoaded += new EventHandler(action.doSummaryLoaded);
            this.grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doCellBeginEdit);
            __卍grid卍xWNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doCellChange);
            this.pgCustomer.PageIndexChanged += new EventHandler(action.doCustomerPageIndexChanged);
            // The print button's Click goes to doFullReportBeforeExecute. printPannel gets no
            // wiring at all in this class.
            this.printAll.Click += new EventHandler(action.doFullReportBeforeExecute);
            this.btnModify.Click += new EventHandler(action.doModify);
            this.btnCopy.Click += new EventHandler(action.doCopy);
            this.btnImport.Click += new EventHandler(action.doImport);
        }
    }
}
