/*
 * Gives a store selection list three ways to confirm, and all three call
 * PosInfoSelectAction.doConfirm: double-clicking a row, pressing Enter on a row and clicking
 * Confirm.
 */
using System;
using System.Windows;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Base
{
    /// <summary>
    /// 店铺列表检索-Form
    /// 预设内容：检索、方案
    /// </summary>
    public class PosInfoSelectForm : Form
    {
        internal XWGrid grid;
        internal Button Confirm;

        #region Component Initialization

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.grid = GetControl<XWGrid>("grid");
            this.Confirm = GetControl<Button>("Confirm");
            PosInfoSelectAction action = (PosInfoSelectAction)this.Action;

            this.grid.RowDoubleClick += new EventHandler(action.doConfirm);
            // RowEnterPress passes CancelEventArgs, yet the same doConfirm group serves plain
            // EventHandler events too; delegate contravariance allows this when doConfirm takes
            // EventArgs.
            this.grid.RowEnterPress += new EventHandler<CancelEventArgs>(action.doConfirm);
            this.Confirm.Click += new EventHandler(action.doConfirm);
        }
        #endregion
    }
}
