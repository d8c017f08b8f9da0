/*
 * Binds this form's named controls to typed fields and hooks its single confirm button to the
 * form's action object. InitializeAction looks up each control with a name string equal to its
 * field name. It then casts base.Action to PtypeRelationInputAction and subscribes doConfirm to
 * the Click of the button named "__button1". The scheme controls, the isrelation radio list and
 * the yapibtype selector are stored in fields, but no handlers are attached to them here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
namespace CarpaClient.Belvovel
{
    public class PtypeRelationInputForm : Form
    {
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.RadioButtonList isrelation;
        internal Galbenia.Windows.Controls.XWSelectorEdit yapibtype;
        internal Galbenia.Windows.Controls.Button defaultScheme;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method by default.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            isrelation = base.GetControl<Galbenia.Windows.Controls.RadioButtonList>("isrelation");
            yapibtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("yapibtype");
            defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // The "__button1" control is held only in a local, so once wiring is done nothing here
            // keeps a reference to it.
            Galbenia.Windows.Controls.Button button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // A direct cast throws InvalidCastException if the form's action is any other type.
            PtypeRelationInputAction action = (PtypeRelationInputAction)base.Action;
            button1.Click += action.doConfirm;
        }

        public PtypeRelationInputForm()
        {
        }
    }
}
