/*
 * Connects a coupon query input form to a CouponInfoInputAction. InitializeAction fetches a scheme
 * area (panel, grid, and the save-as, delete, show and default buttons), a DateEdit pair, the
 * stypePanel holding the stypeFullName selector, and three radio buttons rad1 to rad3. Each is
 * kept in an internal field. The only subscription sends clicks of the unnamed __button1 to
 * doConfirm; none of the other controls gets a handler from this class.
 */
using CarpaClient.Coupon;
namespace SelneFen.Coupon
{
    using Galbenia;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class CouponInfoInputForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// The scheme controls are looked up and stored but not subscribed to here.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        /// <summary>
        /// The three radio buttons have no change handler here, so switching between them raises
        /// nothing into the action from this method.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton rad1;
        internal Galbenia.Windows.Controls.RadioButton rad2;
        internal Galbenia.Windows.Controls.RadioButton rad3;
        internal Galbenia.Windows.Controls.Button defaultScheme;

        /// <summary>
        /// Marked DebuggerNonUserCode, so Just My Code debugging steps over this lookup and wiring.
        /// </summary>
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
            this.rad1 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("rad1");
            this.rad2 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("rad2");
            this.rad3 = this.GetControl<Galbenia.Windows.Controls.RadioButton>("rad3");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // An Action of any other type makes this cast throw InvalidCastException.
            CouponInfoInputAction __action = (CouponInfoInputAction)this.Action;
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(__button1)).Click += new System.EventHandler(__action.doConfirm);
        }
    }
}
