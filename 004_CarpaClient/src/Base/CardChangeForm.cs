/*
 * Binds every control of a card change bill screen to an internal field, then routes their change
 * and click events to a CardChangeAction, which holds the behaviour. InitializeAction must fill
 * the fields before wiring, because each subscription reads a field and would fail on an unfilled
 * one. The amount inputs come in two parallel sets, one with a W suffix and one without. Their
 * matching number inputs share handlers, so one handler serves both sets. Fourteen subscriptions
 * are made; every other control is reachable only through its field.
 */
namespace CarpaClient.Base {
    using System;
    using Galbenia.Windows.Controls;


    /// <summary>
    /// CardChangeForm
    /// </summary>	
    public class CardChangeForm : Form {
        /// <summary>
        /// The hidden fields carry the bill type and bill id with the form without showing them.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField BillNumberId;
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Subsite;
        internal DropDownEdit ChangeReason;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Department;
        internal DropDownEdit Currency;
        internal NumberEdit ExchangeRate;
        internal XWSelectorEdit Card;
        internal TextEdit CardName;
        internal TextEdit AddFunc;
        internal XWSelectorEdit Denominated;
        /// <summary>
        /// The three VPanel fields give access to whole containers of inputs, not to single inputs.
        /// </summary>
        internal VPanel customPanel;
        internal VPanel ForenginMoney;
        internal TextEdit Forenginvalue;
        internal TextEdit RzvalueW;
        internal TextEdit JvalueW;
        internal TextEdit YvalueW;
        internal TextEdit LjvalueW;
        internal TextEdit JzvalueW;
        internal TextEdit YjvalueW;
        /// <summary>
        /// ForeginV, LjvalueHW and JzvalueHW are NumberEdit while their neighbours are TextEdit.
        /// Among the amount fields, only these and their plain-named counterparts LjvalueH and
        /// JzvalueH get change handlers.
        /// </summary>
        internal NumberEdit ForeginV;
        internal NumberEdit LjvalueHW;
        internal NumberEdit JzvalueHW;
        internal TextEdit YjvalueHW;
        internal TextEdit ForValue;
        internal TextEdit ImpValue;
        internal TextEdit hlvalueCW;
        internal TextEdit JzvalueCW;
        internal VPanel ImportMoney;
        internal TextEdit Rzvalue;
        internal TextEdit Jvalue;
        internal TextEdit Yvalue;
        internal TextEdit Ljvalue;
        internal TextEdit Jzvalue;
        internal TextEdit Yjvalue;
        internal NumberEdit LjvalueH;
        internal NumberEdit JzvalueH;
        internal TextEdit YjvalueH;
        internal TextEdit LjvalueC;
        internal TextEdit JzvalueC;
        internal XWPrintButton btnPrintF;
        /// <summary>
        /// kpfReport comes from the same GetControl lookup as the inputs, so report items declared
        /// in the layout are found the same way.
        /// </summary>
        internal ReportAction kpfReport;
        internal Button CkcardF;
        internal Button LoadDraftF;
        internal Button VaildataDraftF;
        internal Button VaildataSaveF;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.BillType = this.GetControl<HiddenField>("BillType");
            this.BillNumberId = this.GetControl<HiddenField>("BillNumberId");
            this.BillDate = this.GetControl<DateEdit>("BillDate");
            this.BillCode = this.GetControl<TextEdit>("BillCode");
            this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
            this.ChangeReason = this.GetControl<DropDownEdit>("ChangeReason");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.Department = this.GetControl<XWSelectorEdit>("Department");
            this.Currency = this.GetControl<DropDownEdit>("Currency");
            this.ExchangeRate = this.GetControl<NumberEdit>("ExchangeRate");
            this.Card = this.GetControl<XWSelectorEdit>("Card");
            this.CardName = this.GetControl<TextEdit>("CardName");
            this.AddFunc = this.GetControl<TextEdit>("AddFunc");
            this.Denominated = this.GetControl<XWSelectorEdit>("Denominated");
            this.customPanel = this.GetControl<VPanel>("customPanel");
            this.ForenginMoney = this.GetControl<VPanel>("ForenginMoney");
            this.Forenginvalue = this.GetControl<TextEdit>("Forenginvalue");
            this.RzvalueW = this.GetControl<TextEdit>("RzvalueW");
            this.JvalueW = this.GetControl<TextEdit>("JvalueW");
            this.YvalueW = this.GetControl<TextEdit>("YvalueW");
            this.LjvalueW = this.GetControl<TextEdit>("LjvalueW");
            this.JzvalueW = this.GetControl<TextEdit>("JzvalueW");
            this.YjvalueW = this.GetControl<TextEdit>("YjvalueW");
            this.ForeginV = this.GetControl<NumberEdit>("ForeginV");
            this.LjvalueHW = this.GetControl<NumberEdit>("LjvalueHW");
            this.JzvalueHW = this.GetControl<NumberEdit>("JzvalueHW");
            this.YjvalueHW = this.GetControl<TextEdit>("YjvalueHW");
            this.ForValue = this.GetControl<TextEdit>("ForValue");
            this.ImpValue = this.GetControl<TextEdit>("ImpValue");
            this.hlvalueCW = this.GetControl<TextEdit>("hlvalueCW");
            this.JzvalueCW = this.GetControl<TextEdit>("JzvalueCW");
            this.ImportMoney = this.GetControl<VPanel>("ImportMoney");
            this.Rzvalue = this.GetControl<TextEdit>("Rzvalue");
            this.Jvalue = this.GetControl<TextEdit>("Jvalue");
            this.Yvalue = this.GetControl<TextEdit>("Yvalue");
            this.Ljvalue = this.GetControl<TextEdit>("Ljvalue");
            this.Jzvalue = this.GetControl<TextEdit>("Jzvalue");
            this.Yjvalue = this.GetControl<TextEdit>("Yjvalue");
            this.LjvalueH = this.GetControl<NumberEdit>("LjvalueH");
            this.JzvalueH = this.GetControl<NumberEdit>("JzvalueH");
            this.YjvalueH = this.GetControl<TextEdit>("YjvalueH");
            this.LjvalueC = this.GetControl<TextEdit>("LjvalueC");
            this.JzvalueC = this.GetControl<TextEdit>("JzvalueC");
            this.btnPrintF = this.GetControl<XWPrintButton>("btnPrintF");
            this.kpfReport = this.GetControl<ReportAction>("kpfReport");
            this.CkcardF = this.GetControl<Button>("CkcardF");
            this.LoadDraftF = this.GetControl<Button>("LoadDraftF");
            this.VaildataDraftF = this.GetControl<Button>("VaildataDraftF");
            this.VaildataSaveF = this.GetControl<Button>("VaildataSaveF");
            // The cast comes after every lookup and before any subscription. An action of another
            // type throws InvalidCastException here, before any handler is attached.
            CardChangeAction action = (CardChangeAction)this.Action;
            // Each header input gets its own action handler on Change, except the card name, the
            // AddFunc text and the Denominated selector, which get none.
            this.Subsite.Change += new EventHandler(action.onChange);
            this.Employee.Change += new EventHandler(action.Employchange);
            this.Currency.Change += new EventHandler(action.Smoney);
            this.ExchangeRate.Change += new EventHandler(action.ReasonRate);
            this.Card.Change += new EventHandler(action.UserCodeSelected);
            this.ForeginV.Change += new EventHandler(action.FmoneyChang);
            // ImportValue is shared with LjvalueH, and Ldiffall is shared the same way by
            // JzvalueHW and JzvalueH. The sender argument of these shared handlers tells which
            // input fired.
            this.LjvalueHW.Change += new EventHandler(action.ImportValue);
            this.JzvalueHW.Change += new EventHandler(action.Ldiffall);
            this.LjvalueH.Change += new EventHandler(action.ImportValue);
            this.JzvalueH.Change += new EventHandler(action.Ldiffall);
            // The four buttons each call a separate action method on click. btnPrintF is looked up
            // but gets no handler here.
            this.CkcardF.Click += new EventHandler(action.doViewCard);
            this.LoadDraftF.Click += new EventHandler(action.indraft);
            this.VaildataDraftF.Click += new EventHandler(action.saveOk);
            this.VaildataSaveF.Click += new EventHandler(action.CompleteSave);
        }
    }
    
}
