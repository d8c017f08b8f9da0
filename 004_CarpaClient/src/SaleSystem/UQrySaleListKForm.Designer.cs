using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;


namespace CarpaClient.SaleSystem {
    /// <summary>
    /// 销售单
    /// </summary>
    public class UQrySaleListKForm : Galbenia.Windows.Controls.Form {

        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {

            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            
            UQrySaleListKAction action = ((UQrySaleListKAction)(this.Action));

        }
    }
}
