/*
 * Binds a car-use input form's markup controls to typed fields and routes two user actions to the
 * form's action object. InitializeAction looks up each control by its markup name, then casts
 * this.Action to CarUseInputAction and attaches its handlers. Pressing Enter in the plate-number
 * selector runs doSearch, and clicking the button named __button1 runs doConfirm. The date
 * editors, scheme grid and scheme buttons are only stored in fields here, with no handlers
 * attached to them in this class.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using Galbenia.Windows;
using CarpaClient.Vch;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using CarpaClient.Utils;
using Button = Galbenia.Windows.Controls.Button;


namespace CarpaClient.CarMgr
{
    public class CarUseInputForm : Form
    {
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.DateEdit usestartdate;
        internal Galbenia.Windows.Controls.DateEdit useenddate;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit edPlatenumber;
        internal Galbenia.Windows.Controls.Button defaultScheme;

        /// <summary>
        /// Empty: control lookup and event wiring happen in InitializeAction instead.
        /// </summary>
        public CarUseInputForm()
        {
        }

        protected override void InitializeAction()
        {
            schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            usestartdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("usestartdate");
            useenddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("useenddate");
            stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            edPlatenumber = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("edPlatenumber");
            defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // The cast throws InvalidCastException if Action holds any other type, so this form
            // only works when paired with a CarUseInputAction.
            CarUseInputAction action = (CarUseInputAction)this.Action;
            this.edPlatenumber.EnterPress += new EventHandler<EnterPressEventArgs>(action.doSearch);
            // The confirm button is looked up by its generated name and not kept in a field,
            // because it is only needed for this one subscription.
            this.GetControl<Button>("__button1").Click += new EventHandler(action.doConfirm);

        }
    }
}
