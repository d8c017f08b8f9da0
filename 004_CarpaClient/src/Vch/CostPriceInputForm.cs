/*
 * Wires a grid and an OkButton to CostPriceInputAction: an Enter press on a grid row runs
 * onRowEnterPress and the OK click runs doCostprice.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
    public class CostPriceInputForm : Form
    {
        protected override void InitializeAction()
        {
            this.grid = (global::Galbenia.Windows.Controls.XWGrid)base.GetControl("grid");
            this.okButton = (global::Galbenia.Windows.Controls.OkButton)base.GetControl("okButton");
            CostPriceInputAction action = ((CostPriceInputAction)(this.Action));
            // RowEnterPress passes CancelEventArgs, so onRowEnterPress gets a settable Cancel
            // property rather than plain EventArgs.
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.onRowEnterPress);
            this.okButton.Click += new System.EventHandler(action.doCostprice);
        }

        #region Generated Fields

        internal global::Galbenia.Windows.Controls.XWGrid grid;

        internal global::Galbenia.Windows.Controls.OkButton okButton;

        #endregion
    }
}
