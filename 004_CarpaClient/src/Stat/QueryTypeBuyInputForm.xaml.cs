/*
 * Input form that loads its hidden field, scheme-panel, date, selector and label controls by name
 * and hooks three events to QueryTypeBuyInputAction. The bill-type selector reports two separate
 * events, its button click and its selection, each to its own handler. btnOk sends doConfirm. The
 * remaining controls, including the scheme buttons and defaultScheme, are stored in fields with no
 * handlers attached here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaClient.Controls;
using SelneFen.Stat;
namespace CarpaClient.Stat
{
    public class QueryTypeBuyInputForm : Form
    {
        internal HiddenField pcid;
        internal VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startDate;
        internal HPanel stypePanel;
        internal XWSelectorEdit selectptypecategory;
        internal XWSelectorEdit ptype;
        internal DropDownEdit ptypeproperty;
        internal SelectorEdit billType;
        internal Galbenia.Windows.Controls.Label SM;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        internal Galbenia.Windows.Controls.Button btnOk;

        /// <summary>
        /// All lookups run before the Action cast, so if the cast fails, the fields have already
        /// been set.
        /// </summary>
        protected override void InitializeAction()
        {
            pcid = GetControl<HiddenField>("pcid");
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            delectScheme = GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            startDate = GetControl<DateEdit>("startDate");
            stypePanel = GetControl<HPanel>("stypePanel");
            selectptypecategory = GetControl<XWSelectorEdit>("selectptypecategory");
            ptype = GetControl<XWSelectorEdit>("ptype");
            ptypeproperty = GetControl<DropDownEdit>("ptypeproperty");
            billType = GetControl<SelectorEdit>("billType");
            SM = GetControl<Galbenia.Windows.Controls.Label>("SM");
            defaultScheme = GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            QueryTypeBuyInputAction action = (QueryTypeBuyInputAction)this.Action;
            billType.ButtonClick += new EventHandler(action.doBillSelect);
            // SelectorSelected carries a SelectorSelectedEventArgs, so doBillSelectSelected must
            // take that argument type, unlike the plain EventHandler used for ButtonClick.
            billType.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(action.doBillSelectSelected);
            btnOk.Click += new EventHandler(action.doConfirm);
        }
    }
}
