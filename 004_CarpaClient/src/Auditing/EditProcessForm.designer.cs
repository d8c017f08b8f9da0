namespace CarpaClient.Auditing {
    
    
    public partial class EditProcessForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField billName;
        
        internal Galbenia.Windows.Controls.HiddenField auditID;
        
        internal Galbenia.Windows.Controls.HiddenField specialName;
        
        internal Galbenia.Windows.Controls.HiddenField specialValue;
        
        internal Galbenia.Windows.Controls.HiddenField inStockVisible;
        
        internal Galbenia.Windows.Controls.HiddenField stypeFullName;
        
        internal Galbenia.Windows.Controls.HiddenField view;
        
        internal Galbenia.Windows.Controls.HiddenField rt_2;
        
        internal Galbenia.Windows.Controls.HiddenField rt_3;
        
        internal Galbenia.Windows.Controls.HiddenField rt_4;
        
        internal Galbenia.Windows.Controls.HiddenField rt_5;
        
        internal Galbenia.Windows.Controls.HiddenField rt_6;
        
        internal Galbenia.Windows.Controls.HiddenField rt_7;
        
        internal Galbenia.Windows.Controls.HiddenField rt_8;
        
        internal Galbenia.Windows.Controls.HiddenField rt_9;
        
        internal Galbenia.Windows.Controls.HiddenField rt_10;
        
        internal Galbenia.Windows.Controls.HiddenField rt_11;
        
        internal Galbenia.Windows.Controls.HiddenField rt_12;
        
        internal Galbenia.Windows.Controls.HiddenField rt_13;
        
        internal Galbenia.Windows.Controls.HiddenField rt_15;
        
        internal Galbenia.Windows.Controls.HiddenField rt_16;
        
        internal Galbenia.Windows.Controls.HiddenField rt_17;
        
        internal Galbenia.Windows.Controls.HiddenField rt_18;
        
        internal Galbenia.Windows.Controls.HiddenField rt_19;
        
        internal Galbenia.Windows.Controls.HiddenField rt_20;
        
        internal Galbenia.Windows.Controls.HiddenField rt_21;
        
        internal Galbenia.Windows.Controls.HiddenField rt_22;
        
        internal Galbenia.Windows.Controls.HiddenField rt_23;
        
        internal Galbenia.Windows.Controls.HiddenField rt_24;
        
        internal Galbenia.Windows.Controls.HiddenField rt_25;
        
        internal Galbenia.Windows.Controls.HiddenField rt_26;
        
        internal Galbenia.Windows.Controls.HiddenField rt_27;
        
        internal Galbenia.Windows.Controls.HiddenField rt_28;
        
        internal Galbenia.Windows.Controls.HiddenField rt_29;
        
        internal Galbenia.Windows.Controls.HiddenField rt_30;
        
        internal Galbenia.Windows.Controls.HiddenField rt_31;
        
        internal Galbenia.Windows.Controls.HiddenField rt_32;
        
        internal Galbenia.Windows.Controls.TextLabel stype;
        
        internal Galbenia.Windows.Controls.RadioButtonList auditType;
        
        internal Galbenia.Windows.Controls.CheckBox inOutAudit;
        
        internal Galbenia.Windows.Controls.SelectorEdit specialOperator;
        
        internal Galbenia.Windows.Controls.Button addBefore;
        
        internal Galbenia.Windows.Controls.Button addAfter;
        
        internal Galbenia.Windows.Controls.Button deleteStep;
        
        internal Galbenia.Windows.Controls.PageControl tbControl;
        
        internal Galbenia.Windows.Controls.TabPage tb1;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.TabPage tb2;
        
        internal Galbenia.Windows.Controls.XWGrid grid1;
        
        internal Galbenia.Windows.Controls.Button confirm;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.billName = this.GetControl<Galbenia.Windows.Controls.HiddenField>("billName");
            this.auditID = this.GetControl<Galbenia.Windows.Controls.HiddenField>("auditID");
            this.specialName = this.GetControl<Galbenia.Windows.Controls.HiddenField>("specialName");
            this.specialValue = this.GetControl<Galbenia.Windows.Controls.HiddenField>("specialValue");
            this.inStockVisible = this.GetControl<Galbenia.Windows.Controls.HiddenField>("inStockVisible");
            this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.HiddenField>("stypeFullName");
            this.view = this.GetControl<Galbenia.Windows.Controls.HiddenField>("view");
            this.rt_2 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_2");
            this.rt_3 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_3");
            this.rt_4 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_4");
            this.rt_5 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_5");
            this.rt_6 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_6");
            this.rt_7 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_7");
            this.rt_8 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_8");
            this.rt_9 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_9");
            this.rt_10 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_10");
            this.rt_11 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_11");
            this.rt_12 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_12");
            this.rt_13 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_13");
            this.rt_15 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_15");
            this.rt_16 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_16");
            this.rt_17 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_17");
            this.rt_18 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_18");
            this.rt_19 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_19");
            this.rt_20 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_20");
            this.rt_21 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_21");
            this.rt_22 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_22");
            this.rt_23 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_23");
            this.rt_24 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_24");
            this.rt_25 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_25");
            this.rt_26 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_26");
            this.rt_27 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_27");
            this.rt_28 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_28");
            this.rt_29 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_29");
            this.rt_30 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_30");
            this.rt_31 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_31");
            this.rt_32 = this.GetControl<Galbenia.Windows.Controls.HiddenField>("rt_32");
            this.stype = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stype");
            this.auditType = this.GetControl<Galbenia.Windows.Controls.RadioButtonList>("auditType");
            this.inOutAudit = this.GetControl<Galbenia.Windows.Controls.CheckBox>("inOutAudit");
            this.specialOperator = this.GetControl<Galbenia.Windows.Controls.SelectorEdit>("specialOperator");
            this.addBefore = this.GetControl<Galbenia.Windows.Controls.Button>("addBefore");
            this.addAfter = this.GetControl<Galbenia.Windows.Controls.Button>("addAfter");
            this.deleteStep = this.GetControl<Galbenia.Windows.Controls.Button>("deleteStep");
            this.tbControl = this.GetControl<Galbenia.Windows.Controls.PageControl>("tbControl");
            this.tb1 = this.GetControl<Galbenia.Windows.Controls.TabPage>("tb1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.TextColumn __卍grid卍textColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍grid卍textColumn1");
            Galbenia.Windows.Controls.SelectorColumn __卍grid卍selectorColumn1 = this.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍grid卍selectorColumn1");
            Galbenia.Windows.Controls.SelectorColumn __卍grid卍selectorColumn2 = this.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍grid卍selectorColumn2");
            this.tb2 = this.GetControl<Galbenia.Windows.Controls.TabPage>("tb2");
            this.grid1 = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid1");
            Galbenia.Windows.Controls.TextColumn __卍grid1卍textColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍grid1卍textColumn1");
            Galbenia.Windows.Controls.SelectorColumn __卍grid1卍selectorColumn1 = this.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍grid1卍selectorColumn1");
            Galbenia.Windows.Controls.SelectorColumn __卍grid1卍selectorColumn2 = this.GetControl<Galbenia.Windows.Controls.SelectorColumn>("__卍grid1卍selectorColumn2");
            this.confirm = this.GetControl<Galbenia.Windows.Controls.Button>("confirm");
            CarpaClient.Auditing.EditProcessAction act = ((CarpaClient.Auditing.EditProcessAction)(this.Action));
            this.Loaded+= new System.EventHandler(act.doInitializeAction);
            this.auditType.Change+= new System.EventHandler(act.doAuditTypeChange);
            this.inOutAudit.Change+= new System.EventHandler(act.doInOutSettings);
            this.specialOperator.SelectorInit+= new System.EventHandler<Galbenia.Windows.Controls.SelectorInitEventArgs>(act.doSpeciaInit);
            this.specialOperator.ButtonClick+= new System.EventHandler(act.doSelectSe);
            this.addBefore.Click+= new System.EventHandler(act.doInsertBefore);
            this.addAfter.Click+= new System.EventHandler(act.doInsertAfter);
            this.deleteStep.Click+= new System.EventHandler(act.doDelete);
            this.grid.RowDeleted+= new System.EventHandler(act.setLevel);
            __卍grid卍textColumn1.LostFocus+= new System.EventHandler(act.setLevel);
            __卍grid卍selectorColumn1.ButtonClick+= new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(act.doSelectop);
            __卍grid卍selectorColumn1.SelectorSelected+= new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(act.onSelectedCommonOperator);
            __卍grid卍selectorColumn2.ButtonClick+= new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(act.doSelectorInit);
            __卍grid卍selectorColumn2.SelectorSelected+= new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(act.OnSelectedReason);
            this.grid1.RowDeleted+= new System.EventHandler(act.setLevel);
            __卍grid1卍textColumn1.LostFocus+= new System.EventHandler(act.setLevel);
            __卍grid1卍selectorColumn1.ButtonClick+= new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(act.doSelectop);
            __卍grid1卍selectorColumn1.SelectorSelected+= new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(act.onSelectedCommonOperator);
            __卍grid1卍selectorColumn2.ButtonClick+= new System.EventHandler<Galbenia.Windows.Controls.SelectorButtonClickEventArgs>(act.doSelectorInit);
            __卍grid1卍selectorColumn2.SelectorSelected+= new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(act.OnSelectedReason);
            this.confirm.Click+= new System.EventHandler(act.doConfirm);
        }
    }
}
