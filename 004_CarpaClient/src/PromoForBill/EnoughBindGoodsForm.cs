/*
 * Wires a form with two text labels, a grid and a confirm button to its action. Pressing Enter on
 * a grid row and clicking confirm each reach their own handler.
 */
namespace CarpaClient.PromoForBill
{
    using System;
    using System.Windows;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using CarpaClient.Controls;
    using Galbenia.Windows.Controls;
    
    public class EnoughBindGoodsForm : Form
    {
        internal TextLabel BillCode;
        
        internal TextLabel FullName;

        internal XWGrid grid;

        internal Button btnConfirm;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.BillCode = this.GetControl<TextLabel>("BillCode");
            this.FullName = this.GetControl<TextLabel>("FullName");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnConfirm = this.GetControl<Button>("btnConfirm");
            EnoughBindGoodsAction action = ((EnoughBindGoodsAction)(this.Action));
            // RowEnterPress passes CancelEventArgs, so doRowEnterPress can set Cancel on the key
            // press for that row.
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowEnterPress);
            // Confirming is separate from Enter on a row; the button goes to doConfirm.
            this.btnConfirm.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
