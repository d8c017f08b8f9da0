/*
 * Wires the single-item print form. Hidden values, the barcode dropdown, selector and text edits,
 * number edits, the BarcodePrint control and two named buttons are stored as fields, and three
 * unnamed buttons are fetched as locals. Selection, change and button events on the edits, and
 * clicks on all five buttons, go to one SingleBarcodePrintAction. UserCode and PtypeName share the
 * same two handlers, so editing either one runs the same code. Setup order is fixed: every control
 * is fetched, then the action is cast, then the handlers are attached.
 */
namespace CarpaClient.Common {
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    
    
    public class SingleBarcodePrintForm : Form {
        
        /// <summary>
        /// The hidden fields hold values with no visible editor; they are internal, so code
        /// elsewhere in the assembly can read or set them.
        /// </summary>
        internal HiddenField stype;

        internal HiddenField storageusercode;

        internal HiddenField spid;

        internal HiddenField preprice;

        internal HiddenField prinklecode;

        internal HPanel stypePanel;

        internal TextLabel stypename;

        internal VPanel dataArea;

        internal DropDownEdit barcode;

        internal XWSelectorEdit UserCode;

        internal TextEdit name;

        internal XWSelectorEdit PtypeName;

        internal TextEdit standard;

        internal SelectorEdit prickle;

        internal NumberEdit price;

        internal TextEdit area;

        internal XWSelectorEdit storage;

        internal TextEdit Type;

        internal TextEdit Usefullifeday;

        internal XWSelectorEdit selectCustomItemtype;

        /// <summary>
        /// The three hidden custom-item fields sit next to selectCustomItemtype, which gets no
        /// handler in this method.
        /// </summary>
        internal HiddenField hidCustomItemId;

        internal HiddenField hidCustomItemFrom;

        internal HiddenField hidCustomItemReferenceIdList;

        internal TextEdit printcode;

        internal NumberEdit num;

        internal TextEdit code;

        internal BarcodePrint barcodePrint;

        internal Button btnprint;

        internal Button stypeSel;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this setup by default.
        /// </summary>
        [DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.stype = this.GetControl < HiddenField > ("stype");
            this.storageusercode = this.GetControl < HiddenField > ("storageusercode");
            this.spid = this.GetControl < HiddenField > ("spid");
            this.preprice = this.GetControl < HiddenField > ("preprice");
            this.prinklecode = this.GetControl < HiddenField > ("prinklecode");
            this.stypePanel = this.GetControl < HPanel > ("stypePanel");
            this.stypename = this.GetControl < TextLabel > ("stypename");
            this.dataArea = this.GetControl < VPanel > ("dataArea");
            this.barcode = this.GetControl < DropDownEdit > ("barcode");
            this.UserCode = this.GetControl < XWSelectorEdit > ("UserCode");
            this.name = this.GetControl < TextEdit > ("name");
            this.PtypeName = this.GetControl < XWSelectorEdit > ("PtypeName");
            this.standard = this.GetControl < TextEdit > ("standard");
            this.prickle = this.GetControl < SelectorEdit > ("prickle");
            this.price = this.GetControl < NumberEdit > ("price");
            this.area = this.GetControl < TextEdit > ("area");
            this.storage = this.GetControl < XWSelectorEdit > ("storage");
            this.Type = this.GetControl < TextEdit > ("Type");
            this.Usefullifeday = this.GetControl < TextEdit > ("Usefullifeday");
            this.selectCustomItemtype = this.GetControl < XWSelectorEdit > ("selectCustomItemtype");
            this.hidCustomItemId = this.GetControl < HiddenField > ("hidCustomItemId");
            this.hidCustomItemFrom = this.GetControl < HiddenField > ("hidCustomItemFrom");
            this.hidCustomItemReferenceIdList = this.GetControl < HiddenField > ("hidCustomItemReferenceIdList");
            this.printcode = this.GetControl < TextEdit > ("printcode");
            this.num = this.GetControl < NumberEdit > ("num");
            this.code = this.GetControl < TextEdit > ("code");
            this.barcodePrint = this.GetControl < BarcodePrint > ("barcodePrint");
            this.btnprint = this.GetControl < Button > ("btnprint");
            this.stypeSel = this.GetControl < Button > ("stypeSel");
            // The three unnamed buttons stay locals; after this method only their Click handlers
            // refer to them.
            Button _button1;
            _button1 = this.GetControl < Button > ("__button1");
            Button _button2;
            _button2 = this.GetControl < Button > ("__button2");
            Button _button3;
            _button3 = this.GetControl < Button > ("__button3");
            SingleBarcodePrintAction action;
            // The cast throws InvalidCastException if the form's Action is not a
            // SingleBarcodePrintAction.
            action = ((SingleBarcodePrintAction)(this.Action));
            this.barcode.Change += new System.EventHandler(action.onChange);
            // UserCode and PtypeName both send SelectorSelected to doSelectedCodeOrName and Change
            // to onChangeUsercode, so a change to either method affects both edits.
            this.UserCode.SelectorSelected += new System.EventHandler < SelectorSelectedEventArgs > (action.doSelectedCodeOrName);
            this.UserCode.Change += new System.EventHandler(action.onChangeUsercode);
            this.PtypeName.SelectorSelected += new System.EventHandler < SelectorSelectedEventArgs > (action.doSelectedCodeOrName);
            this.PtypeName.Change += new System.EventHandler(action.onChangeUsercode);
            // prickle has three subscriptions: its button goes to onButtonClick, a selection to
            // onSelectorSelected, and a value change to onChangePtypeName.
            this.prickle.ButtonClick += new System.EventHandler(action.onButtonClick);
            this.prickle.SelectorSelected += new System.EventHandler < SelectorSelectedEventArgs > (action.onSelectorSelected);
            this.prickle.Change += new System.EventHandler(action.onChangePtypeName);
            // Only price among the number edits gets a Change handler; num gets none in this
            // method.
            this.price.Change += new System.EventHandler(action.onPriceTextChange);
            // storage splits its button and its value change between doOpenCardnoSeletor and
            // onStorageChanged.
            this.storage.ButtonClick += new System.EventHandler(action.doOpenCardnoSeletor);
            this.storage.Change += new System.EventHandler(action.onStorageChanged);
            // The two named buttons are fields, and their Click events go to doPrint and
            // doStypeSelect.
            this.btnprint.Click += new System.EventHandler(action.doPrint);
            this.stypeSel.Click += new System.EventHandler(action.doStypeSelect);
            // doPrintSet and doBarPrintSet are separate handlers, one for each of the first two
            // unnamed buttons.
            _button1.Click += new System.EventHandler(action.doPrintSet);
            _button2.Click += new System.EventHandler(action.doBarPrintSet);
            _button3.Click += new System.EventHandler(action.refresh);
        }
    }
}
