/*
 * Connects the form's single unnamed button to EditAllDiscountValueAction.doOk; no other control
 * is fetched and the class declares no fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vch
{
    public class EditAllDiscountValueForm : Form
    {
        protected override void InitializeAction()
        {
            global::Galbenia.Windows.Controls.Button __button1 = (global::Galbenia.Windows.Controls.Button)base.GetControl("__button1");
            EditAllDiscountValueAction action = ((EditAllDiscountValueAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doOk);
        }

    }
}
