/*
 * Binds the business-condition form's named controls to fields and hands its confirm button to the
 * action. InitializeAction fills each field through GetControl, then casts the form's Action to
 * UFO_BusinessConditionAction and subscribes doConfirm to the Click of the button named __button1.
 * That button is looked up inline and is not kept in a field.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.UFO
{
    public class UFO_BusinessConditionForm : Galbenia.Windows.Controls.Form
    {
        internal VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal SpeedButton showScheme;
        internal HPanel stypePanel;
        internal XWSelectorEdit stype;
        internal Galbenia.Windows.Controls.Button defaultScheme;

        /// <summary>
        /// The fields stay unassigned until this method has run, so any code that reads them has to
        /// run after it.
        /// </summary>
        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<SpeedButton>("showScheme");
            this.stypePanel = this.GetControl<HPanel>("stypePanel");
            this.stype = this.GetControl<XWSelectorEdit>("stype");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            UFO_BusinessConditionAction action = (UFO_BusinessConditionAction)this.Action;
            this.GetControl<Galbenia.Windows.Controls.Button>("__button1").Click += action.doConfirm;
        }
    }
}
