namespace CarpaClient.QP.Pose {
    
    
    public class PosSaleCashQueryForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.DateEdit startdate;
        
        internal Galbenia.Windows.Controls.DateEdit enddate;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit ktypeFullName;
        
        internal Galbenia.Windows.Controls.DropDownEdit DrpBillType;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit ecashtypeFullName;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit esaletypeFullName;
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.ktypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeFullName");
            this.DrpBillType = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("DrpBillType");
            this.ecashtypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ecashtypeFullName");
            this.esaletypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("esaletypeFullName");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            CarpaClient.QP.Pose.PosSaleCashQueryAction __action_temp = ((CarpaClient.QP.Pose.PosSaleCashQueryAction)(this.Action));
            __button1.Click += new System.EventHandler(__action_temp.doConfirm);
        }
    }
}
