/*
 * Binds the stock upper/lower limit alarm window's labels, grid and OK/close buttons to fields and
 * casts the form's Action to AlarmStockLimitationAction; no events are subscribed here.
 */
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.Vch.AlarmOrTips
{
    /// <summary>
    /// 库存上下限报警ChildWindow
    /// </summary>
    public class AlarmStockLimitationForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.Label Title;
        internal Galbenia.Windows.Controls.Label Tip_1;
        internal Galbenia.Windows.Controls.Label Tip_2;
        internal XWGrid grid;
        internal OkButton btnOk;
        internal CloseButton btnClose;

        protected override void InitializeAction()
        {
            this.Title = this.GetControl<Galbenia.Windows.Controls.Label>("Title");
            this.Tip_1 = this.GetControl<Galbenia.Windows.Controls.Label>("Tip_1");
            this.Tip_2 = this.GetControl<Galbenia.Windows.Controls.Label>("Tip_2");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnOk = this.GetControl<OkButton>("btnOk");
            this.btnClose = this.GetControl<CloseButton>("btnClose");

            // The cast throws InvalidCastException if the form was given an action of another
            // type, so this form works only with AlarmStockLimitationAction.
            AlarmStockLimitationAction action = (AlarmStockLimitationAction)this.Action;
        }
    }

}
