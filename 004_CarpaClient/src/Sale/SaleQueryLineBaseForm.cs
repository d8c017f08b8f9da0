/*
 * Wires a line query form with a unit dropdown, a grid, a print button, and three unnamed buttons
 * for find, order and view. Changing the unit calls onChangeSelected. The view button and a
 * double-click on a grid row with no next layer both go to doShowDetail. Mouse entry on a row goes
 * to doRowMouseEnter.
 */
namespace CarpaClient.Sale
{
    using System;
    using SelneFen.Sale;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using CarpaClient.Controls;
    using Galbenia.Windows.Controls;
    
    public class SaleQueryLineBaseForm : Form
    {
        internal HPanel HPanel;
        
        internal Label lbldata;
        
        internal DropDownEdit unit;
        
        internal XWGrid grid;
        
        internal XWPrintButton btnPrint;
        
        internal HSpacer printPannel;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.HPanel = this.GetControl<HPanel>("HPanel");
            this.lbldata = this.GetControl<Label>("lbldata");
            this.unit = this.GetControl<DropDownEdit>("unit");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.printPannel = this.GetControl<HSpacer>("printPannel");
            // The three buttons are kept only as locals because each is used just once, to attach
            // its handler.
            Button _btnFind = this.GetControl<Button>("__button1");
            Button _btnChangeOrder = this.GetControl<Button>("__button2");
            Button _btnView = this.GetControl<Button>("__button3");
            SaleQueryLineBaseAction action = ((SaleQueryLineBaseAction)(this.Action));
            this.unit.Change += new System.EventHandler(action.onChangeSelected);
            // NonNextLayerDoubleClick and the view button share doShowDetail, so both reach the
            // same detail handling.
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
            // RowMouseEnter is subscribed without this., on the same grid field.
            grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            _btnFind.Click += new System.EventHandler(action.doQueryCond);
            _btnChangeOrder.Click += new System.EventHandler(action.doOrder);
            _btnView.Click += new System.EventHandler(action.doShowDetail);
        }
    }
}
