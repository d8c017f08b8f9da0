/*
 * Connects a sort-condition dialog to its ShowSortConditionAction. InitializeAction fetches three
 * hidden fields, a radio button list, two check boxes and an OK button by name, then casts Action
 * and sends the OK click to doConfirm. No other control gets a handler in this method.
 */
using System.Windows;
using Carpa;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using System;
using System.Windows.Browser;
using System.Windows.Controls;

namespace CarpaClient.Common
{
    public class ShowSortConditionForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// Each hidden field shares its name with a visible control that adds a leading s (sorttype
        /// with ssorttype, showredbill with sshowredbill); this method only fetches them and sets
        /// up no link between the pairs.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField sorttype;
        internal Galbenia.Windows.Controls.HiddenField sortvalue;
        internal Galbenia.Windows.Controls.HiddenField showredbill;
        internal Galbenia.Windows.Controls.RadioButtonList sradbtnlist;
        internal Galbenia.Windows.Controls.CheckBox ssorttype;
        internal Galbenia.Windows.Controls.CheckBox sshowredbill;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.sorttype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("sorttype");
            this.sortvalue = base.GetControl<Galbenia.Windows.Controls.HiddenField>("sortvalue");
            this.showredbill = base.GetControl<Galbenia.Windows.Controls.HiddenField>("showredbill");
            this.sradbtnlist = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("sradbtnlist");
            this.ssorttype = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ssorttype");
            this.sshowredbill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("sshowredbill");
            // The OK button is found by its layout name and kept as a local, since it is needed
            // only for the doConfirm subscription.
            Galbenia.Windows.Controls.Button btnOk = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            ShowSortConditionAction action = ((ShowSortConditionAction)(this.Action));
            // 
            // btnOk
            // 
            btnOk.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
