/*
 * Wires this form's controls to VipDisappearDetailAction: InitializeAction looks up the grid, the
 * print button and the OK button by name, then hands cell rendering and OK clicks to the action.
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
    /// Vip流失客户分析
    /// </summary>
    [ActionControlBinder(typeof(VipDisappearDetailAction))]
    public class VipDisappearDetailForm : Form
    {
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.Button btnOk;

        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");

            VipDisappearDetailAction action = (VipDisappearDetailAction)this.Action;
            // Every cell the grid renders passes through DoCellRowColor, so row colouring is
            // decided in the action, not in this form.
            grid.CellRendering += action.DoCellRowColor;
            btnOk.Click += action.doConfirm;
        }

        public VipDisappearDetailForm()
        {   
        }
    }
}
