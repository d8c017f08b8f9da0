/*
 * Gives a query-condition form one OK button whose Click goes to QueryConAction.doOk once the
 * button is fetched by name and Action is cast.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;


namespace CarpaClient.Base
{
    public class QueryConForm : Form
    {
        internal Button btnOk;

        public QueryConForm()
        {
        }

        protected override void InitializeAction()
        {
            this.btnOk = this.GetControl<Button>("btnOk");

            QueryConAction action = (QueryConAction)this.Action;
            this.btnOk.Click += new EventHandler(action.doOk);

        }
    }
}
