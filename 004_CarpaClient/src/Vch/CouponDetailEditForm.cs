/*
 * Fetches the print panel, page control, spacer and the OK and close buttons into fields, then
 * attaches the form's Loaded and Closing events and btnOk's click to CouponDetailEditAction.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
    public partial class CouponDetailEditForm : Form
    {
        protected override void InitializeAction()
        {

            this.pPrint = base.GetControl<VPanel>("pPrint");
            this.pageControl = base.GetControl<PageControl>("pageControl");
            this.hsCustom = base.GetControl<HSpacer>("hsCustom");
            this.btnOk = base.GetControl<Button>("btnOk");
            this.closebtn = base.GetControl<CloseButton>("closebtn");

            CouponDetailEditAction _action = (CouponDetailEditAction)this.Action;
            this.Loaded += new EventHandler(_action.doLoad);
            // Closing carries CancelEventArgs, so doClosing can set Cancel to keep the form open.
            this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(_action.doClosing);
            this.btnOk.Click += new EventHandler(_action.doOk);
        }
    }
}
