/*
 * Wires a grid form to StockBatchDetailAction: the querycondition button runs doselect and an
 * unnamed button runs doShowSeriral, while the grid is only fetched into a field.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Stock
{
    public class StockBatchDetailForm : Form
    {
        protected override void InitializeAction()
        {
            this.grid = (global::Galbenia.Windows.Controls.XWGrid)base.GetControl("grid");
            this.querycondition = (global::Galbenia.Windows.Controls.Button)base.GetControl("querycondition");
            global::Galbenia.Windows.Controls.Button __button1 = (global::Galbenia.Windows.Controls.Button)base.GetControl("__button1");
            StockBatchDetailAction action = ((StockBatchDetailAction)(this.Action));
            // querycondition is kept in a field, while __button1 stays a local whose only link to
            // the action is its Click subscription.
            this.querycondition.Click += new System.EventHandler(action.doselect);
            __button1.Click += new System.EventHandler(action.doShowSeriral);
        }

        #region Generated Fields

        internal global::Galbenia.Windows.Controls.XWGrid grid;

        internal global::Galbenia.Windows.Controls.Button querycondition;

        #endregion
    }
}
