/*
 * Routes the clicks of six buttons, held only as locals, to UpStockClick, UpEtypeClick,
 * UpPtypeClick, DownBtypeClick, GzSettingClick and QtSettingClick of DztInitFormAction, in that
 * order.
 */
namespace CarpaClient.WebShop
{
    using System;
    using Galbenia.Windows.Controls;

    public class DztInitFormForm : Form
    {
        protected override void InitializeAction()
        {
            // No control is stored in a field, so the form itself keeps no reference to these
            // buttons.
            Button button = base.GetControl<Button>("__button1");
            Button button2 = base.GetControl<Button>("__button2");
            Button button3 = base.GetControl<Button>("__button3");
            Button button4 = base.GetControl<Button>("__button4");
            Button button5 = base.GetControl<Button>("__button5");
            Button button6 = base.GetControl<Button>("__button6");
            DztInitFormAction base2 = (DztInitFormAction) base.Action;
            button.Click += new EventHandler(base2.UpStockClick);
            button2.Click += new EventHandler(base2.UpEtypeClick);
            button3.Click += new EventHandler(base2.UpPtypeClick);
            button4.Click += new EventHandler(base2.DownBtypeClick);
            button5.Click += new EventHandler(base2.GzSettingClick);
            button6.Click += new EventHandler(base2.QtSettingClick);
        }
    }
}
