/*
 * Fetches the code and name editors and the OK button, then routes the form's Loaded event to
 * doLoaded and the OK click to doOk on Ac_CashMoneyItemsEditAction.
 */
using System;

using System.Windows;


using Galbenia.Windows.Controls;




namespace CarpaClient.Base

{
    public class Ac_CashMoneyItemsEditForm : Form

    {

        internal Galbenia.Windows.Controls.TextEdit edUserCode;
        internal Galbenia.Windows.Controls.TextEdit edFullName;
        internal Galbenia.Windows.Controls.Button btnOk;



        protected override void InitializeAction()

        {

            /// 通过GetControl方法获取窗体元素

            edUserCode = GetControl<Galbenia.Windows.Controls.TextEdit>("edUserCode");
            edFullName = GetControl<Galbenia.Windows.Controls.TextEdit>("edFullName");
            btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            // The cast fails with InvalidCastException unless the attached Action is an
            // Ac_CashMoneyItemsEditAction.
            Ac_CashMoneyItemsEditAction action = (Ac_CashMoneyItemsEditAction)this.Action;
            this.Loaded += new EventHandler(action.doLoaded);
            btnOk.Click += new EventHandler(action.doOk);
        }



        public Ac_CashMoneyItemsEditForm()

        {

        }



    }

}
