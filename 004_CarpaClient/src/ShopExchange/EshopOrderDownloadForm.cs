/*
 * Fetches panels, a checkbox, a radio button list, a selector and a label of a download form and
 * attaches two handlers from an EshopOrderDownloadAction. A change of ktypecount calls doSelect,
 * and __button1 starts DoDownLoad.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using CarpaClient.Common;
using CarpaClient.Utils;



namespace CarpaClient.ShopExchange
{
	public class EshopOrderDownloadForm :Form
	{
        internal VPanel vgroup;
        internal CheckBox zerocount;
        internal RadioButtonList ktypecount;
        internal VPanel vstock;
        internal XWSelectorEdit ktypeSelector;
        internal Label lblstock;

        #region Initialize Code

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.vgroup = this.GetControl<VPanel>("vgroup");
            this.zerocount = this.GetControl<CheckBox>("zerocount");
            // ktypecount is the only control here with a Change handler, so other controls on this
            // form report nothing back to the action while it is open.
            this.ktypecount = this.GetControl<RadioButtonList>("ktypecount");
            this.vstock = this.GetControl<VPanel>("vstock");
            this.ktypeSelector = this.GetControl<XWSelectorEdit>("ktypeSelector");
            this.lblstock = this.GetControl<Label>("lblstock");
            Button __button1 = this.GetControl<Button>("__button1");
            EshopOrderDownloadAction action_ = (EshopOrderDownloadAction)this.Action;
			this.ktypecount.Change += new System.EventHandler(action_.doSelect);
			// DoDownLoad runs on the click of __button1; zerocount, ktypeSelector and the other
			// fields are read from the form by the action.
			__button1.Click += new System.EventHandler(action_.DoDownLoad);
		}
        #endregion
    }
}
