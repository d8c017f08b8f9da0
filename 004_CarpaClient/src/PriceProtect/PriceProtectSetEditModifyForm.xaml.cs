/*
 * Connects the form's Loaded event, the Enter key in oldprice and three buttons to handlers on a
 * PriceProtectSetEditModifyAction; two of the buttons are fetched by name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.PriceProtect
{
    public partial class PriceProtectSetEditModifyForm : Form
    {
        protected override void InitializeAction()
        {
            Galbenia.Windows.Controls.Button currentPriceButton = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button confirmButton = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            this.Loaded += ((PriceProtectSetEditModifyAction)(this.Action)).doInitStype;

            // doShowPrice and doShowPrice1 are separate handlers: one runs on Enter in oldprice,
            // the other on the named button.
            this.oldprice.EnterPress += ((PriceProtectSetEditModifyAction)this.Action).doShowPrice;

            currentPriceButton.Click += ((PriceProtectSetEditModifyAction)(this.Action)).doShowPrice1;

            confirmButton.Click += ((PriceProtectSetEditModifyAction)(this.Action)).doConfirm;

            // btnx has its own confirm path, doConfirmX, which is separate from doConfirm on the
            // named button.
            this.btnx.Click += ((PriceProtectSetEditModifyAction)(this.Action)).doConfirmX;
        }
    }
}
