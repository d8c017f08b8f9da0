/*
 * Binds the controls of a query-condition form to fields and routes their events to an
 * Ac_Balance_SumQueryConditionAction. InitializeAction looks up each control by its layout name
 * and stores most of them in internal fields. It then casts this.Action to the action type and
 * subscribes handler methods. Edits of Stype and Fyear each get their own handler, dropForm and
 * dropTo share PeriodChange, and the unnamed __button1 triggers doSubmit. The scheme controls are
 * fetched but get no handler here.
 */
using CarpaClient.AC.ACReport;
namespace SelneFen.AC.ACReport
{
    using Galbenia;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class Ac_Balance_SumQueryConditionForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.XWSelectorEdit Stype;
        internal Galbenia.Windows.Controls.DropDownEdit Fyear;
        internal Galbenia.Windows.Controls.DropDownEdit dropForm;
        internal Galbenia.Windows.Controls.DropDownEdit dropTo;
        internal Galbenia.Windows.Controls.Button defaultScheme;

        /// <summary>
        /// DebuggerNonUserCode marks this lookup and wiring as non-user code, so a debugger using
        /// Just My Code steps over it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.Stype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stype");
            this.Fyear = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Fyear");
            this.dropForm = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("dropForm");
            this.dropTo = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("dropTo");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // __button1 is kept in a local, not a field, so no other member of this class can
            // refer to it.
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast throws InvalidCastException if Action is some other type. The casts to
            // EditBase below pick the Change event as declared on that base class.
            Ac_Balance_SumQueryConditionAction __action = (Ac_Balance_SumQueryConditionAction)this.Action;
            ((Galbenia.Windows.Controls.EditBase)(this.Stype)).Change += new System.EventHandler(__action.doStypeChange);
            ((Galbenia.Windows.Controls.EditBase)(this.Fyear)).Change += new System.EventHandler(__action.doFyearChange);
            ((Galbenia.Windows.Controls.EditBase)(this.dropForm)).Change += new System.EventHandler(__action.PeriodChange);
            ((Galbenia.Windows.Controls.EditBase)(this.dropTo)).Change += new System.EventHandler(__action.PeriodChange);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(__action.doSubmit);
        }
    }
}
