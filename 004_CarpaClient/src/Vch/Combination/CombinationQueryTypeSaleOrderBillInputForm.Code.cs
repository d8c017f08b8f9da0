/*
 * Sets up the input form for a bill query. It looks up the scheme controls, two pairs of date
 * editors, a selector inside a panel and four drop-downs by name. Only the OK button is wired, to
 * CombinationQueryTypeSaleOrderBillInputAction.doConfirm. Every other control is just kept in an
 * internal field, so changing it raises nothing in the action from this class.
 */
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
namespace CarpaClient.Vch.Combination
{ 
    public class CombinationQueryTypeSaleOrderBillInputForm : Galbenia.Windows.Controls.Form
    {   
        /// <summary>
        /// The scheme panel, its grid and the saveAsScheme, delectScheme, showScheme and
        /// defaultScheme buttons are fetched but get no handler in this class.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        /// <summary>
        /// There are two date pairs, inputStartDate/inputEndDate and startdate/enddate. Both are
        /// stored, and neither is wired here.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit inputStartDate;
        internal Galbenia.Windows.Controls.DateEdit inputEndDate;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.HPanel PanalStype;
        internal Galbenia.Windows.Controls.XWSelectorEdit ptype;
        /// <summary>
        /// cid, shzt, radioname and cgzk are drop-down edits kept as fields, with no change
        /// handlers attached here.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit cid;
        internal Galbenia.Windows.Controls.DropDownEdit shzt;
        internal Galbenia.Windows.Controls.DropDownEdit radioname;
        internal Galbenia.Windows.Controls.DropDownEdit cgzk;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        internal Galbenia.Windows.Controls.Button btnOk;
        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.inputStartDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("inputStartDate");
            this.inputEndDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("inputEndDate");
            this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.PanalStype = base.GetControl<Galbenia.Windows.Controls.HPanel>("PanalStype");
            this.ptype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ptype");
            this.cid = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("cid");
            this.shzt = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("shzt");
            this.radioname = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("radioname");
            this.cgzk = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("cgzk");
            this.defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
        
            // The cast throws InvalidCastException if Action is of another type. It comes after
            // the lookups, so btnOk is already set when its Click is subscribed.
            CombinationQueryTypeSaleOrderBillInputAction action = (CombinationQueryTypeSaleOrderBillInputAction)this.Action;
        
            this.btnOk.Click += new EventHandler(action.doConfirm);
        }
    }
}
