/*
 * Fetches the controls of a sort-choice form: six radio buttons, an orderType check box and the OK
 * and close buttons. Only the OK click is wired, to OrderByAction.doConfirm.
 */
using System;
using System.Linq.Expressions;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stat
{
    public class OrderByForm : Form
    {
        internal RadioButton saleQty;
        internal RadioButton taxTotal;
        internal RadioButton saleTotal;
        internal RadioButton maoLi;
        internal RadioButton maoLilu;
        internal RadioButton costTotal;
        internal CheckBox orderType;
        internal Button btnOk;
        internal CloseButton btnExit;

        protected override void InitializeAction()
        {
            saleQty = GetControl<RadioButton>("saleQty");
            taxTotal = GetControl<RadioButton>("taxTotal");
            saleTotal = GetControl<RadioButton>("saleTotal");
            maoLi = GetControl<RadioButton>("maoLi");
            maoLilu = GetControl<RadioButton>("maoLilu");
            costTotal = GetControl<RadioButton>("costTotal");
            // orderType is a check box separate from the radio buttons and gets no handler here.
            // Its state matters only when the action code reads it.
            orderType = GetControl<CheckBox>("orderType");
            btnOk = GetControl<Button>("btnOk");
            // btnExit is a CloseButton and is given no handler in this method.
            btnExit = GetControl<CloseButton>("btnExit");
            OrderByAction action = (OrderByAction)Action;
            btnOk.Click += action.doConfirm;
        }

        public OrderByForm()
        {
        }
    }
}
