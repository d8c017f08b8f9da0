/*
 * Connects the V3BTypeCredit grid screen to V3BTypeCreditAction. After each named control is
 * fetched, the refresh, modify and import clicks, the grid's CellBeginEdit and a number column's
 * Change are forwarded to the action. btypecredit and hspcer are only stored.
 */
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
namespace CarpaClient.Base
{ 
    public class V3BTypeCreditForm : Galbenia.Windows.Controls.Form
    {   
        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
        internal Galbenia.Windows.Controls.Button btnRefresh;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.ReportAction btypecredit;
        internal Galbenia.Windows.Controls.HSpacer hspcer;
        internal Galbenia.Windows.Controls.Button btnModify;
        internal Galbenia.Windows.Controls.Button btnImport;
        protected override void InitializeAction()
        {
            this.Btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
            this.btnRefresh = base.GetControl<Galbenia.Windows.Controls.Button>("btnRefresh");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The number column sits inside grid and is held only in this local. Its name string
            // must match the layout exactly, because this lookup is the class's only way to reach
            // the column.
            Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn1");
            this.btypecredit = base.GetControl<Galbenia.Windows.Controls.ReportAction>("btypecredit");
            this.hspcer = base.GetControl<Galbenia.Windows.Controls.HSpacer>("hspcer");
            this.btnModify = base.GetControl<Galbenia.Windows.Controls.Button>("btnModify");
            this.btnImport = base.GetControl<Galbenia.Windows.Controls.Button>("btnImport");
        
            V3BTypeCreditAction action = (V3BTypeCreditAction)this.Action;
        
            this.btnRefresh.Click += new EventHandler(action.doRefre);
            this.grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doCellBeginEdit);
            // An edit reaches the action through two subscriptions: doCellBeginEdit on the grid
            // and doCreditCellChange on this column when its value changes.
            __卍grid卍xWNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doCreditCellChange);
            this.btnModify.Click += new EventHandler(action.doModify);
            this.btnImport.Click += new EventHandler(action.doImport);
        }
    }
}
