/*
 * Wires the batch product-revision dialog to BatchRevisePtypeLineAction. The field drop-down and a
 * set of labelled HPanel rows, each holding the editor for one value, are looked up by layout name
 * and kept in internal fields. Only some editors get event handlers; the rest are only stored.
 * Confirming goes through btnOk to the action's doConfirm, while closebtn is fetched but gets no
 * handler here.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Base
{
    public class BatchRevisePtypeLineForm : global::Galbenia.Windows.Controls.Form
    {
        internal HPanel revisedField;
        internal DropDownEdit reviseFieldDrp;

        internal VPanel stockVP;
        internal HPanel defaultstockText1;
        internal XWSelectorEdit Stype;

        internal VPanel detailVP;

        /// <summary>
        /// Two radio-button variants each pair a TextEdit with a DropDownEdit; none of these six
        /// controls is subscribed to any event in this form.
        /// </summary>
        internal HPanel nameText;
        internal RadioButton textFirst;
        internal TextEdit textFullName1;
        internal DropDownEdit nameTextDrp1;
        internal RadioButton FirtText;
        internal DropDownEdit nameTextDrp2;
        internal TextEdit textFullName2;

        internal HPanel serialText;
        internal NumberEdit serialcount;

        internal HPanel manageText;
        internal RadioButtonList isUseRbtn;

        internal HPanel baseunitText;
        internal SelectorEdit BaseUnit;

        internal HPanel defaultunitText;
        internal DropDownEdit defaultunitdrp;

        /// <summary>
        /// These rows each carry both an A8 SelectorEdit and a V3 XWSelectorEdit for the same
        /// value, and the wiring below treats the two kinds differently.
        /// </summary>
        internal HPanel defautstockText2;
        internal SelectorEdit ktypeSelectorA8;
        internal XWSelectorEdit ktypeSelectorV3;

        internal HPanel defautinventoryText;
        internal SelectorEdit inventorySelectorA8;
        internal XWSelectorEdit inventorySelectorV3;

        internal HPanel defaultptypecategory;
        internal XWSelectorEdit selectptypecategory;

        internal HPanel defaultptypelanvato;
        internal XWSelectorEdit selectptypelanvato;

        internal HPanel stopbuyText;
        internal RadioButtonList isstopbuyRbtn;

        internal VPanel labelVP;

        internal Button btnOk;
        internal CloseButton closebtn;

        protected override void InitializeAction()
        {
            this.revisedField = GetControl<HPanel>("revisedField");
            this.reviseFieldDrp = GetControl<DropDownEdit>("reviseFieldDrp");
            this.stockVP = GetControl<VPanel>("stockVP");
            this.defaultstockText1 = GetControl<HPanel>("defaultstockText1");
            this.Stype = GetControl<XWSelectorEdit>("Stype");
            this.detailVP = GetControl<VPanel>("detailVP");

            this.nameText = GetControl<HPanel>("nameText");
            this.textFirst = GetControl<RadioButton>("textFirst");
            this.textFullName1 = GetControl<TextEdit>("textFullName1");
            this.nameTextDrp1 = GetControl<DropDownEdit>("nameTextDrp1");
            this.FirtText = GetControl<RadioButton>("FirtText");
            this.nameTextDrp2 = GetControl<DropDownEdit>("nameTextDrp2");
            this.textFullName2 = GetControl<TextEdit>("textFullName2");

            this.serialText = GetControl<HPanel>("serialText");
            this.serialcount = GetControl<NumberEdit>("serialcount");

            this.manageText = GetControl<HPanel>("manageText");
            this.isUseRbtn = GetControl<RadioButtonList>("isUseRbtn");

            this.baseunitText = GetControl<HPanel>("baseunitText");
            this.BaseUnit = GetControl<SelectorEdit>("BaseUnit");

            this.defaultunitText = GetControl<HPanel>("defaultunitText");
            this.defaultunitdrp = GetControl<DropDownEdit>("defaultunitdrp");

            this.defautstockText2 = GetControl<HPanel>("defautstockText2");
            this.ktypeSelectorA8 = GetControl<SelectorEdit>("ktypeSelectorA8");
            this.ktypeSelectorV3 = GetControl<XWSelectorEdit>("ktypeSelectorV3");

            this.defautinventoryText = GetControl<HPanel>("defautinventoryText");
            this.inventorySelectorA8 = GetControl<SelectorEdit>("inventorySelectorA8");
            this.inventorySelectorV3 = GetControl<XWSelectorEdit>("inventorySelectorV3");

            this.defaultptypecategory = GetControl<HPanel>("defaultptypecategory");
            this.selectptypecategory = GetControl<XWSelectorEdit>("selectptypecategory");

            this.defaultptypelanvato = GetControl<HPanel>("defaultptypelanvato");
            this.selectptypelanvato = GetControl<XWSelectorEdit>("selectptypelanvato");

            this.stopbuyText = GetControl<HPanel>("stopbuyText");
            this.isstopbuyRbtn = GetControl<RadioButtonList>("isstopbuyRbtn");

            this.labelVP = GetControl<VPanel>("labelVP");

            this.btnOk = GetControl<Button>("btnOk");
            this.closebtn = GetControl<CloseButton>("closebtn");

            // The form's Action must be a BatchRevisePtypeLineAction, or this cast throws before
            // any handler is attached.
            BatchRevisePtypeLineAction action =
                (BatchRevisePtypeLineAction)Action;
            // These two are the only Change subscriptions in the form; every other drop-down,
            // radio list and number edit raises nothing to the action.
            this.reviseFieldDrp.Change += new System.EventHandler(action.doFieldChange);
            this.Stype.Change += new System.EventHandler(action.doStypeChange);

            // BaseUnit has two routes: its button click goes to doBaseUnitSelect, and a completed
            // selection arrives separately with SelectorSelectedEventArgs.
            this.BaseUnit.ButtonClick += new System.EventHandler(action.doBaseUnitSelect);
            this.BaseUnit.SelectorSelected += new System.EventHandler<SelectorSelectedEventArgs>(action.doBaseUnitDataSelectorSelected);

            // Both warehouse selectors share doKEnterPress for the Enter key, but only the A8
            // selector also has a button handler, doSelectDefaultstock.
            this.ktypeSelectorA8.EnterPress += new System.EventHandler<EnterPressEventArgs>(action.doKEnterPress);
            this.ktypeSelectorA8.ButtonClick += new System.EventHandler(action.doSelectDefaultstock);
            this.ktypeSelectorV3.EnterPress += new System.EventHandler<EnterPressEventArgs>(action.doKEnterPress);

            // For inventory only the A8 selector is wired, for both Enter and its button;
            // inventorySelectorV3 gets no handler here, unlike its warehouse counterpart.
            this.inventorySelectorA8.EnterPress += new System.EventHandler<EnterPressEventArgs>(action.doiEnterPress);
            this.inventorySelectorA8.ButtonClick += new System.EventHandler(action.doSelectDefaultInventory);

            this.btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
