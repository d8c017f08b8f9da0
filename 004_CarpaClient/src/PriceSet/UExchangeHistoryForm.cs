/*
 * Looks up a selector, a button and a grid by name, and sends the button's clicks to
 * UExchangeHistoryAction.doStat.
 */
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Stock.Proxy;
using CarpaServer.Proxy;
namespace CarpaClient.PriceSet
{
    public class UExchangeHistoryForm : Form
    {
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        /// <summary>
        /// The grid is looked up and stored, but none of its events is handled here.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;

        protected override void InitializeAction()
        {
            sBtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            UExchangeHistoryAction action = (UExchangeHistoryAction)this.Action;
            // button1 stays local, so its Click subscription is the form's only link to the
            // action.
            button1.Click += action.doStat;
        }

        public UExchangeHistoryForm()
        {
        }
    }
}
