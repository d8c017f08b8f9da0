/*
 * Binds a search-condition form to fields: a hidden ntype, a caption label, a scheme panel with
 * its grid and buttons, two pairs of date editors and three selectors. Only the unnamed button
 * gets a handler, doConfirm. The other controls are therefore read from their fields rather than
 * reported through events.
 */
namespace CarpaClient.Stock
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    
    
    public class StockCqInputForm : global::Galbenia.Windows.Controls.Form
    {
        
        /// <summary>
        /// ntype is a hidden field and gets no handler here.
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField ntype;
        
        internal global::Galbenia.Windows.Controls.Label searchName;
        
        /// <summary>
        /// The scheme controls from schemePanel through showScheme, together with defaultScheme,
        /// are fetched but not wired here.
        /// </summary>
        internal global::Galbenia.Windows.Controls.VPanel schemePanel;
        
        internal global::Galbenia.Windows.Controls.DataGrid SchemeGrid;
        
        internal global::Galbenia.Windows.Controls.Button saveAsScheme;
        
        internal global::Galbenia.Windows.Controls.Button delectScheme;
        
        internal global::Galbenia.Windows.Controls.SpeedButton showScheme;
        
        internal global::Galbenia.Windows.Controls.DateEdit startdate;
        
        internal global::Galbenia.Windows.Controls.DateEdit enddate;
        
        /// <summary>
        /// qx1 and qx2 form a second pair of date editors, separate from startdate and enddate;
        /// like them, they have no change handler.
        /// </summary>
        internal global::Galbenia.Windows.Controls.DateEdit qx1;
        
        internal global::Galbenia.Windows.Controls.DateEdit qx2;
        
        internal global::Galbenia.Windows.Controls.HPanel stypePanel;
        
        /// <summary>
        /// The three selectors, stypeFullName, kTypeName and billTypeName, have no selection
        /// handlers here.
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit kTypeName;
        
        internal global::Galbenia.Windows.Controls.XWSelectorEdit billTypeName;
        
        internal global::Galbenia.Windows.Controls.Button defaultScheme;
        
        #region InitializeComponent
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.ntype = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("ntype");
            this.searchName = this.GetControl<global::Galbenia.Windows.Controls.Label>("searchName");
            this.schemePanel = this.GetControl<global::Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<global::Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<global::Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startdate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("enddate");
            this.qx1 = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("qx1");
            this.qx2 = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("qx2");
            this.stypePanel = this.GetControl<global::Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.kTypeName = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("kTypeName");
            this.billTypeName = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("billTypeName");
            this.defaultScheme = this.GetControl<global::Galbenia.Windows.Controls.Button>("defaultScheme");
            // The button is held only as a local, found by its layout name and used only to attach
            // doConfirm.
            global::Galbenia.Windows.Controls.Button __button1 = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            // The cast ties the form to StockCqInputAction; any other action type throws
            // InvalidCastException and leaves doConfirm unattached.
            StockCqInputAction action = ((StockCqInputAction)(this.Action));
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(action.doConfirm);
        }
        
        #endregion
    }
}
