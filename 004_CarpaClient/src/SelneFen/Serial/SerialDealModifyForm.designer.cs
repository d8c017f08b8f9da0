#pragma warning disable 1591

namespace SelneFen.Serial {
    
    
    public class SerialDealModifyForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.HiddenField btypeid1;
        
        internal Galbenia.Windows.Controls.HiddenField btypeid2;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit kfullname;
        
        internal Galbenia.Windows.Controls.HPanel p1;
        
        internal Galbenia.Windows.Controls.HPanel p2;
        
        internal Galbenia.Windows.Controls.TextEdit costprice;
        
        internal Galbenia.Windows.Controls.HPanel p3;
        
        internal Galbenia.Windows.Controls.HPanel p4;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit gfullname;
        
        internal Galbenia.Windows.Controls.HPanel p5;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit jfullname;
        
        internal Galbenia.Windows.Controls.HPanel p6;
        
        internal Galbenia.Windows.Controls.TextEdit nuser;
        
        internal Galbenia.Windows.Controls.HPanel p7;
        
        internal Galbenia.Windows.Controls.HPanel p8;
        
        internal Galbenia.Windows.Controls.HPanel p9;
        
        internal Galbenia.Windows.Controls.HPanel p10;
        
        internal Galbenia.Windows.Controls.HPanel p11;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.btypeid1 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("btypeid1");
            this.btypeid2 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("btypeid2");
            this.kfullname = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("kfullname");
            this.p1 = base.GetControl<Galbenia.Windows.Controls.HPanel>("p1");
            this.p2 = base.GetControl<Galbenia.Windows.Controls.HPanel>("p2");
            this.costprice = base.GetControl<Galbenia.Windows.Controls.TextEdit>("costprice");
            this.p3 = base.GetControl<Galbenia.Windows.Controls.HPanel>("p3");
            this.p4 = base.GetControl<Galbenia.Windows.Controls.HPanel>("p4");
            this.gfullname = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("gfullname");
            this.p5 = base.GetControl<Galbenia.Windows.Controls.HPanel>("p5");
            this.jfullname = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("jfullname");
            this.p6 = base.GetControl<Galbenia.Windows.Controls.HPanel>("p6");
            this.nuser = base.GetControl<Galbenia.Windows.Controls.TextEdit>("nuser");
            this.p7 = base.GetControl<Galbenia.Windows.Controls.HPanel>("p7");
            this.p8 = base.GetControl<Galbenia.Windows.Controls.HPanel>("p8");
            this.p9 = base.GetControl<Galbenia.Windows.Controls.HPanel>("p9");
            this.p10 = base.GetControl<Galbenia.Windows.Controls.HPanel>("p10");
            this.p11 = base.GetControl<Galbenia.Windows.Controls.HPanel>("p11");
            Galbenia.Windows.Controls.Button __button1;
            __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            CarpaClient.Serial.SerialDealModifyAction informAction;
            informAction = ((CarpaClient.Serial.SerialDealModifyAction)(this.Action));
            __button1.Click += new System.EventHandler(informAction.doConfirm);
        }
    }
}

#pragma warning restore 1591
