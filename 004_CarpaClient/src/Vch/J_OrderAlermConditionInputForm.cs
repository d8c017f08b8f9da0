/*
 * Connects the order-alarm condition input form's controls to fields and hooks its confirm button
 * to a J_OrderAlermConditionInputAction. InitializeAction fetches each control by its layout name,
 * then casts base.Action and attaches doConfirm to btnOk's Click. No other control is wired in
 * this class.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.Vch
{
    public class J_OrderAlermConditionInputForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField bTypeLx;
        internal Galbenia.Windows.Controls.HiddenField type;
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.DateEdit enddate1;
        internal Galbenia.Windows.Controls.HPanel PanalStype;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        internal Galbenia.Windows.Controls.Button btnOk;

        /// <summary>
        /// Setup is done in InitializeAction instead of here.
        /// </summary>
        public J_OrderAlermConditionInputForm()
        {

        }
        protected override void InitializeAction()
        {
            // The scheme grid and its save, delete, show and default buttons are only looked up
            // and stored; none is wired in this class.
            this.bTypeLx = this.GetControl<Galbenia.Windows.Controls.HiddenField>("bTypeLx");
            this.type = this.GetControl<Galbenia.Windows.Controls.HiddenField>("type");
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.enddate1 = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate1");
            this.PanalStype = this.GetControl<Galbenia.Windows.Controls.HPanel>("PanalStype");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // This cast throws InvalidCastException if the form's action is of another type. btnOk
            // must be fetched above first, because += on a null field would throw.
            J_OrderAlermConditionInputAction action = ((J_OrderAlermConditionInputAction)(base.Action));
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnOk)).Click += new System.EventHandler(action.doConfirm);
        }
    }
}
