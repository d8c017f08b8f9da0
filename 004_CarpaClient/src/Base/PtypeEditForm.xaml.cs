/*
 * Binds the controls of an edit form to fields and routes their events to a PtypeEditAction.
 * InitializeAction first looks up each control by its markup name, including grid columns that are
 * kept only as local variables, then casts the form's Action to PtypeEditAction and attaches that
 * object's handlers. The form keeps references but runs no editing logic of its own, apart from
 * UnitSelectorSelected, which works on the unit grid bound here. The fields are internal, so any
 * code in the assembly can reach them, and they stay null until InitializeAction has run.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    /// <summary>
    /// A Form subclass whose own logic is control binding: it overrides InitializeAction and adds
    /// one small grid helper.
    /// </summary>
    public class PtypeEditForm : Form
    {
        /// <summary>
        /// Hidden fields carry values that have no visible editor; this class binds them to fields
        /// but never reads or writes their values.
        /// </summary>
        internal HiddenField edTypeid;
        internal HiddenField edAction;
        internal HiddenField edParId;
        internal HiddenField inicanmodify;
        internal HiddenField edRandom;
        internal HiddenField newptypeid;
        internal HiddenField SonCount;
        internal HiddenField SonNum;
        internal HiddenField viewFlag;
        internal HiddenField moreUnitData;
        internal HiddenField AuxiliaryUnitData;
        internal HiddenField CurrentSortID;
        internal HiddenField editunit;
        /// <summary>
        /// pPrint and pageControl are bound like the rest; pageControl is also reachable as
        /// PtypeInfo.
        /// </summary>
        internal VPanel pPrint;
        /// <summary>
        /// PtypeInfo below returns this same field, so both names give the same instance, and both
        /// are null before InitializeAction runs.
        /// </summary>
        internal PageControl pageControl;
        /// <summary>The form's tabs of product information (the one PageControl, pageControl).</summary>
        internal PageControl PtypeInfo { get { return pageControl; } }
        /// <summary>
        /// Controls of the tbBaseInfo page. edFullName, edEntryCode, edWeight, edVolume, the check
        /// boxes, ktypeSelector and selectBtype get handlers in InitializeAction; the other editors
        /// here get none in this class.
        /// </summary>
        internal TabPage tbBaseInfo;
        internal VPanel baseinfo;
        internal TextEdit edUserCode;
        internal TextEdit edFullName;
        internal TextEdit edName;
        internal TextEdit edPinyin;
        internal TextEdit edStandard;
        internal XWSelectorEdit edEntryCode;
        internal TextEdit edType;
        internal TextEdit edArea;
        internal NumberEdit edWeight;
        internal NumberEdit edVolume;
        internal Galbenia.Windows.Controls.CheckBox IfUseEntryCode;
        internal Galbenia.Windows.Controls.CheckBox IfUseGoodsNum;
        internal Galbenia.Windows.Controls.CheckBox IsService;
        internal Galbenia.Windows.Controls.CheckBox iscombinationproduct;
        internal Galbenia.Windows.Controls.CheckBox IsScaleWeight;
        /// <summary>
        /// ScaleWeightType gets no handler of its own; only its neighbour IsScaleWeight is wired,
        /// through Change to doScaleWeightChange.
        /// </summary>
        internal DropDownEdit ScaleWeightType;
        internal XWSelectorEdit selectptypecategory;
        internal XWSelectorEdit selectptypelanvato;
        internal XWSelectorEdit itypeselector;
        internal XWSelectorEdit selectCustomItemtype;
        internal NumberEdit validdays;
        internal XWSelectorEdit ktypeSelector;
        /// <summary>
        /// Three hidden fields next to selectCustomItemtype; they are bound like the other hidden
        /// fields and not touched further in this class.
        /// </summary>
        internal HiddenField hidCustomItemId;
        internal HiddenField hidCustomItemFrom;
        internal HiddenField hidCustomItemReferenceIdList;
        internal XWSelectorEdit SelectTaxInfo;
        internal NumberEdit Tax;
        internal NumberEdit usefullifeday;
        internal XWSelectorEdit selectBtype;
        internal NumberEdit edintegral;
        /// <summary>
        /// serialVisible and serialcount get no handlers here; ifserial below is wired through
        /// Click.
        /// </summary>
        internal HPanel serialVisible;
        internal NumberEdit serialcount;
        internal Galbenia.Windows.Controls.CheckBox ifserial;
        internal MemoEdit edComment;
        /// <summary>
        /// Unit page: the base unit selector, four more unit selectors, SaleAuxiliaryUnit, two
        /// default-rate number fields, omprice, and the unit grid with its two buttons.
        /// </summary>
        internal TabPage setUnit;
        internal VPanel Unit;
        internal SelectorEdit BaseUnit;
        internal SelectorEdit FZUnit;
        internal NumberEdit buydefaultrate;
        internal SelectorEdit SaleUnit;
        internal SelectorEdit SaleAuxiliaryUnit;
        internal NumberEdit saledefaultrate;
        internal SelectorEdit BuyUnit;
        internal SelectorEdit StockUnit;
        internal NumberEdit omprice;
        internal Galbenia.Windows.Controls.Button AddGridData;
        /// <summary>
        /// The unit grid. Its columns are not fields: InitializeAction looks them up by name and
        /// uses them only to attach handlers, so code elsewhere that needs a column must fetch it
        /// again.
        /// </summary>
        internal XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnTransRates;
        /// <summary>
        /// Price page: five buy prices, a top buy price, ten sale prices, and retail, top and low
        /// sale prices. All 19 editors share doTextChanged, as does omprice on the unit page.
        /// </summary>
        internal TabPage ifdetailprice;
        internal VPanel detailPrice;
        internal NumberEdit edprebuyprice1;
        internal NumberEdit edprebuyprice2;
        internal NumberEdit edprebuyprice3;
        internal NumberEdit edprebuyprice4;
        internal NumberEdit edprebuyprice5;
        internal NumberEdit edtopbuyprice;
        internal NumberEdit edpresaleprice1;
        internal NumberEdit edpresaleprice2;
        internal NumberEdit edpresaleprice3;
        internal NumberEdit edpresaleprice4;
        internal NumberEdit edpresaleprice5;
        internal NumberEdit edpresaleprice6;
        internal NumberEdit edpresaleprice7;
        internal NumberEdit edpresaleprice8;
        internal NumberEdit edpresaleprice9;
        internal NumberEdit edpresaleprice10;
        internal NumberEdit edretailprice;
        internal NumberEdit edtopsaleprice;
        internal NumberEdit edlowsaleprice;
        /// <summary>
        /// omuse's Change goes to doTextEnable; OMVpanel itself gets no handler.
        /// </summary>
        internal VPanel OMVpanel;
        internal Galbenia.Windows.Controls.CheckBox omuse;
        internal TabPage tbPic;
        internal VPanel pic;
        internal ImageViewer imglist;
        internal Galbenia.Windows.Controls.Button btnUpImg;
        internal Galbenia.Windows.Controls.Button btnDelImg;
        /// <summary>
        /// tbCostom and tbStock each hold an outer panel and an inner panel, bound as separate
        /// fields.
        /// </summary>
        internal TabPage tbCostom;
        internal VPanel vpCostom;
        internal VPanel VpanelCostom;
        internal TabPage tbStock;
        internal VPanel vpStock;
        internal VPanel VpanelStock;
        /// <summary>
        /// gridStock gets no grid-level handler; only its one selector column is wired, with three
        /// handlers.
        /// </summary>
        internal XWGrid gridStock;
        /// <summary>The product's commission grid, as the employee page's (CommissionHelper fills it).</summary>
        internal XWGrid CommissionGrid;
        /// <summary>
        /// Footer controls: btnTrans, btnAddCustom and btnOk get Click handlers, while print,
        /// printPannel, hsCustom and closebtn are bound without any.
        /// </summary>
        internal XWPrintButton print;
        internal HSpacer printPannel;
        internal Galbenia.Windows.Controls.Button btnTrans;
        internal Galbenia.Windows.Controls.Button btnAddCustom;
        internal HSpacer hsCustom;
        internal Galbenia.Windows.Controls.Button btnOk;
        internal CloseButton closebtn;

        /// <summary>
        /// Runs in two phases that must stay in order: bind every control, then attach handlers. If
        /// a subscription runs before its lookup, or a lookup returns null, the += acts on a null
        /// reference and throws NullReferenceException. Each += adds one more delegate, so if this
        /// method ran twice on the same form, every handler would fire twice per event.
        /// </summary>
        protected override void InitializeAction()
        {
            // Each field's name equals its lookup string, so renaming a control in the markup
            // means changing both the string and the field here.
            edTypeid = GetControl<HiddenField>("edTypeid");
            edAction = GetControl<HiddenField>("edAction");
            edParId = GetControl<HiddenField>("edParId");
            inicanmodify = GetControl<HiddenField>("inicanmodify");
            edRandom = GetControl<HiddenField>("edRandom");
            newptypeid = GetControl<HiddenField>("newptypeid");
            SonCount = GetControl<HiddenField>("SonCount");
            SonNum = GetControl<HiddenField>("SonNum");
            viewFlag = GetControl<HiddenField>("viewFlag");
            moreUnitData = GetControl<HiddenField>("moreUnitData");
            AuxiliaryUnitData = GetControl<HiddenField>("AuxiliaryUnitData");
            CurrentSortID = GetControl<HiddenField>("CurrentSortID");
            editunit = GetControl<HiddenField>("editunit");
            pPrint = GetControl<VPanel>("pPrint");
            pageControl = GetControl<PageControl>("pageControl");
            tbBaseInfo = GetControl<TabPage>("tbBaseInfo");
            baseinfo = GetControl<VPanel>("baseinfo");
            edUserCode = GetControl<TextEdit>("edUserCode");
            edFullName = GetControl<TextEdit>("edFullName");
            edName = GetControl<TextEdit>("edName");
            edPinyin = GetControl<TextEdit>("edPinyin");
            edStandard = GetControl<TextEdit>("edStandard");
            edEntryCode = GetControl<XWSelectorEdit>("edEntryCode");
            edType = GetControl<TextEdit>("edType");
            edArea = GetControl<TextEdit>("edArea");
            edWeight = GetControl<NumberEdit>("edWeight");
            edVolume = GetControl<NumberEdit>("edVolume");
            IfUseEntryCode = GetControl<Galbenia.Windows.Controls.CheckBox>("IfUseEntryCode");
            IfUseGoodsNum = GetControl<Galbenia.Windows.Controls.CheckBox>("IfUseGoodsNum");
            IsService = GetControl<Galbenia.Windows.Controls.CheckBox>("IsService");
            iscombinationproduct = GetControl<Galbenia.Windows.Controls.CheckBox>("iscombinationproduct");
            IsScaleWeight = GetControl<Galbenia.Windows.Controls.CheckBox>("IsScaleWeight");
            ScaleWeightType = GetControl<DropDownEdit>("ScaleWeightType");
            selectptypecategory = GetControl<XWSelectorEdit>("selectptypecategory");
            selectptypelanvato = GetControl<XWSelectorEdit>("selectptypelanvato");
            itypeselector = GetControl<XWSelectorEdit>("itypeselector");
            selectCustomItemtype = GetControl<XWSelectorEdit>("selectCustomItemtype");
            validdays = GetControl<NumberEdit>("validdays");
            ktypeSelector = GetControl<XWSelectorEdit>("ktypeSelector");
            hidCustomItemId = GetControl<HiddenField>("hidCustomItemId");
            hidCustomItemFrom = GetControl<HiddenField>("hidCustomItemFrom");
            hidCustomItemReferenceIdList = GetControl<HiddenField>("hidCustomItemReferenceIdList");
            SelectTaxInfo = GetControl<XWSelectorEdit>("SelectTaxInfo");
            Tax = GetControl<NumberEdit>("Tax");
            usefullifeday = GetControl<NumberEdit>("usefullifeday");
            selectBtype = GetControl<XWSelectorEdit>("selectBtype");
            edintegral = GetControl<NumberEdit>("edintegral");
            serialVisible = GetControl<HPanel>("serialVisible");
            serialcount = GetControl<NumberEdit>("serialcount");
            ifserial = GetControl<Galbenia.Windows.Controls.CheckBox>("ifserial");
            edComment = GetControl<MemoEdit>("edComment");
            setUnit = GetControl<TabPage>("setUnit");
            Unit = GetControl<VPanel>("Unit");
            BaseUnit = GetControl<SelectorEdit>("BaseUnit");
            FZUnit = GetControl<SelectorEdit>("FZUnit");
            buydefaultrate = GetControl<NumberEdit>("buydefaultrate");
            SaleUnit = GetControl<SelectorEdit>("SaleUnit");
            SaleAuxiliaryUnit = GetControl<SelectorEdit>("SaleAuxiliaryUnit");
            saledefaultrate = GetControl<NumberEdit>("saledefaultrate");
            BuyUnit = GetControl<SelectorEdit>("BuyUnit");
            StockUnit = GetControl<SelectorEdit>("StockUnit");
            omprice = GetControl<NumberEdit>("omprice");
            AddGridData = GetControl<Galbenia.Windows.Controls.Button>("AddGridData");
            grid = GetControl<XWGrid>("grid");
            // Column keys embed the owning grid's name ("grid" here, "gridStock" further down)
            // together with the column's name. The local names differ from the keys: numberColumnN
            // is fetched as xWNumberColumnN, and entryCodeColumn as xWSelectorColumn1.
            SelectorColumn selectorColumn1 = GetControl<SelectorColumn>("__卍grid卍selectorColumn1");
            SelectorColumn selectorColumn2 = GetControl<SelectorColumn>("__卍grid卍selectorColumn2");
            SelectorColumn selectorColumn3 = GetControl<SelectorColumn>("__卍grid卍selectorColumn3");
            DropDownColumn dropDownColumn1 = GetControl<DropDownColumn>("__卍grid卍dropDownColumn1");
            XWNumberColumn numberColumn1 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn1");
            XWNumberColumn numberColumn2 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn2");
            XWNumberColumn numberColumn3 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn3");
            XWNumberColumn numberColumn4 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn4");
            XWNumberColumn numberColumn5 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn5");
            XWNumberColumn numberColumn6 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn6");
            XWNumberColumn numberColumn7 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn7");
            XWNumberColumn numberColumn8 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn8");
            XWNumberColumn numberColumn9 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn9");
            XWNumberColumn numberColumn10 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn10");
            XWNumberColumn numberColumn11 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn11");
            XWNumberColumn numberColumn12 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn12");
            XWNumberColumn numberColumn13 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn13");
            XWNumberColumn numberColumn14 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn14");
            XWNumberColumn numberColumn15 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn15");
            XWNumberColumn numberColumn16 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn16");
            XWNumberColumn numberColumn17 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn17");
            XWNumberColumn numberColumn18 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn18");
            XWNumberColumn numberColumn19 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn19");
            XWNumberColumn numberColumn20 = GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn20");
            XWSelectorColumn entryCodeColumn = GetControl<XWSelectorColumn>("__卍grid卍xWSelectorColumn1");
            CheckBoxColumn checkBoxColumn1 = GetControl<CheckBoxColumn>("__卍grid卍checkBoxColumn1");
            RowDeleteColumn rowDeleteColumn1 = GetControl<RowDeleteColumn>("__卍grid卍rowDeleteColumn1");
            btnTransRates = GetControl<Galbenia.Windows.Controls.Button>("btnTransRates");
            ifdetailprice = GetControl<TabPage>("ifdetailprice");
            detailPrice = GetControl<VPanel>("detailPrice");
            edprebuyprice1 = GetControl<NumberEdit>("edprebuyprice1");
            edprebuyprice2 = GetControl<NumberEdit>("edprebuyprice2");
            edprebuyprice3 = GetControl<NumberEdit>("edprebuyprice3");
            edprebuyprice4 = GetControl<NumberEdit>("edprebuyprice4");
            edprebuyprice5 = GetControl<NumberEdit>("edprebuyprice5");
            edtopbuyprice = GetControl<NumberEdit>("edtopbuyprice");
            edpresaleprice1 = GetControl<NumberEdit>("edpresaleprice1");
            edpresaleprice2 = GetControl<NumberEdit>("edpresaleprice2");
            edpresaleprice3 = GetControl<NumberEdit>("edpresaleprice3");
            edpresaleprice4 = GetControl<NumberEdit>("edpresaleprice4");
            edpresaleprice5 = GetControl<NumberEdit>("edpresaleprice5");
            edpresaleprice6 = GetControl<NumberEdit>("edpresaleprice6");
            edpresaleprice7 = GetControl<NumberEdit>("edpresaleprice7");
            edpresaleprice8 = GetControl<NumberEdit>("edpresaleprice8");
            edpresaleprice9 = GetControl<NumberEdit>("edpresaleprice9");
            edpresaleprice10 = GetControl<NumberEdit>("edpresaleprice10");
            edretailprice = GetControl<NumberEdit>("edretailprice");
            edtopsaleprice = GetControl<NumberEdit>("edtopsaleprice");
            edlowsaleprice = GetControl<NumberEdit>("edlowsaleprice");
            OMVpanel = GetControl<VPanel>("OMVpanel");
            omuse = GetControl<Galbenia.Windows.Controls.CheckBox>("omuse");
            tbPic = GetControl<TabPage>("tbPic");
            pic = GetControl<VPanel>("pic");
            imglist = GetControl<ImageViewer>("imglist");
            btnUpImg = GetControl<Galbenia.Windows.Controls.Button>("btnUpImg");
            btnDelImg = GetControl<Galbenia.Windows.Controls.Button>("btnDelImg");
            tbCostom = GetControl<TabPage>("tbCostom");
            vpCostom = GetControl<VPanel>("vpCostom");
            VpanelCostom = GetControl<VPanel>("VpanelCostom");
            tbStock = GetControl<TabPage>("tbStock");
            vpStock = GetControl<VPanel>("vpStock");
            VpanelStock = GetControl<VPanel>("VpanelStock");
            gridStock = GetControl<XWGrid>("gridStock");
            CommissionGrid = GetControl<XWGrid>("CommissionGrid");
            // The stock grid's only wired column, fetched the same way as the unit grid's columns
            // and likewise kept as a local.
            SelectorColumn stockColumn = GetControl<SelectorColumn>("__卍gridStock卍selectorColumn1");
            print = GetControl<XWPrintButton>("print");
            printPannel = GetControl<HSpacer>("printPannel");
            btnTrans = GetControl<Galbenia.Windows.Controls.Button>("btnTrans");
            btnAddCustom = GetControl<Galbenia.Windows.Controls.Button>("btnAddCustom");
            hsCustom = GetControl<HSpacer>("hsCustom");
            btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            closebtn = GetControl<CloseButton>("closebtn");

            // A direct cast: if Action is not a PtypeEditAction, this throws InvalidCastException
            // after every control is already bound but before any handler is attached.
            PtypeEditAction action = (PtypeEditAction)Action;
            // Form-level Loaded and Closing events go to the action, like every other event in
            // this method.
            Loaded += action.doLoad;
            Closing += action.doClosing;
            edFullName.Change += action._fullNameExit;
            // edEntryCode gets two handlers, doEntryCodeChange on Change and ValidateChars on
            // KeyDown, so a change to the entry-code rules may need to touch both.
            edEntryCode.Change += action.doEntryCodeChange;
            edEntryCode.KeyDown += action.ValidateChars;
            edWeight.Change += action.doWeightChange;
            edVolume.Change += action.doVolumeChange;
            // Check boxes report through Change here; ifserial further down is the one check box
            // field wired through Click instead.
            IfUseEntryCode.Change += action.doIfUseEntryCode;
            IfUseGoodsNum.Change += action.doIfUseGoodsNum;
            IsService.Change += action.doCheckIsService;
            iscombinationproduct.Change += action.doCheckiscombinationproduct;
            IsScaleWeight.Change += action.doScaleWeightChange;
            // ktypeSelector and selectBtype both react to Enter but use different handlers, isStop
            // and doEnterPress.
            ktypeSelector.EnterPress += action.isStop;
            selectBtype.EnterPress += action.doEnterPress;
            ifserial.Click += action.doCheckSerial;
            // BaseUnit has its own pair of handlers, while FZUnit, SaleUnit, BuyUnit and StockUnit
            // share doUnitSelect and doUnitDataSelectorSelected. Editing either shared handler
            // therefore changes the behaviour of all four selectors at once.
            BaseUnit.ButtonClick += action.doBaseUnitSelect;
            BaseUnit.SelectorSelected += action.doBaseUnitDataSelectorSelected;
            FZUnit.ButtonClick += action.doUnitSelect;
            FZUnit.SelectorSelected += action.doUnitDataSelectorSelected;
            SaleUnit.ButtonClick += action.doUnitSelect;
            SaleUnit.SelectorSelected += action.doUnitDataSelectorSelected;
            // SaleAuxiliaryUnit has a third, separate pair: doAuxiliaryUnitSelect and
            // doAuxiliaryUnitDataSelectorSelected.
            SaleAuxiliaryUnit.ButtonClick += action.doAuxiliaryUnitSelect;
            SaleAuxiliaryUnit.SelectorSelected += action.doAuxiliaryUnitDataSelectorSelected;
            BuyUnit.ButtonClick += action.doUnitSelect;
            BuyUnit.SelectorSelected += action.doUnitDataSelectorSelected;
            StockUnit.ButtonClick += action.doUnitSelect;
            StockUnit.SelectorSelected += action.doUnitDataSelectorSelected;
            // omprice is on the unit page but shares doTextChanged with the 19 price editors wired
            // further down.
            omprice.Change += action.doTextChanged;
            AddGridData.Click += action.doAddGridData;
            // Grid-level events go to doGridCellBeginEdit and doSelectedRowDeleting. The per-row
            // delete column has its own Click handler, doDel, so a row can be removed through
            // either path.
            grid.CellBeginEdit += action.doGridCellBeginEdit;
            grid.SelectedRowDeleting += action.doSelectedRowDeleting;
            // All three selector columns share doSelectPtypeUnit on ButtonClick, but their Change
            // handlers split: column 1 runs doUserCodeChange, while columns 2 and 3 share
            // doFullNameChange.
            selectorColumn1.ButtonClick += action.doSelectPtypeUnit;
            selectorColumn1.Change += action.doUserCodeChange;
            selectorColumn2.ButtonClick += action.doSelectPtypeUnit;
            selectorColumn2.Change += action.doFullNameChange;
            selectorColumn3.ButtonClick += action.doSelectPtypeUnit;
            selectorColumn3.Change += action.doFullNameChange;
            dropDownColumn1.Change += action.doRateTypeChange;
            // Of the twenty number columns, only column 1 runs onchangetranslateRate; columns 2 to
            // 20 all run onchangeprice, so a change to that handler affects 19 columns.
            numberColumn1.Change += action.onchangetranslateRate;
            numberColumn2.Change += action.onchangeprice;
            numberColumn3.Change += action.onchangeprice;
            numberColumn4.Change += action.onchangeprice;
            numberColumn5.Change += action.onchangeprice;
            numberColumn6.Change += action.onchangeprice;
            numberColumn7.Change += action.onchangeprice;
            numberColumn8.Change += action.onchangeprice;
            numberColumn9.Change += action.onchangeprice;
            numberColumn10.Change += action.onchangeprice;
            numberColumn11.Change += action.onchangeprice;
            numberColumn12.Change += action.onchangeprice;
            numberColumn13.Change += action.onchangeprice;
            numberColumn14.Change += action.onchangeprice;
            numberColumn15.Change += action.onchangeprice;
            numberColumn16.Change += action.onchangeprice;
            numberColumn17.Change += action.onchangeprice;
            numberColumn18.Change += action.onchangeprice;
            numberColumn19.Change += action.onchangeprice;
            numberColumn20.Change += action.onchangeprice;
            // The entry-code column hooks InitEdit rather than Change, unlike the other columns
            // wired here.
            entryCodeColumn.InitEdit += action.entrycodeIsReadOnly;
            checkBoxColumn1.Change += action.IsUseCheckedChange;
            // rowDeleteColumn1 is the per-row delete path, separate from the grid's
            // SelectedRowDeleting above.
            rowDeleteColumn1.Click += action.doDel;
            btnTransRates.Click += action.dobtnTransRates;
            // The 19 price editors, from edprebuyprice1 to edlowsaleprice, all share
            // doTextChanged.
            edprebuyprice1.Change += action.doTextChanged;
            edprebuyprice2.Change += action.doTextChanged;
            edprebuyprice3.Change += action.doTextChanged;
            edprebuyprice4.Change += action.doTextChanged;
            edprebuyprice5.Change += action.doTextChanged;
            edtopbuyprice.Change += action.doTextChanged;
            edpresaleprice1.Change += action.doTextChanged;
            edpresaleprice2.Change += action.doTextChanged;
            edpresaleprice3.Change += action.doTextChanged;
            edpresaleprice4.Change += action.doTextChanged;
            edpresaleprice5.Change += action.doTextChanged;
            edpresaleprice6.Change += action.doTextChanged;
            edpresaleprice7.Change += action.doTextChanged;
            edpresaleprice8.Change += action.doTextChanged;
            edpresaleprice9.Change += action.doTextChanged;
            edpresaleprice10.Change += action.doTextChanged;
            edretailprice.Change += action.doTextChanged;
            edtopsaleprice.Change += action.doTextChanged;
            edlowsaleprice.Change += action.doTextChanged;
            omuse.Change += action.doTextEnable;
            btnUpImg.Click += action.doUpImg;
            btnDelImg.Click += action.doDelImg;
            // The stock column's three events each go to a different handler: Change to
            // setKfullname, EnterPress to doKEnterPress, and ButtonClick to doSelectDefaultstock.
            stockColumn.Change += action.setKfullname;
            stockColumn.EnterPress += action.doKEnterPress;
            stockColumn.ButtonClick += action.doSelectDefaultstock;
            // btnTrans goes to diTrans, a different handler from dobtnTransRates, which serves
            // btnTransRates on the unit page.
            btnTrans.Click += action.diTrans;
            btnAddCustom.Click += action.doAddCustom;
            // Subscriptions run in sequence, so an exception at any earlier point leaves btnOk and
            // every later subscription without a handler.
            btnOk.Click += action.doOk;
        }

        /// <summary>
        /// 单位明细的单位选好后（PtypeEditAction.doSelectPtypeUnit 填好单元格之后）：结束单元格编辑，表格按新行刷新
        /// </summary>
        internal void UnitSelectorSelected(object sender, SelectorButtonClickEventArgs e)
        {
            // sender and e are not read; the call always targets grid, which only InitializeAction
            // assigns, so calling this before that method has run throws NullReferenceException.
            grid.EndEdit();
        }
    }
}
