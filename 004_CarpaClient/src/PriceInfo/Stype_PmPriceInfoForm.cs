/*
 * Binds a form holding a grid, a row of buttons, two text labels, a unit drop-down and 21 numeric
 * price editors, all fetched by name and tied to a Stype_PmPriceInfoAction. A grid selection
 * change runs doModify, every price editor's Change runs one shared doTextChanged handler, and
 * savebtn runs doSave. Each toolbar button has its own handler. Four of the buttons are fetched
 * under generated names and kept only as locals.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.PriceInfo
{
    partial class Stype_PmPriceInfoForm
    {
        /// <summary>
        /// DisplayZero, repLabel, btnPrint, printPannel, usercode, fullnane and referpricey get no
        /// handlers below; they are kept as internal fields, so code in the same assembly can reach
        /// them through the form.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField DisplayZero;
        internal Galbenia.Windows.Controls.TextLabel repLabel;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnImport;
        internal Galbenia.Windows.Controls.Button btnCopy;
        internal Galbenia.Windows.Controls.Button btnZeroToggle;
        internal Galbenia.Windows.Controls.Button btnDeleteInof;
        internal Galbenia.Windows.Controls.Button GeneratePriceBill;
        internal Galbenia.Windows.Controls.Button btnDataImport;
        internal Galbenia.Windows.Controls.TextLabel usercode;
        internal Galbenia.Windows.Controls.TextLabel fullnane;
        internal Galbenia.Windows.Controls.DropDownEdit unittypeid;
        /// <summary>
        /// The edprebuyprice editors run from 1 to 5 and the edpresaleprice editors from 1 to 10.
        /// Together with the six editors from recprice to referprice, that makes 21 NumberEdits,
        /// each wired to doTextChanged.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit edprebuyprice1;
        internal Galbenia.Windows.Controls.NumberEdit edprebuyprice2;
        internal Galbenia.Windows.Controls.NumberEdit edprebuyprice3;
        internal Galbenia.Windows.Controls.NumberEdit edprebuyprice4;
        internal Galbenia.Windows.Controls.NumberEdit edprebuyprice5;
        internal Galbenia.Windows.Controls.NumberEdit edpresaleprice1;
        internal Galbenia.Windows.Controls.NumberEdit edpresaleprice2;
        internal Galbenia.Windows.Controls.NumberEdit edpresaleprice3;
        internal Galbenia.Windows.Controls.NumberEdit edpresaleprice4;
        internal Galbenia.Windows.Controls.NumberEdit edpresaleprice5;
        internal Galbenia.Windows.Controls.NumberEdit edpresaleprice6;
        internal Galbenia.Windows.Controls.NumberEdit edpresaleprice7;
        internal Galbenia.Windows.Controls.NumberEdit edpresaleprice8;
        internal Galbenia.Windows.Controls.NumberEdit edpresaleprice9;
        internal Galbenia.Windows.Controls.NumberEdit edpresaleprice10;
        internal Galbenia.Windows.Controls.NumberEdit recprice;
        internal Galbenia.Windows.Controls.NumberEdit retailprice;
        internal Galbenia.Windows.Controls.NumberEdit topsaleprice;
        internal Galbenia.Windows.Controls.NumberEdit lowsaleprice;
        internal Galbenia.Windows.Controls.NumberEdit topbuyprice;
        /// <summary>
        /// referpricey is an HPanel, not an editor; the NumberEdit is referprice on the next line,
        /// and only it gets a Change handler.
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel referpricey;
        internal Galbenia.Windows.Controls.NumberEdit referprice;
        internal Galbenia.Windows.Controls.Button savebtn;

        protected override void InitializeAction()
        {
            // Each field is filled from the control whose string name matches it; the exceptions
            // are the four buttons fetched as "__button1" to "__button4".
            this.DisplayZero = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DisplayZero");
            this.repLabel = base.GetControl<Galbenia.Windows.Controls.TextLabel>("repLabel");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
            this.btnImport = base.GetControl<Galbenia.Windows.Controls.Button>("btnImport");
            // "__button1" goes into the local ButtonSelStype and is wired to doSelSType; like the
            // other generated-name buttons, the form keeps no field for it.
            Galbenia.Windows.Controls.Button ButtonSelStype = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.btnCopy = base.GetControl<Galbenia.Windows.Controls.Button>("btnCopy");
            // "__button2" and "__button3" become btnFilter and btnFilterTtypeList, wired to
            // doFilterPType and doPTypeFilter respectively. The two handler names differ only in
            // word order, so check which one a change targets.
            Galbenia.Windows.Controls.Button btnFilter = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button btnFilterTtypeList = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            this.btnZeroToggle = base.GetControl<Galbenia.Windows.Controls.Button>("btnZeroToggle");
            // "__button4" becomes btnGenerateOrderInfo and is wired to doGenPrice, a different
            // handler from doGeneratePriceBill on the GeneratePriceBill button.
            Galbenia.Windows.Controls.Button btnGenerateOrderInfo = base.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            this.btnDeleteInof = base.GetControl<Galbenia.Windows.Controls.Button>("btnDeleteInof");
            this.GeneratePriceBill = base.GetControl<Galbenia.Windows.Controls.Button>("GeneratePriceBill");
            this.btnDataImport = base.GetControl<Galbenia.Windows.Controls.Button>("btnDataImport");
            this.usercode = base.GetControl<Galbenia.Windows.Controls.TextLabel>("usercode");
            this.fullnane = base.GetControl<Galbenia.Windows.Controls.TextLabel>("fullnane");
            this.unittypeid = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("unittypeid");
            this.edprebuyprice1 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("edprebuyprice1");
            this.edprebuyprice2 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("edprebuyprice2");
            this.edprebuyprice3 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("edprebuyprice3");
            this.edprebuyprice4 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("edprebuyprice4");
            this.edprebuyprice5 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("edprebuyprice5");
            this.edpresaleprice1 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("edpresaleprice1");
            this.edpresaleprice2 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("edpresaleprice2");
            this.edpresaleprice3 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("edpresaleprice3");
            this.edpresaleprice4 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("edpresaleprice4");
            this.edpresaleprice5 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("edpresaleprice5");
            this.edpresaleprice6 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("edpresaleprice6");
            this.edpresaleprice7 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("edpresaleprice7");
            this.edpresaleprice8 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("edpresaleprice8");
            this.edpresaleprice9 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("edpresaleprice9");
            this.edpresaleprice10 = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("edpresaleprice10");
            this.recprice = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("recprice");
            this.retailprice = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("retailprice");
            this.topsaleprice = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("topsaleprice");
            this.lowsaleprice = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("lowsaleprice");
            this.topbuyprice = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("topbuyprice");
            this.referpricey = base.GetControl<Galbenia.Windows.Controls.HPanel>("referpricey");
            this.referprice = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("referprice");
            this.savebtn = base.GetControl<Galbenia.Windows.Controls.Button>("savebtn");
            // All lookups come before any subscription: a field is null until assigned, so
            // subscribing through it first would throw NullReferenceException. The cast throws
            // InvalidCastException when Action is not a Stype_PmPriceInfoAction.
            Stype_PmPriceInfoAction action = (Stype_PmPriceInfoAction)this.Action;
            this.Loaded += action.OnLoaded;
            // The grid has two hooks: SelectionChanged runs doModify whenever the selected row
            // changes, and CellRendering runs docellrender as cells are rendered.
            this.grid.SelectionChanged += action.doModify;
            this.grid.CellRendering += action.docellrender;
            // btnImport goes to doPmInfo, while btnDataImport further down goes to doImport; the
            // two import buttons have separate handlers.
            this.btnImport.Click += action.doPmInfo;
            ButtonSelStype.Click += action.doSelSType;
            this.btnCopy.Click += action.doCopySType;
            btnFilter.Click += action.doFilterPType;
            btnFilterTtypeList.Click += action.doPTypeFilter;
            this.btnZeroToggle.Click += action.btnZeroToggleClick;
            btnGenerateOrderInfo.Click += action.doGenPrice;
            this.btnDeleteInof.Click += action.doDelete;
            this.GeneratePriceBill.Click += action.doGeneratePriceBill;
            this.btnDataImport.Click += action.doImport;
            // The unit drop-down has its own handler, onUnitsChange, separate from the price
            // editors' doTextChanged.
            this.unittypeid.Change += action.onUnitsChange;
            // One handler serves all 21 price editors, so doTextChanged runs the same code
            // whichever editor changed. A new price editor needs its own Change line here to take
            // part.
            this.edprebuyprice1.Change += action.doTextChanged;
            this.edprebuyprice2.Change += action.doTextChanged;
            this.edprebuyprice3.Change += action.doTextChanged;
            this.edprebuyprice4.Change += action.doTextChanged;
            this.edprebuyprice5.Change += action.doTextChanged;
            this.edpresaleprice1.Change += action.doTextChanged;
            this.edpresaleprice2.Change += action.doTextChanged;
            this.edpresaleprice3.Change += action.doTextChanged;
            this.edpresaleprice4.Change += action.doTextChanged;
            this.edpresaleprice5.Change += action.doTextChanged;
            this.edpresaleprice6.Change += action.doTextChanged;
            this.edpresaleprice7.Change += action.doTextChanged;
            this.edpresaleprice8.Change += action.doTextChanged;
            this.edpresaleprice9.Change += action.doTextChanged;
            this.edpresaleprice10.Change += action.doTextChanged;
            this.recprice.Change += action.doTextChanged;
            this.retailprice.Change += action.doTextChanged;
            this.topsaleprice.Change += action.doTextChanged;
            this.lowsaleprice.Change += action.doTextChanged;
            this.topbuyprice.Change += action.doTextChanged;
            this.referprice.Change += action.doTextChanged;
            // doSave is reached only from savebtn's Click; none of the editor Change events are
            // wired to it.
            this.savebtn.Click += action.doSave;
        }

    }
}
