/*
 * Connects the retail setup form's named controls to handlers on its RetailSetupAction.
 * InitializeAction looks each control up by name and keeps the selectors, the rounding drop-down,
 * the print control and the save button in fields. It sends all six check boxes, five radio
 * buttons, three XW selectors and the rounding drop-down to one shared change handler. The
 * operator button, the POS setup button, the save button and form closing each get a handler of
 * their own.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
namespace CarpaClient.vch.Retail
{
    public class RetailSetupForm : Form
    {
        /// <summary>
        /// These fields are assigned only in InitializeAction, so they stay null until the form
        /// runs it.
        /// </summary>
        internal SelectorEdit Operator;
        internal XWSelectorEdit BCtype;
        internal XWSelectorEdit Ktype;
        internal XWSelectorEdit Btype;
        internal DropDownEdit RoundNum;
        internal PosPrint PosPrint;
        internal Button btnSave;

        /// <summary>
        /// Check boxes, radio buttons and the POS setup button are held only in locals, so after
        /// this method returns the form keeps no reference it could use to reach or unsubscribe
        /// them.
        /// </summary>
        protected override void InitializeAction()
        {
            Operator = GetControl<SelectorEdit>("Operator");
            CheckBox checkBox1 = GetControl<CheckBox>("__checkBox1");
            CheckBox checkBox2 = GetControl<CheckBox>("__checkBox2");
            CheckBox checkBox3 = GetControl<CheckBox>("__checkBox3");
            CheckBox checkBox4 = GetControl<CheckBox>("__checkBox4");
            CheckBox checkBox5 = GetControl<CheckBox>("__checkBox5");
            CheckBox checkBox6 = GetControl<CheckBox>("__checkBox6");
            BCtype = GetControl<XWSelectorEdit>("BCtype");
            Ktype = GetControl<XWSelectorEdit>("Ktype");
            Btype = GetControl<XWSelectorEdit>("Btype");
            RadioButton radioButton1 = GetControl<RadioButton>("__radioButton1");
            RadioButton radioButton2 = GetControl<RadioButton>("__radioButton2");
            RadioButton radioButton3 = GetControl<RadioButton>("__radioButton3");
            RadioButton radioButton4 = GetControl<RadioButton>("__radioButton4");
            RadioButton radioButton5 = GetControl<RadioButton>("__radioButton5");
            RoundNum = GetControl<DropDownEdit>("RoundNum");
            Button posSetButton = GetControl<Button>("__button1");
            PosPrint = GetControl<PosPrint>("PosPrint");
            btnSave = GetControl<Button>("btnSave");

            // Casting through object makes this a runtime type check: if Action is not a
            // RetailSetupAction, the cast throws InvalidCastException before any handler is
            // attached.
            RetailSetupAction action = (RetailSetupAction)(object)Action;
            Closing += action.OnFormClosing;
            Operator.ButtonClick += action.OnSelectOperator;
            // Fifteen setting controls share OnChangedSetup, so changing that handler affects them
            // all, and a new setting control is picked up only if it gets its own line here.
            checkBox1.Change += action.OnChangedSetup;
            checkBox2.Change += action.OnChangedSetup;
            checkBox3.Change += action.OnChangedSetup;
            checkBox4.Change += action.OnChangedSetup;
            checkBox5.Change += action.OnChangedSetup;
            checkBox6.Change += action.OnChangedSetup;
            BCtype.Change += action.OnChangedSetup;
            Ktype.Change += action.OnChangedSetup;
            Btype.Change += action.OnChangedSetup;
            radioButton1.Change += action.OnChangedSetup;
            radioButton2.Change += action.OnChangedSetup;
            radioButton3.Change += action.OnChangedSetup;
            radioButton4.Change += action.OnChangedSetup;
            radioButton5.Change += action.OnChangedSetup;
            RoundNum.Change += action.OnChangedSetup;
            posSetButton.Click += action.OnPosSet;
            btnSave.Click += action.OnSaveSetup;
        }

        public RetailSetupForm()
        {
        }
    }
}
