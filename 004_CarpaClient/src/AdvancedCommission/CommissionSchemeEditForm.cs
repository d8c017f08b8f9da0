/*
 * Binds the commission scheme edit form to its action. InitializeAction looks up each named
 * control into an internal field: two hidden fields, a page control and tab, a panel, the
 * SchemeName, Subsite, CommissionRule, ReferencePaln and Comment editors, and the OK button. It
 * then routes the OK button to the action's doOk method.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight.Framework;

using Galbenia.Windows.Controls;

namespace CarpaClient.AdvancedCommission
{
    public class CommissionSchemeEditForm : Form
    {
        internal HiddenField BillNumberID;
        internal HiddenField Flag;
        internal PageControl pageControl;
        internal TabPage tbCommissionScheme;
        internal VPanel posinfo;
        internal TextEdit SchemeName;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit CommissionRule;
        internal XWSelectorEdit ReferencePaln;
        internal TextEdit Comment;
        internal Galbenia.Windows.Controls.Button btnOk;

        public CommissionSchemeEditForm()
            : base()
        {
        }

        /// <summary>
        /// The lookups run before the subscription because the subscription dereferences btnOk. If
        /// GetControl returned null for that name, the += would throw NullReferenceException.
        /// </summary>
        protected override void InitializeAction()
        {
            this.BillNumberID = this.GetControl<HiddenField>("BillNumberID");
            this.Flag = this.GetControl<HiddenField>("Flag");
            this.pageControl = this.GetControl<PageControl>("pageControl");
            this.tbCommissionScheme = this.GetControl<TabPage>("tbCommissionScheme");
            this.posinfo = this.GetControl<VPanel>("posinfo");
            this.SchemeName = this.GetControl<TextEdit>("SchemeName");
            this.Subsite = this.GetControl<XWSelectorEdit>("Subsite");
            this.CommissionRule = this.GetControl<XWSelectorEdit>("CommissionRule");
            this.ReferencePaln = this.GetControl<XWSelectorEdit>("ReferencePaln");
            this.Comment = this.GetControl<TextEdit>("Comment");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");

            // The cast requires this.Action to be a CommissionSchemeEditAction, or
            // InvalidCastException is thrown before any handler is attached. The delegate captures
            // that one action instance, so replacing Action later does not redirect the click.
            EventHandler action2 = ((CommissionSchemeEditAction)this.Action).doOk;
            this.btnOk.Click += action2;

        }
    }
}
