/*
 * Looks up four hidden fields, the twenty-two checkboxes c1 to c22 and two buttons, then routes
 * only the two buttons to SerialDealSelStateAction. The button named "__button1" calls doSelAll
 * and btnConfirm calls doConfirm. The checkboxes and hidden fields get no handlers in this method.
 * They are internal fields, so any code in the same assembly can read or set them.
 */
using CarpaClient.Serial;
using System.Windows;
using System.Xml.Serialization;
using System.Windows.Media.Animation;
using System;
using Galbenia.Windows.Controls;
using SelneFen.Controls;

namespace SelneFen.Serial
{
    public class SerialDealSelStateForm : Form
    {
        internal HiddenField hstate;
        internal HiddenField state;
        internal HiddenField hint;
        internal HiddenField tag;
        internal CheckBox c1;
        internal CheckBox c2;
        internal CheckBox c3;
        internal CheckBox c4;
        internal CheckBox c5;
        internal CheckBox c6;
        internal CheckBox c7;
        internal CheckBox c8;
        internal CheckBox c9;
        internal CheckBox c10;
        internal CheckBox c11;
        internal CheckBox c12;
        internal CheckBox c13;
        internal CheckBox c14;
        internal CheckBox c15;
        internal CheckBox c16;
        internal CheckBox c17;
        internal CheckBox c18;
        internal CheckBox c19;
        internal CheckBox c20;
        internal CheckBox c21;
        internal CheckBox c22;
        internal Button btnConfirm;

        protected override void InitializeAction()
        {
            // Each lookup string is a literal that matches its field name. Renaming a field does
            // not change which control it binds to, so the string must be edited separately.
            hstate = GetControl<HiddenField>("hstate");
            state = GetControl<HiddenField>("state");
            hint = GetControl<HiddenField>("hint");
            tag = GetControl<HiddenField>("tag");
            // The checkboxes are bound one by one in the order c1 to c22. None of them is
            // subscribed to an event here.
            c1 = GetControl<CheckBox>("c1");
            c2 = GetControl<CheckBox>("c2");
            c3 = GetControl<CheckBox>("c3");
            c4 = GetControl<CheckBox>("c4");
            c5 = GetControl<CheckBox>("c5");
            c6 = GetControl<CheckBox>("c6");
            c7 = GetControl<CheckBox>("c7");
            c8 = GetControl<CheckBox>("c8");
            c9 = GetControl<CheckBox>("c9");
            c10 = GetControl<CheckBox>("c10");
            c11 = GetControl<CheckBox>("c11");
            c12 = GetControl<CheckBox>("c12");
            c13 = GetControl<CheckBox>("c13");
            c14 = GetControl<CheckBox>("c14");
            c15 = GetControl<CheckBox>("c15");
            c16 = GetControl<CheckBox>("c16");
            c17 = GetControl<CheckBox>("c17");
            c18 = GetControl<CheckBox>("c18");
            c19 = GetControl<CheckBox>("c19");
            c20 = GetControl<CheckBox>("c20");
            c21 = GetControl<CheckBox>("c21");
            c22 = GetControl<CheckBox>("c22");
            // The select-all button is found only by the name "__button1" and kept in a local. Its
            // Click subscription to doSelAll is its only link to the action.
            Button selectAllButton = GetControl<Button>("__button1");
            btnConfirm = GetControl<Button>("btnConfirm");
            SerialDealSelStateAction action = (SerialDealSelStateAction)Action;
            selectAllButton.Click += action.doSelAll;
            btnConfirm.Click += action.doConfirm;
        }
    }
}
