using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
    public class MinDiscountForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.XWGrid grid; 
        internal Galbenia.Windows.Controls.OkButton btnOk;

        protected override void InitializeAction()
        {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.OkButton>("btnOk");
            MinDiscountAction action = (MinDiscountAction)this.Action;
        }
    }
}
