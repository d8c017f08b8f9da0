/*
 * Wires a stock quantity report form with a report label, a text label, a unit dropdown, a grid, a
 * print button and a query button. Two events reach the action: a unit change calls doonchange,
 * and the query button calls doQuery.
 */
namespace CarpaClient.Stat
{
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using CarpaClient.Controls;
    using Galbenia.Windows.Controls;
    
    public class SalePtypeStockQtyForm : Form
    {
        internal Label repLabel;
        
        internal TextLabel stype;
        
        internal DropDownEdit unit;
        
        internal XWGrid grid;
        
        internal XWPrintButton btnPrint;
        
        internal HSpacer printPannel;
        
        /// <summary>
        /// Unlike the other report forms in this document, here the query button has its own field,
        /// btnQuery, so the action can reach it directly.
        /// </summary>
        internal Button btnQuery;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.repLabel = this.GetControl<Label>("repLabel");
            this.stype = this.GetControl<TextLabel>("stype");
            this.unit = this.GetControl<DropDownEdit>("unit");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            this.btnQuery = this.GetControl<Button>("btnQuery");
            SalePtypeStockQtyAction action = ((SalePtypeStockQtyAction)(this.Action));
            // The unit change and the query click use separate handlers, so changing the unit does
            // not go through doQuery.
            this.unit.Change += new System.EventHandler(action.doonchange);
            this.btnQuery.Click += new System.EventHandler(action.doQuery);
        }
    }
}
