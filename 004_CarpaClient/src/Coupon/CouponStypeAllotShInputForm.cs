/*
 * Binds an input form's named controls to fields: a scheme panel with its grid and buttons, start
 * and end date edits, and out and in selector edits with their panels. It then hands only the
 * confirm button's click to a CouponStypeAllotShInputAction. The other controls are only looked up
 * and stay reachable through the internal fields. No change, select or click handler is attached
 * to them in this form.
 */
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Controls;
using CarpaClient.Utils;
using CarpaServer.Proxy;
using System;
using System.Windows.Controls;

namespace CarpaClient.Coupon
{
    public class CouponStypeAllotShInputForm : global::Galbenia.Windows.Controls.Form
    {
        internal global::Galbenia.Windows.Controls.VPanel schemePanel;
        internal global::Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal global::Galbenia.Windows.Controls.Button saveAsScheme;
        internal global::Galbenia.Windows.Controls.Button delectScheme;
        internal global::Galbenia.Windows.Controls.SpeedButton showScheme;
        internal global::Galbenia.Windows.Controls.DateEdit startdate;
        internal global::Galbenia.Windows.Controls.DateEdit enddate;
        internal global::Galbenia.Windows.Controls.HPanel stypePanelout;
        internal global::Galbenia.Windows.Controls.XWSelectorEdit stypeOut;
        internal global::Galbenia.Windows.Controls.HPanel stypePanelin;
        internal global::Galbenia.Windows.Controls.XWSelectorEdit stypeIn;
        internal global::Galbenia.Windows.Controls.Button defaultScheme;

        protected override void InitializeAction()
        {
            // Fields are filled by name before the action cast. Being internal, they can be read
            // by other types in this assembly once InitializeAction has run.
            this.schemePanel = base.GetControl<global::Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<global::Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<global::Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = base.GetControl<global::Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = base.GetControl<global::Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.startdate = base.GetControl<global::Galbenia.Windows.Controls.DateEdit>("startdate");
            this.enddate = base.GetControl<global::Galbenia.Windows.Controls.DateEdit>("enddate");
            this.stypePanelout = base.GetControl<global::Galbenia.Windows.Controls.HPanel>("stypePanelout");
            this.stypeOut = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stypeOut");
            this.stypePanelin = base.GetControl<global::Galbenia.Windows.Controls.HPanel>("stypePanelin");
            this.stypeIn = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("stypeIn");
            this.defaultScheme = base.GetControl<global::Galbenia.Windows.Controls.Button>("defaultScheme");
            // __button1 stays a local and is the one control this form wires to the action.
            global::Galbenia.Windows.Controls.Button button = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
            // The cast throws InvalidCastException if base.Action is a different type. The click
            // delegate is bound to this action instance, so assigning a new Action later would not
            // redirect it.
            CouponStypeAllotShInputAction couponStypeAllotShInputAction = (CouponStypeAllotShInputAction)base.Action;
            ((global::Galbenia.Windows.Controls.Primitives.ButtonBase)button).Click += new global::System.EventHandler(couponStypeAllotShInputAction.doConfirm);           
        }
    }
}
