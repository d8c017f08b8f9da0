/*
 * Connects a pull-into form to STypeInnerARTotalPullIntoAction: a name label, the grid and one
 * button are stored, and btnPullInto's click calls btnPullIntoClick.
 */
using CarpaClient.Service;
#region Using Directive

using System;
using System.Windows;
using System.Windows.Browser;
using System.Resources;

using Galbenia.Windows.Controls;


#endregion

namespace SelneFen.Service
{
    /// <summary>
    /// 客户往来融合
    /// </summary>
    public class STypeInnerARTotalPullIntoForm : Form
    {
        internal TextLabel StypeName;

        internal XWGrid grid;

        internal Button btnPullInto;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.StypeName = base.GetControl<TextLabel>("StypeName");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPullInto = base.GetControl<Button>("btnPullInto");
            // Declaring and casting in one statement behaves like the split form elsewhere: a
            // wrong Action type throws InvalidCastException before the Click subscription.
            STypeInnerARTotalPullIntoAction __act = (STypeInnerARTotalPullIntoAction)(this.Action);
            this.btnPullInto.Click += new System.EventHandler(__act.btnPullIntoClick);
        }
    }
}
