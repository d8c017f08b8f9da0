/*
 * Looks up the form's controls and stores them all in internal fields. These are company name and
 * password inputs, an EShop drop-down, ten selector edits, five checkboxes, an hour number edit,
 * radio buttons, panels, labels and a page control. Seven events are then routed to
 * ApplyAppFromWebShopAction: the two sync buttons, the OK button, the EShop and Branch changes,
 * and two checkbox changes. The Cancel button and every other control get no handler here.
 */
namespace CarpaClient.WebShop
{
    using System;
    using Galbenia.Windows.Controls;

    public class ApplyAppFromWebShopForm : Form
    {
        /// <summary>
        /// OK and Cancel are declared first but looked up last; the order of lookups does not
        /// affect which handler each event reaches.
        /// </summary>
        internal Button OK;
        internal CancelButton Cancel;
        internal PageControl Pctl;
        internal Label lbl;
        internal TextEdit CompanyName;
        internal PasswordEdit Password;
        internal Label lbl2;
        internal Button SynEtypeAndKtype;
        internal Button SynBtype;
        internal Label lbl3;
        internal DropDownEdit EShop;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit DefaultBtype;
        internal XWSelectorEdit GuaBank;
        internal XWSelectorEdit BuyerBank;
        internal XWSelectorEdit Skzf;
        internal XWSelectorEdit PayBtype;
        internal XWSelectorEdit PayBank;
        internal XWSelectorEdit TranBank;
        internal XWSelectorEdit Fkzf;
        /// <summary>
        /// IsEnabledAutoUpdate and IsUpdateQty each get a change handler, whereas IsDownFreight,
        /// IsUpdateCode and IsUpdateQtyZero are only stored.
        /// </summary>
        internal CheckBox IsEnabledAutoUpdate;
        internal NumberEdit TxtHour;
        internal CheckBox IsDownFreight;
        internal CheckBox IsUpdateCode;
        internal CheckBox IsUpdateQty;
        internal HPanel hp3;
        internal RadioButton rad1;
        internal HPanel hp1;
        internal RadioButton rad2;
        internal XWSelectorEdit Ktype;
        internal HPanel hp2;
        internal CheckBox IsUpdateQtyZero;

        protected override void InitializeAction()
        {
            this.Pctl = base.GetControl<PageControl>("Pctl");
            this.lbl = base.GetControl<Label>("lbl");
            this.CompanyName = base.GetControl<TextEdit>("CompanyName");
            this.Password = base.GetControl<PasswordEdit>("Password");
            this.lbl2 = base.GetControl<Label>("lbl2");
            this.SynEtypeAndKtype = base.GetControl<Button>("SynEtypeAndKtype");
            this.SynBtype = base.GetControl<Button>("SynBtype");
            this.lbl3 = base.GetControl<Label>("lbl3");
            this.EShop = base.GetControl<DropDownEdit>("EShop");
            this.Branch = base.GetControl<XWSelectorEdit>("Branch");
            this.DefaultBtype = base.GetControl<XWSelectorEdit>("DefaultBtype");
            this.GuaBank = base.GetControl<XWSelectorEdit>("GuaBank");
            this.BuyerBank = base.GetControl<XWSelectorEdit>("BuyerBank");
            this.Skzf = base.GetControl<XWSelectorEdit>("Skzf");
            this.PayBtype = base.GetControl<XWSelectorEdit>("PayBtype");
            this.PayBank = base.GetControl<XWSelectorEdit>("PayBank");
            this.TranBank = base.GetControl<XWSelectorEdit>("TranBank");
            this.Fkzf = base.GetControl<XWSelectorEdit>("Fkzf");
            this.IsEnabledAutoUpdate = base.GetControl<CheckBox>("IsEnabledAutoUpdate");
            this.TxtHour = base.GetControl<NumberEdit>("TxtHour");
            this.IsDownFreight = base.GetControl<CheckBox>("IsDownFreight");
            this.IsUpdateCode = base.GetControl<CheckBox>("IsUpdateCode");
            this.IsUpdateQty = base.GetControl<CheckBox>("IsUpdateQty");
            this.hp3 = base.GetControl<HPanel>("hp3");
            this.rad1 = base.GetControl<RadioButton>("rad1");
            this.hp1 = base.GetControl<HPanel>("hp1");
            this.rad2 = base.GetControl<RadioButton>("rad2");
            this.Ktype = base.GetControl<XWSelectorEdit>("Ktype");
            this.hp2 = base.GetControl<HPanel>("hp2");
            this.IsUpdateQtyZero = base.GetControl<CheckBox>("IsUpdateQtyZero");
            this.OK = base.GetControl<Button>("OK");
            // Cancel is typed CancelButton and gets no Click handler here.
            this.Cancel = base.GetControl<CancelButton>("Cancel");
            ApplyAppFromWebShopAction base2 = (ApplyAppFromWebShopAction) base.Action;
            this.SynEtypeAndKtype.Click += new EventHandler(base2.SynEtypeAndKtypeClick);
            this.SynBtype.Click += new EventHandler(base2.SynBtypeToEShop);
            // EShop and Branch share OnDropDownListChanged, although Branch is a selector edit
            // rather than a DropDownEdit, so one handler serves changes from both.
            this.EShop.Change += new EventHandler(base2.OnDropDownListChanged);
            this.Branch.Change += new EventHandler(base2.OnDropDownListChanged);
            // Subscribing with += adds to any existing handlers, so calling InitializeAction twice
            // would make each of these handlers run twice per event.
            this.IsEnabledAutoUpdate.Change += new EventHandler(base2.AutoUpdateChange);
            this.IsUpdateQty.Change += new EventHandler(base2.IsUpdateQtyChange);
            // OK's Click goes to OKButtonClick and is hooked last, once every field above has been
            // assigned.
            this.OK.Click += new EventHandler(base2.OKButtonClick);
        }
    }
}
