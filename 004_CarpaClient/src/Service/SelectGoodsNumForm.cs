/*
 * Fetches hidden fields and a grid for a goods selection form and routes every confirm gesture to
 * one SelectGoodsNumAction method. Enter on a row, a row double click and __button1 all call
 * doConfrin.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaClient.Controls;
using System.Windows.Controls.Primitives;


namespace CarpaClient.Service {
    public class SelectGoodsNumForm : Form {
        /// <summary>
        /// The four HiddenField controls carry values with no visible control; the action reads
        /// them through these internal fields.
        /// </summary>
        internal HiddenField ptypeid;
        internal HiddenField ktypeid;
        internal HiddenField costing;
        internal HiddenField GoodsNum;
        internal XWGrid grid;

        #region Initialize Code

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
            this.ptypeid = this.GetControl<HiddenField>("ptypeid");
            this.ktypeid = this.GetControl<HiddenField>("ktypeid");
            this.costing = this.GetControl<HiddenField>("costing");
            this.GoodsNum = this.GetControl<HiddenField>("GoodsNum");
            this.grid = this.GetControl<XWGrid>("grid");
            Button __button1 = this.GetControl<Button>("__button1");
            SelectGoodsNumAction action_ = (SelectGoodsNumAction)this.Action;
			// doConfrin is bound as EventHandler<CancelEventArgs> here and as plain EventHandler
			// on the next two lines, so its second parameter must accept EventArgs.
			this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action_.doConfrin);
			this.grid.RowDoubleClick += new System.EventHandler(action_.doConfrin);
			__button1.Click += new System.EventHandler(action_.doConfrin);
		}

        #endregion
    }
}
