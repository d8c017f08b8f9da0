/*
 * Connects btnOk's click to doConfirm on the Action, which must be a ShowCheckZeroAction or the
 * cast throws.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    public partial class ShowCheckZeroForm : Form
    {
        protected override void InitializeAction()
        {
            this.btnOk.Click += ((ShowCheckZeroAction)(this.Action)).doConfirm;
        }
    }
}
