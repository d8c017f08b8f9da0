/*
 * Wires this form's controls to VipColligationSumAction: InitializeAction looks up the grid, the
 * print button and the OK button by name, and routes OK clicks to the action's doConfirm.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using System.Windows.Controls.Primitives;


namespace CarpaClient.QP.Nvip
{
    /// <summary>
    /// VIP综合统计表
    /// </summary>
    [ActionControlBinder(typeof(VipColligationSumAction))]
    public class VipColligationSumForm : Form
    {
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.Button btnOk;

        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");

            // The cast throws if the bound Action is not a VipColligationSumAction, so the binder
            // attribute and this cast must name the same type.
            VipColligationSumAction action = (VipColligationSumAction)this.Action;
            btnOk.Click += action.doConfirm;
        }

        public VipColligationSumForm()
        {
        }
    }
}
