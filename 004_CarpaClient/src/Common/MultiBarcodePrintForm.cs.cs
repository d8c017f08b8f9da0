/*
 * Fills the fields with the multi-item print form's controls, fetches five grid columns and seven
 * unnamed buttons as locals, and sends all their events to one MultiBarcodePrintAction. Input from
 * the barcode dropdown, the grid's cell edits, the column changes and the skip checkbox reaches
 * the action through Change-style events. The buttons trigger its query, product selection,
 * settings, print, delete and refresh methods. Behaviour lives in the action; this method only
 * decides which control calls which handler.
 */
namespace CarpaClient.Common {
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    
    
    public class MultiBarcodePrintForm : Form {
        
        /// <summary>
        /// The hidden fields and the BarcodePrint control are internal, so code elsewhere in the
        /// assembly can read or set them; none gets a handler in this method.
        /// </summary>
        internal HiddenField associate;

        internal HiddenField preprice;

        internal HiddenField x;

        internal BarcodePrint barcodePrint;

        internal HiddenField stype;

        internal HiddenField stock;

        internal HPanel stypePanel;

        internal TextLabel stypename;

        internal DropDownEdit barcode;

        internal Label lipslable;

        internal XWGrid grid;

        internal VPanel btnVpanel;

        internal Button query;

        internal Button btnprint;

        internal CheckBox makeupBarCodeSkip;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this wiring by default.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.associate = this.GetControl < HiddenField > ("associate");
            this.preprice = this.GetControl < HiddenField > ("preprice");
            this.x = this.GetControl < HiddenField > ("x");
            this.barcodePrint = this.GetControl < BarcodePrint > ("barcodePrint");
            this.stype = this.GetControl < HiddenField > ("stype");
            this.stock = this.GetControl < HiddenField > ("stock");
            this.stypePanel = this.GetControl < HPanel > ("stypePanel");
            this.stypename = this.GetControl < TextLabel > ("stypename");
            this.barcode = this.GetControl < DropDownEdit > ("barcode");
            this.lipslable = this.GetControl < Label > ("lipslable");
            // The grid has to be fetched before its columns, because its CellBeginEdit
            // subscription below goes through this field.
            this.grid = this.GetControl < XWGrid > ("grid");
            // The columns are looked up by their own names, like any other control, and stay
            // locals: only their events are used afterwards.
            XWNumberColumn _xWNumberColumn1;
            _xWNumberColumn1 = this.GetControl < XWNumberColumn > ("__卍grid卍xWNumberColumn1");
            SelectorColumn _selectorColumn1;
            _selectorColumn1 = this.GetControl < SelectorColumn > ("__卍grid卍selectorColumn1");
            TextColumn _textColumn1;
            _textColumn1 = this.GetControl < TextColumn > ("__卍grid卍textColumn1");
            XWSelectorColumn _xWSelectorColumn1;
            _xWSelectorColumn1 = this.GetControl < XWSelectorColumn > ("__卍grid卍xWSelectorColumn1");
            XWNumberColumn _xWNumberColumn2;
            _xWNumberColumn2 = this.GetControl < XWNumberColumn > ("__卍grid卍xWNumberColumn2");
            this.btnVpanel = this.GetControl < VPanel > ("btnVpanel");
            this.query = this.GetControl < Button > ("query");
            // The seven unnamed buttons stay locals, so after this method the only link to them is
            // their Click handlers.
            Button _button1;
            _button1 = this.GetControl < Button > ("__button1");
            Button _button2;
            _button2 = this.GetControl < Button > ("__button2");
            Button _button3;
            _button3 = this.GetControl < Button > ("__button3");
            Button _button4;
            _button4 = this.GetControl < Button > ("__button4");
            this.btnprint = this.GetControl < Button > ("btnprint");
            Button _button5;
            _button5 = this.GetControl < Button > ("__button5");
            Button _button6;
            _button6 = this.GetControl < Button > ("__button6");
            Button _button7;
            _button7 = this.GetControl < Button > ("__button7");
            this.makeupBarCodeSkip = this.GetControl < CheckBox > ("makeupBarCodeSkip");
            MultiBarcodePrintAction action;
            // The cast throws InvalidCastException if the form's Action is not a
            // MultiBarcodePrintAction.
            action = ((MultiBarcodePrintAction)(this.Action));
            this.barcode.Change += new System.EventHandler(action.dropOnChange);
            // CellBeginEdit is typed with DataGridCellBeginEditEventArgs, so doGridCellBeginEdit
            // must accept that argument type; the column Change events below likewise need
            // ColumnChangeEventArgs handlers.
            this.grid.CellBeginEdit += new System.EventHandler < DataGridCellBeginEditEventArgs > (action.doGridCellBeginEdit);
            _xWNumberColumn1.Change += new System.EventHandler < ColumnChangeEventArgs > (action.onPriceChange);
            // The selector column has two subscriptions: a value change goes to onPrickleChange
            // and its button to onButtonClick.
            _selectorColumn1.Change += new System.EventHandler < ColumnChangeEventArgs > (action.onPrickleChange);
            _selectorColumn1.ButtonClick += new System.EventHandler < SelectorButtonClickEventArgs > (action.onButtonClick);
            _textColumn1.Change += new System.EventHandler < ColumnChangeEventArgs > (action.GoodsBumberChanged);
            _xWSelectorColumn1.Change += new System.EventHandler < ColumnChangeEventArgs > (action.onStockChange);
            // The two number columns go to different methods, onPriceChange for the first and
            // DoQtyChanged for the second, so changing one handler does not affect the other
            // column.
            _xWNumberColumn2.Change += new System.EventHandler < ColumnChangeEventArgs > (action.DoQtyChanged);
            // The query button is kept as a field as well as wired to doStypeSelect.
            this.query.Click += new System.EventHandler(action.doStypeSelect);
            _button1.Click += new System.EventHandler(action.doSelectProduct);
            _button2.Click += new System.EventHandler(action.doSelectProductByType);
            _button3.Click += new System.EventHandler(action.doInputSettings);
            _button4.Click += new System.EventHandler(action.doPrintSet);
            // btnprint is also kept as a field, so code elsewhere in the assembly can reach it.
            this.btnprint.Click += new System.EventHandler(action.doPrint);
            _button5.Click += new System.EventHandler(action.doDelete);
            _button6.Click += new System.EventHandler(action.doRefresh);
            _button7.Click += new System.EventHandler(action.doDeleteBlank);
            // The checkbox uses a plain EventHandler Change, like the barcode dropdown, not the
            // typed column events.
            this.makeupBarCodeSkip.Change += new System.EventHandler(action.makeupBCChange);
        }
    }
}
