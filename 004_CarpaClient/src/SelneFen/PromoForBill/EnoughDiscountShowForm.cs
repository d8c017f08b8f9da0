/*
 * Looks up the form's named controls, stores them in fields and routes two user events to
 * EnoughDiscountShowAction. Pressing Enter on a grid row calls doRowEnterPress, and clicking the
 * OK button calls doOk.
 */
using CarpaClient.PromoForBill;
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using SelneFen.Serial;
using Galbenia;
using SelneFen.Controls;

namespace SelneFen.PromoForBill
{
    public class EnoughDiscountShowForm : Form
    {
        internal TextLabel BillCode;
        internal TextLabel FullName;
        internal TextLabel Calculatestyle;
        internal TextLabel ReachCondition;
        internal XWGrid grid;
        internal CheckBox usediscount;

        protected override void InitializeAction()
        {
            BillCode = GetControl<TextLabel>("BillCode");
            FullName = GetControl<TextLabel>("FullName");
            Calculatestyle = GetControl<TextLabel>("Calculatestyle");
            ReachCondition = GetControl<TextLabel>("ReachCondition");
            grid = GetControl<XWGrid>("grid");
            usediscount = GetControl<CheckBox>("usediscount");
            // The OK button is looked up by the name "__button1" and held only in a local, so no
            // field exposes it after this method returns.
            Button okButton = GetControl<Button>("__button1");
            // The explicit cast throws InvalidCastException if Action is any other type, so this
            // form works only with an EnoughDiscountShowAction.
            EnoughDiscountShowAction action = (EnoughDiscountShowAction)Action;
            grid.RowEnterPress += action.doRowEnterPress;
            okButton.Click += action.doOk;
        }
    }
}
