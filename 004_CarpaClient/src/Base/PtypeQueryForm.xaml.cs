/*
 * Sets up a query form with two radio-button lists, stopbuy and stopuse, kept in internal fields,
 * and routes its only button to PtypeQueryAction.doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight.Framework;

using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class PtypeQueryForm : Form
    {
        internal RadioButtonList stopbuy;
        internal RadioButtonList stopuse;

        public PtypeQueryForm()
            : base()
        {
        }

        protected override void InitializeAction()
        {
            this.stopbuy = this.GetControl<RadioButtonList>("stopbuy");
            this.stopuse = this.GetControl<RadioButtonList>("stopuse");
            // The confirm button is held only as a local, so nothing outside this method can reach
            // it through the form.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            EventHandler action2 = ((PtypeQueryAction)this.Action).doConfirm;
            button1.Click += action2;

        }
    }
}
