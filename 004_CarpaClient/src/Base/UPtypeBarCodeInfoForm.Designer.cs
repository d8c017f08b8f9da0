namespace CarpaClient.Base {
    using System;
    using System.Windows.Browser;
    using Galbenia.Windows.Controls;
    using CarpaServer.Proxy;


    public class UPtypeBarCodeInfoForm: Form {
        internal HiddenField otypeParentId1;
        
        internal HiddenField otypeParentId2;
        
        internal HiddenField otypeParentId3;
        
        internal HiddenField otypeParentId4;
        
        internal HiddenField otypeParentId5;
        
        internal HiddenField otypeParentId6;
        
        internal HiddenField otypeParentId7;
        
        internal HiddenField otypeParentId8;
        
        internal XWSelectorEdit sPtype;
        
        internal XWSelectorEdit sCtype;
        
        internal XWSelectorEdit sWtype;
        
        internal XWSelectorEdit sOtype1;
        
        internal XWSelectorEdit sOtype2;
        
        internal XWSelectorEdit sOtype3;
        
        internal XWSelectorEdit sOtype4;
        
        internal XWSelectorEdit sOtype5;
        
        internal XWSelectorEdit sOtype6;
        
        internal XWSelectorEdit sOtype7;
        
        internal XWSelectorEdit sOtype8;
        
        internal XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.otypeParentId1 = this.GetControl<HiddenField>("otypeParentId1");
            this.otypeParentId2 = this.GetControl<HiddenField>("otypeParentId2");
            this.otypeParentId3 = this.GetControl<HiddenField>("otypeParentId3");
            this.otypeParentId4 = this.GetControl<HiddenField>("otypeParentId4");
            this.otypeParentId5 = this.GetControl<HiddenField>("otypeParentId5");
            this.otypeParentId6 = this.GetControl<HiddenField>("otypeParentId6");
            this.otypeParentId7 = this.GetControl<HiddenField>("otypeParentId7");
            this.otypeParentId8 = this.GetControl<HiddenField>("otypeParentId8");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.sCtype = this.GetControl<XWSelectorEdit>("sCtype");
            this.sWtype = this.GetControl<XWSelectorEdit>("sWtype");
            this.sOtype1 = this.GetControl<XWSelectorEdit>("sOtype1");
            this.sOtype2 = this.GetControl<XWSelectorEdit>("sOtype2");
            this.sOtype3 = this.GetControl<XWSelectorEdit>("sOtype3");
            this.sOtype4 = this.GetControl<XWSelectorEdit>("sOtype4");
            this.sOtype5 = this.GetControl<XWSelectorEdit>("sOtype5");
            this.sOtype6 = this.GetControl<XWSelectorEdit>("sOtype6");
            this.sOtype7 = this.GetControl<XWSelectorEdit>("sOtype7");
            this.sOtype8 = this.GetControl<XWSelectorEdit>("sOtype8");
            Button __button1 = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            UPtypeBarCodeInfoAction action = ((UPtypeBarCodeInfoAction)(this.Action));
            __button1.Click += new System.EventHandler(action.ShowData);
        }
    }
}
