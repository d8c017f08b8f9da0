/*
 * Resolves the form's header editors, two XWGrid instances, Basegrid and Costgrid, each with seven
 * column controls, and a hotkey by name, then subscribes CostBillAuditingTemplateEditAction
 * handlers to their events. The two grids' column blocks are identical apart from the grid part of
 * each key, and each column subscribes the same handlers in both grids, so one handler serves both
 * grids and any per-grid behaviour has to come from its arguments. Column controls and the hotkey
 * stay in locals rather than fields. Among header controls, edFullName, com, IsCombineRow and
 * btnOk get handlers; the rest get none here.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Account;

namespace CarpaClient.Account
{
    public class CostBillAuditingTemplateEditForm : Form
    {
        internal HiddenField sys;
        internal HiddenField iscanmodify;
        internal VPanel mainvpan;
        internal HPanel formpanel;
        internal DropDownEdit ddlChargeOffType;
        internal TextEdit edUserCode;
        internal TextEdit edFullName;
        internal SelectorEdit com;
        internal TextLabel edBillType;
        internal XWSelectorEdit Subsite;
        internal TabPage isBase;
        internal XWGrid Basegrid;
        internal TabPage isCost;
        internal XWGrid Costgrid;
        internal HPanel bottompanle;
        internal DropDownEdit edGroup;
        internal DropDownEdit edDefault;
        internal DropDownEdit IsCombineRow;
        internal TextLabel edCreator;
        internal Button btnOk;
        internal HSpacer hsp;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.sys = base.GetControl<HiddenField>("sys");
            this.iscanmodify = base.GetControl<HiddenField>("iscanmodify");
            this.mainvpan = base.GetControl<VPanel>("mainvpan");
            this.formpanel = base.GetControl<HPanel>("formpanel");
            this.ddlChargeOffType = base.GetControl<DropDownEdit>("ddlChargeOffType");
            this.edUserCode = base.GetControl<TextEdit>("edUserCode");
            this.edFullName = base.GetControl<TextEdit>("edFullName");
            this.com = base.GetControl<SelectorEdit>("com");
            this.edBillType = base.GetControl<TextLabel>("edBillType");
            this.Subsite = base.GetControl<XWSelectorEdit>("Subsite");
            this.isBase = base.GetControl<TabPage>("isBase");
            this.Basegrid = base.GetControl<XWGrid>("Basegrid");
            // Each column key is two underscores, 卍, the grid name, 卍 and the column name; the
            // grid part of the key is what separates Basegrid's columns from Costgrid's columns of
            // the same name.
            SelectorColumn _卍Basegrid卍selectorColumn1 = base.GetControl<SelectorColumn>("__卍Basegrid卍selectorColumn1");
            DropDownColumn _卍Basegrid卍dropDownColumn1 = base.GetControl<DropDownColumn>("__卍Basegrid卍dropDownColumn1");
            XWSelectorColumn _卍Basegrid卍xWSelectorColumn1 = base.GetControl<XWSelectorColumn>("__卍Basegrid卍xWSelectorColumn1");
            XWSelectorColumn _卍Basegrid卍xWSelectorColumn2 = base.GetControl<XWSelectorColumn>("__卍Basegrid卍xWSelectorColumn2");
            SelectorColumn _卍Basegrid卍selectorColumn2 = base.GetControl<SelectorColumn>("__卍Basegrid卍selectorColumn2");
            SelectorColumn _卍Basegrid卍selectorColumn3 = base.GetControl<SelectorColumn>("__卍Basegrid卍selectorColumn3");
            RowDeleteColumn _卍Basegrid卍rowDeleteColumn1 = base.GetControl<RowDeleteColumn>("__卍Basegrid卍rowDeleteColumn1");
            // Costgrid's seven column lookups repeat Basegrid's in name, type and order, differing
            // only in the grid part of the key.
            this.isCost = base.GetControl<TabPage>("isCost");
            this.Costgrid = base.GetControl<XWGrid>("Costgrid");
            SelectorColumn _卍Costgrid卍selectorColumn1 = base.GetControl<SelectorColumn>("__卍Costgrid卍selectorColumn1");
            DropDownColumn _卍Costgrid卍dropDownColumn1 = base.GetControl<DropDownColumn>("__卍Costgrid卍dropDownColumn1");
            XWSelectorColumn _卍Costgrid卍xWSelectorColumn1 = base.GetControl<XWSelectorColumn>("__卍Costgrid卍xWSelectorColumn1");
            XWSelectorColumn _卍Costgrid卍xWSelectorColumn2 = base.GetControl<XWSelectorColumn>("__卍Costgrid卍xWSelectorColumn2");
            SelectorColumn _卍Costgrid卍selectorColumn2 = base.GetControl<SelectorColumn>("__卍Costgrid卍selectorColumn2");
            SelectorColumn _卍Costgrid卍selectorColumn3 = base.GetControl<SelectorColumn>("__卍Costgrid卍selectorColumn3");
            RowDeleteColumn _卍Costgrid卍rowDeleteColumn1 = base.GetControl<RowDeleteColumn>("__卍Costgrid卍rowDeleteColumn1");
            this.bottompanle = base.GetControl<HPanel>("bottompanle");
            this.edGroup = base.GetControl<DropDownEdit>("edGroup");
            this.edDefault = base.GetControl<DropDownEdit>("edDefault");
            this.IsCombineRow = base.GetControl<DropDownEdit>("IsCombineRow");
            this.edCreator = base.GetControl<TextLabel>("edCreator");
            this.btnOk = base.GetControl<Button>("btnOk");
            // The hotkey is fetched like any control and kept as a local; its only link is the
            // Execute subscription to kjsave below.
            Hotkey _hotkey1 = base.GetControl<Hotkey>("__hotkey1");
            this.hsp = base.GetControl<HSpacer>("hsp");
            // The cast throws InvalidCastException unless base.Action is a
            // CostBillAuditingTemplateEditAction, and it must succeed before any subscription
            // since each one reads a method of action.
            CostBillAuditingTemplateEditAction action = (CostBillAuditingTemplateEditAction) base.Action;
            this.edFullName.EnterPress += action.doedFEnPress;
            this.com.ButtonClick += action.doSelectExplain;
            this.Basegrid.CellBeginEdit += action.doCellBeginEdit;
            // selectorColumn1 is the only column with three subscriptions: Change, EnterPress and
            // ButtonClick each go to a separate handler.
            _卍Basegrid卍selectorColumn1.Change += action.doComDataChange;
            _卍Basegrid卍selectorColumn1.EnterPress += action.doSummaryEnterPress;
            _卍Basegrid卍selectorColumn1.ButtonClick += action.doSelSummary;
            _卍Basegrid卍dropDownColumn1.Change += action.doRowChange;
            // xWSelectorColumn1 and xWSelectorColumn2 both report Change to doAccountChange, so
            // together with Costgrid that handler serves four columns.
            _卍Basegrid卍xWSelectorColumn1.Change += action.doAccountChange;
            _卍Basegrid卍xWSelectorColumn2.Change += action.doAccountChange;
            // selectorColumn2 and selectorColumn3 share doEnterPress for EnterPress but split on
            // ButtonClick, to doTotalClick and doAciClick.
            _卍Basegrid卍selectorColumn2.EnterPress += action.doEnterPress;
            _卍Basegrid卍selectorColumn2.ButtonClick += action.doTotalClick;
            _卍Basegrid卍selectorColumn3.EnterPress += action.doEnterPress;
            _卍Basegrid卍selectorColumn3.ButtonClick += action.doAciClick;
            _卍Basegrid卍rowDeleteColumn1.Click += action.doDeleteRowData;
            // From here Costgrid receives exactly the subscriptions Basegrid received, in the same
            // order, starting with the shared doCellBeginEdit.
            this.Costgrid.CellBeginEdit += action.doCellBeginEdit;
            _卍Costgrid卍selectorColumn1.Change += action.doComDataChange;
            _卍Costgrid卍selectorColumn1.EnterPress += action.doSummaryEnterPress;
            _卍Costgrid卍selectorColumn1.ButtonClick += action.doSelSummary;
            _卍Costgrid卍dropDownColumn1.Change += action.doRowChange;
            _卍Costgrid卍xWSelectorColumn1.Change += action.doAccountChange;
            _卍Costgrid卍xWSelectorColumn2.Change += action.doAccountChange;
            _卍Costgrid卍selectorColumn2.EnterPress += action.doEnterPress;
            _卍Costgrid卍selectorColumn2.ButtonClick += action.doTotalClick;
            _卍Costgrid卍selectorColumn3.EnterPress += action.doEnterPress;
            _卍Costgrid卍selectorColumn3.ButtonClick += action.doAciClick;
            _卍Costgrid卍rowDeleteColumn1.Click += action.doDeleteRowData;
            // IsCombineRow is the only one of the three bottom drop-downs with a handler; edGroup
            // and edDefault get none here.
            this.IsCombineRow.Change += action.doiscombinrowchange;
            this.btnOk.Click += action.doOk;
            // The hotkey's Execute calls kjsave, a separate handler from btnOk's doOk.
            _hotkey1.Execute += action.kjsave;
        }
    }
}
