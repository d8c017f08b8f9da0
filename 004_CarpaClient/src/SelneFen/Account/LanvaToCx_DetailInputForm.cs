/*
 * Connects an input form to a LanvaToCx_DetailInputAction. InitializeAction fetches a scheme area
 * (panel, grid, and the save-as, delete, show and default buttons), a start and an end DateEdit,
 * the stypePanel with its stypeFullName selector, and a Dtype selector. Each of these is stored in
 * an internal field. Only one subscription is made: clicking the unnamed __button1 raises
 * doConfirm.
 */
using CarpaClient.Account;
namespace SelneFen.Account
{
    using Galbenia;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class LanvaToCx_DetailInputForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        /// <summary>
        /// startdate and enddate are separate DateEdit controls, and this class attaches no event
        /// to either, so changing them triggers nothing from here.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit Dtype;
        internal Galbenia.Windows.Controls.Button defaultScheme;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startdate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            this.stypePanel = this.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.Dtype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Dtype");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // Casting this.Action pairs this form with LanvaToCx_DetailInputAction; any other
            // action type fails with InvalidCastException during initialization.
            LanvaToCx_DetailInputAction __action = (LanvaToCx_DetailInputAction)this.Action;
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(__action.doConfirm);
        }
    }
}
