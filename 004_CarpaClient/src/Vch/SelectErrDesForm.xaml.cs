/*
 * Binds a selection form's fields to its markup controls and connects them to a
 * SelectErrDesAction. A query runs both when Enter is pressed in the content text box and when the
 * button named __button1 is clicked. Enter on a grid row goes to doRowEnterPress, __button2 goes
 * to doAdd, and DoConfirm goes to doConfirm.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using Galbenia.Windows;
using CarpaClient.Vch;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.Vch
{
    public class SelectErrDesForm : Form
    {
        internal Galbenia.Windows.Controls.TextEdit content;
        internal Galbenia.Windows.Controls.XWGrid Grid;
        internal Galbenia.Windows.Controls.Button DoConfirm;

        public SelectErrDesForm()
        {
        }

        protected override void InitializeAction()
        {
            content = this.GetControl<Galbenia.Windows.Controls.TextEdit>("content");
            // The two unnamed buttons stay local variables because they are only used to attach
            // handlers below.
            Button button1 = this.GetControl<Button>("__button1");
            Grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("Grid");
            Button button2 = this.GetControl<Button>("__button2");
            DoConfirm = this.GetControl<Galbenia.Windows.Controls.Button>("DoConfirm");
            SelectErrDesAction action = (SelectErrDesAction)this.Action;
            this.content.EnterPress += new EventHandler<EnterPressEventArgs>(action.doQuery);
            button1.Click += new EventHandler(action.doQuery);
            // The handler receives CancelEventArgs, so it can set Cancel for the grid's row Enter
            // press.
            this.Grid.RowEnterPress += new EventHandler<CancelEventArgs>(action.doRowEnterPress);
            button2.Click += new EventHandler(action.doAdd);
            this.DoConfirm.Click += new EventHandler(action.doConfirm);
        }
    }
}
