/*
 * Connects a form's named layout controls to typed fields and wires its single button to the
 * form's action object. InitializeAction looks each control up by its string key through
 * GetControl and keeps it in an internal field that code in the same assembly can read. It then
 * casts Action to BillJsInputAction and attaches doConfirm to the control keyed "__button1". The
 * fields stay null until this method has run.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public class BillJsInputForm : Form
    {
        internal VPanel schemePanel;

        internal DataGrid SchemeGrid;

        internal Button saveAsScheme;

        internal Button delectScheme;

        internal SpeedButton showScheme;

        internal HPanel stypePanel;

        internal DropDownEdit accurrency;

        internal RadioButton skl;

        internal RadioButton fkl;

        internal RadioButton wjs;

        internal RadioButton yjs;

        internal RadioButton all;

        internal CheckBox IncludeQc;

        internal Button defaultScheme;

        /// <summary>
        /// The lookups come before the handler is attached because the subscription needs the
        /// fetched button; the debugger attribute makes step-through skip this generated wiring.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.stypePanel = base.GetControl<HPanel>("stypePanel");
            this.accurrency = base.GetControl<DropDownEdit>("accurrency");
            this.skl = base.GetControl<RadioButton>("skl");
            this.fkl = base.GetControl<RadioButton>("fkl");
            this.wjs = base.GetControl<RadioButton>("wjs");
            this.yjs = base.GetControl<RadioButton>("yjs");
            this.all = base.GetControl<RadioButton>("all");
            this.IncludeQc = base.GetControl<CheckBox>("IncludeQc");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            // This control is held only in a local, so after this method its only link to the
            // form's logic is the Click handler.
            Button okBtn = base.GetControl<Button>("__button1");
            BillJsInputAction action = ((BillJsInputAction)(this.Action));
            okBtn.Click += new EventHandler(action.doConfirm);
        }
    }
}
