/*
 * Looks up the scheme panel, scheme grid, scheme buttons and a confirm button by name and keeps
 * them in fields. It then sends the confirm button's click to doConfirm on the form's
 * WxErrorInputAction. Only that button gets a handler here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using CarpaClient.Repair;

namespace CarpaClient.Repair
{
    public class WxErrorInputForm:Form
    {
        #region [InitializeAction]

        /// <summary>
        /// These scheme controls are fetched and stored but get no event in this method; code in
        /// the same assembly can reach them through these internal fields.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.Button defaultScheme;
        internal Galbenia.Windows.Controls.Button confirm;

        /// <summary>
        /// DebuggerNonUserCode marks this method as non-user code, so the debugger steps over it
        /// when Just My Code is on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            this.showScheme = this.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            this.defaultScheme = this.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            this.confirm = this.GetControl<Galbenia.Windows.Controls.Button>("confirm");
            // The cast fails with InvalidCastException if the form's Action is not a
            // WxErrorInputAction.
            WxErrorInputAction action = ((WxErrorInputAction)(this.Action));
            this.confirm.Click += new System.EventHandler(action.doConfirm);
        }

        #endregion
    }
}
