using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.SaleSystem {
    /// <summary>
    /// 未收货款查询
    /// </summary>
    public class QrySearchARForm : Galbenia.Windows.Controls.Form {

        internal Galbenia.Windows.Controls.HPanel BranchGroup;

        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;

        internal Galbenia.Windows.Controls.DropDownEdit Filter;

        internal Galbenia.Windows.Controls.CheckBox includeYS;

        internal Galbenia.Windows.Controls.XWGrid QrySearchARGrid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.BranchGroup = base.GetControl<Galbenia.Windows.Controls.HPanel>("BranchGroup");
            this.sBtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            this.Filter = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Filter");
            this.includeYS = base.GetControl<Galbenia.Windows.Controls.CheckBox>("includeYS");
            Galbenia.Windows.Controls.Button btn = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.QrySearchARGrid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("QrySearchARGrid");
            Galbenia.Windows.Controls.Button btnDetail = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            
            QrySearchARAction action = ((QrySearchARAction)(this.Action));
            btn.Click += action.ShowData;
            btnDetail.Click += action.DetailBills;          
        }
    }
}
