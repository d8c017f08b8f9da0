/*
 * Holds two text edits, userid and username, and sends the confirm button's Click to
 * FilterRangeAction.doConfirm.
 */
namespace CarpaClient.NewOA
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using Galbenia.Windows.Controls;
    using CarpaClient.Utils;
    using Button = Galbenia.Windows.Controls.Button;


    public class FilterRangeForm : Form
    {
        /// <summary>
        /// Neither text edit gets a handler here; these internal fields are the only way this class
        /// exposes them.
        /// </summary>
        internal TextEdit userid;
        internal TextEdit username;
    
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.userid = base.GetControl<TextEdit>("userid");
            this.username = base.GetControl<TextEdit>("username");
            Button __button1 = base.GetControl<Button>("__button1");
            FilterRangeAction action = ((FilterRangeAction)(this.Action));
            __button1.Click += action.doConfirm;
        }
    }
}
