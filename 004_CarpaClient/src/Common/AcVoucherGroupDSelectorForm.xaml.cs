/*
 * Drives a selector form through AcVoucherGroupDSelectorAction. The form has a grid, a search box
 * and hidden vgid, pycode and fullname values. Pressing Enter in the search box and clicking
 * button1 both run doFilter, Enter on a grid row runs doRowEnterClick, and button2 runs doConfirm.
 */
using System;

using System.Windows;

using System.Windows.Controls;




using Visifire.Charts;

using Galbenia.Windows.Controls;



namespace CarpaClient.Common

{
    public class AcVoucherGroupDSelectorForm : Form

    {

        /// <summary>
        /// This file only looks up the three hidden fields and never reads or writes their values.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField vgid;
        internal Galbenia.Windows.Controls.HiddenField pycode;
        internal Galbenia.Windows.Controls.HiddenField fullname;
        internal Galbenia.Windows.Controls.TextEdit search;
        internal Galbenia.Windows.Controls.XWGrid grid;



        protected override void InitializeAction()

        {

            /// 通过GetControl方法获取窗体元素

            vgid = GetControl<Galbenia.Windows.Controls.HiddenField>("vgid");
            pycode = GetControl<Galbenia.Windows.Controls.HiddenField>("pycode");
            fullname = GetControl<Galbenia.Windows.Controls.HiddenField>("fullname");
            search = GetControl<Galbenia.Windows.Controls.TextEdit>("search");
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            // The cast throws InvalidCastException if the form's Action is not an
            // AcVoucherGroupDSelectorAction.
            AcVoucherGroupDSelectorAction action = (AcVoucherGroupDSelectorAction)this.Action;
            // The search box and button1 are both bound to doFilter, so filtering starts the same
            // way from the keyboard and from the button.
            this.search.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doFilter);
            button1.Click += new EventHandler(action.doFilter);
            // RowEnterPress passes System.ComponentModel.CancelEventArgs to doRowEnterClick when
            // Enter is pressed on a grid row.
            grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowEnterClick);
            button2.Click += new EventHandler(action.doConfirm);
        }



        public AcVoucherGroupDSelectorForm()

        {

        }



    }



}
